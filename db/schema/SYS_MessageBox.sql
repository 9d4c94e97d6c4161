CREATE TABLE SYS_MessageBox (
    CommID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    CommTitle varchar(100) NULL,
    CommBody varchar(1000) NULL,
    CommType int NULL DEFAULT 0,
    CommTime datetime NULL DEFAULT CURRENT_TIMESTAMP,
    CommSendUser int NULL DEFAULT 0,
    CommReceiveUser int NULL,
    CommStatus int NULL DEFAULT 0,
    KEY IX_SYS_MessageBox_Receive (CommReceiveUser)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
