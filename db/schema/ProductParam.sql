-- 商品规格 (名称, 值, 库存数量)
CREATE TABLE ProductParam (
    `ID` int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `PID` int NULL,
    `ParamName` varchar(50) NULL,
    `ParamValue` varchar(100) NULL,
    `Nums` int NULL DEFAULT 0
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
