-- The line of an order an agent entered (VELTALIX.Shop.AgentS salesentry inserts it in its own SQL); O_ID = SYS_Order.O_ID.
CREATE TABLE SYS_AgentOrderDetails (
    ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    O_ID varchar(50) NULL,
    OD_ProductName varchar(200) NULL,
    OD_UserID int NULL,
    OD_Price decimal(18,2) NULL DEFAULT 0,
    OD_Count int NULL DEFAULT 0,
    OD_Total decimal(18,2) NULL DEFAULT 0,
    OD_Opratedatetime datetime NULL DEFAULT CURRENT_TIMESTAMP,
    KEY IX_SYS_AgentOrderDetails_O_ID (O_ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
