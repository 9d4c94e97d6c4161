-- 订单明细 of storefront orders: O_ID = SYS_Order.O_ID (order number), OD_CommID = Products.ID.
CREATE TABLE SYS_OrderDetails (
    OD_ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    O_ID varchar(50) NULL,
    OD_CommID int NULL,
    OD_UserID int NULL,
    OD_Price decimal(18,2) NULL DEFAULT 0,
    OD_Count int NULL DEFAULT 0,
    OD_Total decimal(18,2) NULL DEFAULT 0,
    OD_Param varchar(500) NULL,
    OD_Opratedatetime datetime NULL DEFAULT CURRENT_TIMESTAMP,
    KEY IX_SYS_OrderDetails_O_ID (O_ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
