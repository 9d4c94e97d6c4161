-- 商品评论
CREATE TABLE CommentInfo (
    `id` int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `type` int NULL,
    `username` varchar(50) NULL,
    `uid` int NULL,
    `isreguser` int NULL,
    `grade` int NULL,
    `title` varchar(200) NULL,
    `tag` varchar(200) NULL,
    `contentlist` text NULL,
    `commenttime` datetime NULL DEFAULT CURRENT_TIMESTAMP,
    `commentid` int NULL,
    `againstnum` int NULL DEFAULT 0,
    `supportnum` int NULL DEFAULT 0,
    `flowernum` int NULL DEFAULT 0
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
