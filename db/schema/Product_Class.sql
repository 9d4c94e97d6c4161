CREATE TABLE Product_Class (
    C_ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    C_CName varchar(100) NULL,
    C_EName varchar(100) NULL,
    C_Code varchar(50) NULL,
    C_Status int NULL DEFAULT 0,
    C_Order int NULL DEFAULT 0
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
