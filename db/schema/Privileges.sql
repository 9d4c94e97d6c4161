-- 权限库: one operation on one resource. ResourceID -> Resource.id (a link), OperationID -> Operation.id,
-- ReParentID -> the link's category (Resource.id with ParentId 0). PowerName = RName + OpName.
CREATE TABLE Privileges (
    ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    PowerName varchar(100) NULL,
    ResourceID int NULL,
    OperationID int NULL,
    ReParentID int NULL,
    Intro varchar(200) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
