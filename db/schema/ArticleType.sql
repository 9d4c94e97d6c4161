-- 文章类别
CREATE TABLE ArticleType (
    `ID` int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `TypeName` varchar(50) NULL,
    `ParentID` int NULL DEFAULT 0
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
