-- 资源 = the admin menu: categories have ParentId 0, links have ParentId = category id and RUrl
-- relative to the admin site root. CheckPower matches resources by RName.
CREATE TABLE Resource (
    id int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    RName varchar(50) NULL,
    RUrl varchar(200) NULL,
    ParentId int NULL DEFAULT 0,
    Intro varchar(200) NULL,
    KEY IX_Resource_ParentId (ParentId)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
