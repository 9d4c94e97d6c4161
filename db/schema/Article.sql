CREATE TABLE Article (
    ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    TypeID int NULL DEFAULT 0,
    Title varchar(200) NULL,
    Contents text NULL,
    SortNum int NULL DEFAULT 0,
    IsHot tinyint(1) NULL DEFAULT 0,
    IsShow tinyint(1) NULL DEFAULT 1,
    CreateBy varchar(50) NULL,
    CreateTIme datetime NULL DEFAULT CURRENT_TIMESTAMP,
    UpdateBy varchar(50) NULL,
    UpdateTime datetime NULL DEFAULT CURRENT_TIMESTAMP
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
