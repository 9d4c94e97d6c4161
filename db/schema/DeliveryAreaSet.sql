-- 配送地区费用设置
CREATE TABLE DeliveryAreaSet (
    `Id` int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `DeliveryMode` int NULL,
    `AreaName` varchar(500) NULL,
    `AreaId` varchar(500) NULL,
    `BasicFees` decimal(18,2) NULL,
    `FreeAmount` decimal(18,2) NULL,
    `CODPayFees` decimal(18,2) NULL,
    `FeesCalculationWay` int NULL,
    `SingleProductFees` decimal(18,2) NULL,
    `Overweight` decimal(18,2) NULL,
    `PackagingCosts` decimal(18,2) NULL,
    `putouttyid` int NULL,
    `putoutid` int NULL,
    `Overweight2` decimal(18,2) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
