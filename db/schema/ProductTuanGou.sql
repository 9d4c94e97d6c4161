-- 商品团购
CREATE TABLE ProductTuanGou (
    `id` int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `productid` int NULL,
    `productName` varchar(100) NULL,
    `startime` datetime NULL,
    `endtime` datetime NULL,
    `deposit` decimal(18,2) NULL,
    `count` int NULL,
    `donateintegral` decimal(18,2) NULL,
    `laddercount` varchar(200) NULL,
    `ladderPrice` varchar(200) NULL,
    `description` text NULL,
    `putoutid` int NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
