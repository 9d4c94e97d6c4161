-- 页面模板
CREATE TABLE SYS_Template (
    `T_ID` int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `T_PageType` int NULL,
    `T_PageTypeCN` varchar(50) NULL,
    `T_Note` varchar(500) NULL,
    `T_PageNo` int NULL,
    `T_Body` text NULL,
    `CommMemo` varchar(500) NULL,
    `CommFlag` int NULL DEFAULT 0,
    `CommVet` varchar(50) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
