CREATE TABLE SYS_Params (
    PT_ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    PT_Type_ID int NULL,
    CommText varchar(100) NULL,
    CommValue varchar(50) NULL,
    CommOrder int NULL DEFAULT 0
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
