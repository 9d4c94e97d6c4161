-- Orders. O_CommID is the key, O_ID the order number. O_Type 0 storefront (its insert omits O_Type), 1 entered by an agent
-- (CommFlag = Agent.ID). O_Status 0 unpaid, 1 paid, 4 processed, 6 commission booked. O_UpdateTotal is the amount to pay:
-- the storefront inserts it; the agents' salesentry insert omits it, so it defaults to 16% of O_Total, the share
-- salesentry shows and charges when an agent order is paid (labMoney/hidMoney = O_Total*0.16).
CREATE TABLE SYS_Order (
    O_CommID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    O_ID varchar(50) NULL,
    O_Type int NULL DEFAULT 0,
    O_AreaCode varchar(50) NULL,
    O_UserName varchar(50) NULL,
    O_UserTel varchar(50) NULL,
    O_UserMobile varchar(200) NULL,
    O_UserAddress varchar(200) NULL,
    O_Total decimal(18,2) NULL DEFAULT 0,
    O_UpdateTotal decimal(18,2) NULL DEFAULT (O_Total * 0.16),
    O_Status int NULL DEFAULT 0,
    O_Opratedatetime datetime NULL DEFAULT CURRENT_TIMESTAMP,
    O_BuyType int NULL DEFAULT 0,
    O_UserID int NULL,
    O_Note varchar(500) NULL,
    CommFlag int NULL DEFAULT 0,
    O_ExpressCompanyCN varchar(50) NULL,
    O_ExpressNumber varchar(50) NULL,
    KEY IX_SYS_Order_O_ID (O_ID),
    KEY IX_SYS_Order_O_UserID (O_UserID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
