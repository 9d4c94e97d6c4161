CREATE TABLE RebatesByBonus (
    ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    UserID int NOT NULL,
    Stars int NULL DEFAULT 0,
    TotalStars int NULL DEFAULT 0,
    Rebated decimal(18,2) NULL DEFAULT 0,
    TotalSpend decimal(18,2) NULL DEFAULT 0,
    TotalOut decimal(18,2) NULL DEFAULT 0,
    UpdateTime datetime NULL DEFAULT CURRENT_TIMESTAMP,
    UNIQUE KEY UX_RebatesByBonus_UserID (UserID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
