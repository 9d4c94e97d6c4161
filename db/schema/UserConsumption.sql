CREATE TABLE UserConsumption (
    ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    UserID int NULL,
    Consumption decimal(18,2) NULL DEFAULT 0,
    Stars int NULL DEFAULT 0,
    PayType int NULL DEFAULT 0,
    RebatesByDay decimal(18,2) NULL,
    SpreadID int NULL DEFAULT 0,
    UpdateTime datetime NULL DEFAULT CURRENT_TIMESTAMP,
    KEY IX_UserConsumption_UserID (UserID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
