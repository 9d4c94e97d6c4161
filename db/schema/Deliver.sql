-- 配送公司及运费规则
CREATE TABLE Deliver (
    `id` int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `name` varchar(100) NULL,
    `inceptprice` decimal(18,2) NULL,
    `inceptweight` decimal(18,2) NULL,
    `arrivepay` int NULL,
    `description` text NULL,
    `addpriceladder` decimal(18,2) NULL,
    `addweightladder` decimal(18,2) NULL,
    `boundprice` text NULL,
    `isspecial` int NULL DEFAULT 0,
    `isused` int NULL DEFAULT 0,
    `putoutid` int NULL,
    `putouttyid` int NULL,
    `sort` int NULL DEFAULT 0
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
