-- 每日分红: one row per day. Bonus = the day's dividend pool as computed; AddTime = the day.
-- Settling the day (ReturnBonusOrders/AjaxDaily) stores the bonus actually paid in AdjustmentBonus,
-- sets Staus=1 and records OperBy/OperTime.
CREATE TABLE DailyDividend (
    ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Bonus decimal(18,2) NULL DEFAULT 0,
    AdjustmentBonus decimal(18,2) NULL DEFAULT 0,
    AddTime datetime NULL DEFAULT CURRENT_TIMESTAMP,
    Staus tinyint(1) NOT NULL DEFAULT 0,
    OperBy varchar(50) NULL,
    OperTime datetime NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
