-- Payment gateways. The 99bill pages read ID 2 directly and look it up by SysName 'KQ'.
CREATE TABLE PayMethod (
    ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Pname varchar(50) NULL,
    SysName varchar(50) NULL,
    UID varchar(100) NULL,
    Account varchar(100) NULL,
    CertKey varchar(500) NULL,
    ServerURL varchar(500) NULL,
    ReturnURL varchar(500) NULL,
    NotifyURL varchar(500) NULL,
    Charset varchar(20) NULL,
    IsEnable tinyint(1) NULL DEFAULT 1
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
