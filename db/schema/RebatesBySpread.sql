CREATE TABLE RebatesBySpread (
    ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    UserID int NOT NULL,
    sType int NOT NULL DEFAULT 1,
    TotalRebates decimal(18,2) NULL DEFAULT 0,
    TotalOut decimal(18,2) NULL DEFAULT 0,
    Rebated decimal(18,2) NULL DEFAULT 0,
    UpdateTime datetime NULL DEFAULT CURRENT_TIMESTAMP,
    UNIQUE KEY UX_RebatesBySpread_User (UserID, sType)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
