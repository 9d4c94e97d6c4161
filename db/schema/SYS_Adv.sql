CREATE TABLE SYS_Adv (
    A_ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    a_type int NULL DEFAULT 1,
    a_type_No int NULL,
    A_PathTemplate text NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
