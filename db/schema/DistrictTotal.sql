-- 县/区级销售提成: sales of one district (Area.code, the region of Agent.District) on one day (sDate),
-- SaleMoney = the sales total, Commission = the commission due to that region's agent,
-- opDate = when the row was recorded. Read by VELTALIX.Shop.Web.Manage ReturnOrders/DistrictTotals.aspx.
CREATE TABLE DistrictTotal (
    ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    DistrictCode int NULL,
    SaleMoney decimal(18,2) NULL DEFAULT 0,
    Commission decimal(18,2) NULL DEFAULT 0,
    sDate datetime NULL,
    opDate datetime NULL DEFAULT CURRENT_TIMESTAMP
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
