-- Seed rows the member centre (Web.Shop UserCenter/) shows for member1 (UID 1, member number 100001); ids 3000-3999.
-- Dates run back from the day the database is loaded, so the 15-day and one/two-month views have rows.
SET NAMES utf8mb4;

INSERT INTO MembersInfo (UID, WorkRange, Sex, MobilePhone, HomePhone, Birthday) VALUES (1, '2', 0, '13900000001', '01081000001', '1990-01-31');

INSERT INTO DeliveryUserAddress (ID, UserID, UserName, AreaCode, AreaCodeInfo, Phone, Mobile, `Default`) VALUES
(3001, 1, '王一', '110101', '示例路10号', '01081000001', '13900000001', 1),
(3002, 1, '王一', '330106', '西湖示例路20号', '057181000002', '13900000002', 0);

-- an order of each status (0 unpaid by 99bill and by Alipay ... 6), and one three months old
INSERT INTO SYS_Order (O_CommID, O_ID, O_Type, O_UserName, O_UserTel, O_UserMobile, O_UserAddress, O_AreaCode, O_Total, O_UpdateTotal, O_Status, O_BuyType, O_UserID, O_Note, O_Opratedatetime) VALUES
(3001, '300000000001', 0, '王一', '01081000001', '13900000001', '示例路10号', '110101', 1699, 1631.04, 0, 2, 1, '尽快发货', NOW() - INTERVAL 1 DAY),
(3002, '300000000002', 0, '王一', '01081000001', '13900000001', '示例路10号', '110101', 129, 123.84, 0, 1, 1, '', NOW() - INTERVAL 2 DAY),
(3003, '300000000003', 0, '王一', '01081000001', '13900000001', '示例路10号', '110101', 129, 129, 1, 2, 1, '', NOW() - INTERVAL 4 DAY),
(3004, '300000000004', 0, '王一', '01081000001', '13900000001', '示例路10号', '110101', 129, 129, 2, 2, 1, '', NOW() - INTERVAL 5 DAY),
(3005, '300000000005', 0, '王一', '01081000001', '13900000001', '示例路10号', '110101', 129, 129, 3, 2, 1, '', NOW() - INTERVAL 6 DAY),
(3006, '300000000006', 0, '王一', '01081000001', '13900000001', '示例路10号', '110101', 1699, 1699, 4, 2, 1, '', NOW() - INTERVAL 3 DAY),
(3007, '300000000007', 0, '王一', '01081000001', '13900000001', '示例路10号', '110101', 129, 129, 5, 2, 1, '', NOW() - INTERVAL 7 DAY),
(3008, '300000000008', 0, '王一', '01081000001', '13900000001', '示例路10号', '110101', 129, 129, 6, 2, 1, '', NOW() - INTERVAL 8 DAY),
(3009, '300000000009', 0, '王一', '01081000001', '13900000001', '示例路10号', '110101', 1699, 1699, 4, 2, 1, '', NOW() - INTERVAL 3 MONTH);
INSERT INTO SYS_OrderDetails (OD_ID, O_ID, OD_CommID, OD_UserID, OD_Price, OD_Count, OD_Total) VALUES
(3001, '300000000001', 1001, 1, 1699, 1, 1699), (3002, '300000000002', 1011, 1, 129, 1, 129), (3003, '300000000003', 1011, 1, 129, 1, 129),
(3004, '300000000004', 1011, 1, 129, 1, 129), (3005, '300000000005', 1011, 1, 129, 1, 129), (3006, '300000000006', 1001, 1, 1699, 1, 1699),
(3007, '300000000007', 1011, 1, 129, 1, 129), (3008, '300000000008', 1011, 1, 129, 1, 129), (3009, '300000000009', 1001, 1, 1699, 1, 1699);

-- balance, stars and spend; referral commission
INSERT INTO RebatesByBonus (ID, UserID, Stars, TotalStars, Rebated, TotalSpend, TotalOut) VALUES (3001, 1, 20, 35, 150.50, 5414.00, 0);
INSERT INTO RebatesBySpread (ID, UserID, sType, TotalRebates, TotalOut, Rebated) VALUES (3001, 1, 1, 80, 20, 60);

-- daily rebates: three of the last 15 days, one older
INSERT INTO UserConsumption (ID, UserID, Consumption, RebatesByDay, SpreadID, UpdateTime) VALUES
(3001, 1, 1699, 3.25, 0, NOW() - INTERVAL 1 DAY), (3002, 1, 1699, 2.75, 0, NOW() - INTERVAL 2 DAY),
(3003, 1, 1699, 2.50, 0, NOW() - INTERVAL 10 DAY), (3004, 1, 1699, 9.99, 0, NOW() - INTERVAL 40 DAY);

-- member3001 / 123456 (member number 300001), referred by member1, and the commission its buying brought member1
INSERT INTO Members (UID, Account, Password, SecPassWord, Signed, Spreader, Email, State) VALUES
(3001, 'member3001', 'E10ADC3949BA59ABBE56E057F20F883E', 'E10ADC3949BA59ABBE56E057F20F883E', '300001', '100001', 'member3001@sample-shop.example', 1);
INSERT INTO S_Record (ID, sSendID, sReciveID, sType, sMoney, sRebates, sDate) VALUES
(3001, 3001, '100001', 3, 300, 30, NOW() - INTERVAL 2 DAY), (3002, 3001, '100001', 3, 120, 12, NOW() - INTERVAL 1 DAY);

-- partner shops a member records purchases at
INSERT INTO OtherShop (ID, sName, isUsed, SortNum) VALUES (3001, '合作商城甲', 1, 2), (3002, '合作商城乙', 1, 1), (3003, '已停用商城', 0, 3);

-- site messages (MyMessage) and the message box Home counts
INSERT INTO Message (ID, UserID, Title, Contents, isRead, CreateTime) VALUES
(3001, 1, '欢迎加入', '欢迎您成为 VELTALIX 商城会员。', 0, NOW() - INTERVAL 3 DAY),
(3002, 1, '订单已发货', '您的订单 300000000004 已发货。', 1, NOW() - INTERVAL 5 DAY);
INSERT INTO SYS_MessageBox (CommID, CommTitle, CommBody, CommType, CommSendUser, CommReceiveUser, CommStatus) VALUES
(3001, '欢迎加入', '欢迎您成为 VELTALIX 商城会员。', 0, 0, 1, 0), (3002, '订单已付款', '您的订单已付款。', 0, 0, 1, 0),
(3003, '订单已发货', '您的订单已发货。', 0, 0, 1, 1);
