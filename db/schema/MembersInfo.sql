CREATE TABLE MembersInfo (
    UID int NOT NULL PRIMARY KEY,
    WorkRange varchar(50) NULL,
    Sex int NULL DEFAULT 0,
    MobilePhone varchar(50) NULL,
    HomePhone varchar(50) NULL,
    Birthday datetime NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
