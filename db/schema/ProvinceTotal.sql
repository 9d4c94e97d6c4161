-- 省级销售提成: sales of one province (Area.code, the region of Agent.Province) on one day (sDate),
-- SaleMoney = the sales total, Commission = the commission due to that region's agent,
-- opDate = when the row was recorded. Read by VELTALIX.Shop.Web.Manage ReturnOrders/ProvinceTotal.aspx.
CREATE TABLE ProvinceTotal (
    ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    ProvinceCode int NULL,
    SaleMoney decimal(18,2) NULL DEFAULT 0,
    Commission decimal(18,2) NULL DEFAULT 0,
    sDate datetime NULL,
    opDate datetime NULL DEFAULT CURRENT_TIMESTAMP
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
