-- 商品分类树: fatherid=0 为商品类型 (第一级), 其下两级为分类
CREATE TABLE ProductClass (
    `ID` int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `name` varchar(100) NULL,
    `fatherid` int NULL DEFAULT 0,
    `parentpath` varchar(200) NULL,
    `sort` int NULL DEFAULT 0,
    `isrecommend` int NULL DEFAULT 0,
    `description` varchar(500) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
