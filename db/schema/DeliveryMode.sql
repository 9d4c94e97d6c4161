-- 配送方式
CREATE TABLE DeliveryMode (
    `Id` int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `DistributionName` varchar(100) NULL,
    `DistributionDescription` text NULL,
    `InsuredCosts` decimal(18,2) NULL,
    `IsCOD` int NULL,
    `Author` varchar(50) NULL,
    `Version` varchar(50) NULL,
    `IsInstallation` int NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
