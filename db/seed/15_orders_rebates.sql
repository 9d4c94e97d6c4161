-- Seed rows for the back office's orders, rebates, withdrawals and regional commission (ids 6000-6999).
SET NAMES utf8mb4;

-- member6001 / 123456 (member number 600001), holding stars, so a day's dividend has someone to go to
INSERT INTO Members (UID, Account, Password, SecPassWord, Signed, Email, State) VALUES
    (6001, 'member6001', 'E10ADC3949BA59ABBE56E057F20F883E', 'E10ADC3949BA59ABBE56E057F20F883E', '600001', 'member6001@sample-shop.example', 1);
INSERT INTO RebatesByBonus (ID, UserID, Stars, TotalStars, Rebated, TotalSpend, TotalOut) VALUES (6001, 6001, 10, 10, 0, 1000, 0);

-- agent6001 / 123456: the district agent of 东城区, under the city agent 2, referred by agent 1
INSERT INTO Agent (ID, LoginName, Password, McName, UserName, Mobile, Tel, Province, City, District, Address, AgentLevel, ToAgent, IsEnable, IsEnLm, sortNum, RmType, RmUserID) VALUES
    (6001, 'agent6001', 'E10ADC3949BA59ABBE56E057F20F883E', '东城区代理', '赵六', '13800006001', '010-80006001', 110000, 110100, 110101, '东城区示例路6号', 3, 2, 1, 0, 0, 0, 1);

INSERT INTO Products (ID, NO, Name, cid, Unit, MarketPrice, ShopPrice, Stock, Audit) VALUES (6001, 'P6001', '家用净水器', '3', '件', 120, 100, 50, 1);
INSERT INTO Product_Pic (Pic_ID, Pic_Number, Pic_Path, Pic_SourceName, Pic_CommID) VALUES (6001, 'P6001', '/images/p/blank.jpg|', 'blank.jpg', 6001);

-- a paid shop order awaiting shipment, and an agent's order paid and awaiting settlement
INSERT INTO SYS_Order (O_CommID, O_ID, O_Type, O_UserName, O_UserTel, O_UserMobile, O_UserAddress, O_Total, O_UpdateTotal, O_Status, O_BuyType, O_UserID, CommFlag) VALUES
    (6001, '600000000001', 0, '钱七', '010-86000001', '13900006001', '东城区示例路7号', 200, 200, 1, 2, 6001, 0),
    (6002, '600000000002', 1, '孙八', '010-86000002', '13900006002', '东城区示例路8号', 100, 16, 4, 1, 6001, 6001);
INSERT INTO SYS_OrderDetails (OD_ID, O_ID, OD_CommID, OD_UserID, OD_Price, OD_Count, OD_Total) VALUES (6001, '600000000001', 6001, 6001, 100, 2, 200);
INSERT INTO SYS_AgentOrderDetails (ID, O_ID, OD_ProductName, OD_UserID, OD_Price, OD_Count, OD_Total) VALUES (6001, '600000000002', '家用净水器', 6001, 100, 1, 100);

-- daily dividends: one day settled (its member rows in UserConsumption), one waiting
INSERT INTO DailyDividend (ID, Bonus, AdjustmentBonus, AddTime, Staus, OperBy, OperTime) VALUES
    (6001, 100, 100, '2024-01-01', 1, 'admin', '2024-01-02 09:00:00'),
    (6002, 120, 0, '2024-01-02', 0, NULL, NULL);
INSERT INTO UserConsumption (ID, UserID, RebatesByDay, SpreadID, UpdateTime) VALUES (6001, 6001, 100, 0, '2024-01-01');

-- withdrawal requests: daily rebate (member), commission (agent), promotion (agent, member, salesman)
INSERT INTO ReturnFromBonus (ID, UserID, ReturnMoney, Status, CreatDate) VALUES (6001, 6001, 50, 0, '2024-01-03 10:00:00');
INSERT INTO ReturnCommission (ID, UserID, ReturnMoney, Status, CreatDate, sType) VALUES (6001, 1, 80, 0, '2024-01-03 10:00:00', 0);
INSERT INTO ReturnFromSpread (ID, UserID, ReturnMoney, Status, CreatDate, sType) VALUES
    (6001, 1, 30, 0, '2024-01-03 10:00:00', 0), (6002, 6001, 20, 0, '2024-01-03 11:00:00', 1), (6003, 1, 10, 0, '2024-01-03 12:00:00', 2);

-- promotion rebates: agent -> agent, agent -> member, member -> member
INSERT INTO S_Record (ID, sSendID, sReciveID, sType, sMoney, sRebates, sDate) VALUES
    (6001, 6001, '1', 0, 100, 10, '2024-01-03 10:00:00'), (6002, 1, '600001', 1, 100, 10, '2024-01-03 11:00:00'),
    (6003, 6001, '100001', 3, 200, 20, '2024-01-03 12:00:00');

-- regional commission of 北京市 -> 北京市辖区 -> 东城区
INSERT INTO ProvinceTotal (ID, ProvinceCode, SaleMoney, Commission, sDate) VALUES (6001, 110000, 300, 15, '2024-01-03');
INSERT INTO CityTotal (ID, CityCode, SaleMoney, Commission, sDate) VALUES (6001, 110100, 300, 12, '2024-01-03');
INSERT INTO DistrictTotal (ID, DistrictCode, SaleMoney, Commission, sDate) VALUES (6001, 110101, 300, 9, '2024-01-03');
