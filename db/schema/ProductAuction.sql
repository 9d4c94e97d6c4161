-- 商品拍卖
CREATE TABLE ProductAuction (
    `id` int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `auctionname` varchar(100) NULL,
    `description` text NULL,
    `productid` int NULL,
    `productname` varchar(100) NULL,
    `starttime` datetime NULL,
    `endtime` datetime NULL,
    `price` decimal(18,2) NULL,
    `pricerange` decimal(18,2) NULL,
    `deposit` decimal(18,2) NULL,
    `putoutid` int NULL,
    `putouttypeid` int NULL DEFAULT 0
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
