CREATE TABLE OtherShopBuyRecord (
    ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    b_SName varchar(100) NULL,
    bMoney decimal(18,2) NULL DEFAULT 0,
    UserID int NULL,
    b_Date datetime NULL DEFAULT CURRENT_TIMESTAMP
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
