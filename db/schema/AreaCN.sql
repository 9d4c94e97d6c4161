-- 中国行政区 (AreaCN): 省/市/县, AreaCode 为六位区划码
CREATE TABLE AreaCN (
    `AreaID` int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `ParentID` int NULL DEFAULT 0,
    `AreaState` varchar(50) NULL,
    `AreaStateAB` varchar(20) NULL,
    `AreaCity` varchar(50) NULL,
    `AreaCode` varchar(20) NULL,
    `AreaSpellCN` varchar(100) NULL,
    `zm_code` varchar(20) NULL,
    `AreaRecommend` int NULL DEFAULT 0
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
