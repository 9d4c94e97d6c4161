CREATE TABLE ProductBrand (
    ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    name varchar(100) NULL,
    CID varchar(500) NULL,
    image varchar(200) NULL,
    description text NULL,
    isrecommend int NULL DEFAULT 0,
    sort int NULL DEFAULT 0,
    attirbute varchar(50) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
