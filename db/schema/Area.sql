-- Provinces (ParentID 0), cities (ParentID = province Code) and districts (ParentID = city Code).
CREATE TABLE Area (
    Code int NOT NULL PRIMARY KEY,
    AreaName varchar(50) NULL,
    ParentID int NOT NULL DEFAULT 0,
    KEY IX_Area_ParentID (ParentID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
