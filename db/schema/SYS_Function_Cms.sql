-- CMS 功能项
CREATE TABLE SYS_Function_Cms (
    `CommID` int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `FuncCode` varchar(50) NULL,
    `FuncName` varchar(100) NULL,
    `FuncURL` varchar(200) NULL,
    `TemplateID` int NULL,
    `FuncStatus` int NULL DEFAULT 0,
    `FuncAD` int NULL,
    `FunOrder` int NULL,
    `CommMemo` varchar(500) NULL,
    `CommFlag` int NULL DEFAULT 0,
    `CommVer` varchar(50) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
