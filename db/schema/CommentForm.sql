-- 评论表单字段
CREATE TABLE CommentForm (
    `id` int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `filed` varchar(50) NULL,
    `datavalue` varchar(500) NULL,
    `type` int NULL,
    `isrequire` int NULL DEFAULT 0
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
