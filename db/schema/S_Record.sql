CREATE TABLE S_Record (
    ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    sSendID int NULL,
    sReciveID varchar(50) NULL,
    sType int NULL DEFAULT 0,
    sMoney decimal(18,2) NULL DEFAULT 0,
    sRebates decimal(18,2) NULL DEFAULT 0,
    sDate datetime NULL DEFAULT CURRENT_TIMESTAMP,
    KEY IX_S_Record_sSendID (sSendID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
