-- Products. State: six 0/1 flags joined by '|' (recommended|hot|special|promotion|new|top);
-- the storefront reads Substring(State,3,1) (hot) and Substring(State,11,1) (top). cid = ProductClass.ID.
CREATE TABLE Products (
    ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    NO varchar(50) NULL,
    Name varchar(200) NULL,
    cid varchar(50) NULL,
    BrandID int NULL DEFAULT 0,
    Unit varchar(50) NULL,
    MarketPrice decimal(18,2) NULL DEFAULT 0,
    ShopPrice decimal(18,2) NULL DEFAULT 0,
    Stock int NULL DEFAULT 0,
    SaleNum int NULL DEFAULT 0,
    Contents text NULL,
    State varchar(50) NULL DEFAULT '0|0|0|0|0|0',
    Audit int NULL DEFAULT 0,
    KeyWord varchar(200) NULL,
    Thumbnail varchar(500) NULL,
    MetaTitle varchar(200) NULL,
    MetaKeywords varchar(500) NULL,
    MetaDescription varchar(500) NULL,
    CreateTime datetime NULL DEFAULT CURRENT_TIMESTAMP
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
