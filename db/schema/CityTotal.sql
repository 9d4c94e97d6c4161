-- 市级销售提成: sales of one city (Area.code, the region of Agent.City) on one day (sDate),
-- SaleMoney = the sales total, Commission = the commission due to that region's agent,
-- opDate = when the row was recorded. Read by VELTALIX.Shop.Web.Manage ReturnOrders/CityTotals.aspx.
CREATE TABLE CityTotal (
    ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    CityCode int NULL,
    SaleMoney decimal(18,2) NULL DEFAULT 0,
    Commission decimal(18,2) NULL DEFAULT 0,
    sDate datetime NULL,
    opDate datetime NULL DEFAULT CURRENT_TIMESTAMP
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
