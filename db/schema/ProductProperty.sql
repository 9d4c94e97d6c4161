-- 商品属性字段 (type: 1 下拉, 2 单选, 3 多选)
CREATE TABLE ProductProperty (
    `id` int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `cid` varchar(50) NULL,
    `filed` varchar(50) NULL,
    `datavalue` varchar(500) NULL,
    `type` int NULL,
    `isrequire` int NULL DEFAULT 0,
    `sort` int NULL DEFAULT 0
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
