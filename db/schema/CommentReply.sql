-- 评论回复
CREATE TABLE CommentReply (
    `rid` int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `commentid` int NULL,
    `uid` int NULL,
    `content` text NULL,
    `replytime` datetime NULL DEFAULT CURRENT_TIMESTAMP
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
