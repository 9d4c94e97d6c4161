CREATE TABLE DeliveryUserAddress (
    ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    UserID int NULL,
    UserName varchar(50) NULL,
    AreaCode varchar(20) NULL,
    AreaCodeInfo varchar(200) NULL,
    Phone varchar(50) NULL,
    Mobile varchar(50) NULL,
    `Default` int NULL DEFAULT 0,
    CommMemo varchar(200) NULL,
    CommFlag int NULL DEFAULT 0,
    CommVet varchar(50) NULL,
    KEY IX_DeliveryUserAddress_UserID (UserID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
