-- 每日分红按会员的分配: one row per member per settled day, written by ReturnByDay.UpDayMoney.
-- DayMoney = day's bonus * Stars / sum of Stars (RebatesByBonus.Stars > 0) on ReturnDate.
-- Status 0 = just allotted, 1 = settled (UpStatus). UpStars uses sum(DayMoney) per member.
CREATE TABLE ReturnByDay (
    ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    UserID int NULL,
    Stars int NULL DEFAULT 0,
    DayMoney decimal(18,2) NULL DEFAULT 0,
    ReturnDate datetime NULL,
    Status int NOT NULL DEFAULT 0,
    AddTime datetime NULL DEFAULT CURRENT_TIMESTAMP,
    KEY IX_ReturnByDay_UserID (UserID),
    KEY IX_ReturnByDay_ReturnDate (ReturnDate)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
