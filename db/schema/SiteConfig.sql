CREATE TABLE SiteConfig (
    ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    SiteTitle varchar(200) NULL,
    SiteDomian varchar(200) NULL,
    Tel varchar(50) NULL,
    Fax varchar(50) NULL,
    Email varchar(100) NULL,
    LogoPath varchar(200) NULL,
    CopyRight varchar(2000) NULL,
    MeteInfo varchar(1000) NULL,
    MeteKey varchar(1000) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
