CREATE TABLE Product_Pic (
    Pic_ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Pic_Number varchar(20) NULL,
    Pic_Path varchar(1000) NULL,
    Pic_SourceName varchar(50) NULL,
    Pic_CommID int NULL,
    Pic_Opratedatetime datetime NULL DEFAULT CURRENT_TIMESTAMP,
    UserID int NULL DEFAULT 0,
    Pic_Type int NULL DEFAULT 0,
    KEY IX_Product_Pic_CommID (Pic_CommID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
