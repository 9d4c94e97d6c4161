-- Seed for the back office's member, merchant and salesman pages (ids 4000-4999).
SET NAMES utf8mb4;

-- A province with no provincial agent yet, so one can be added under 代理商管理 (Beijing has agent1)
INSERT INTO Area (Code, AreaName, ParentID) VALUES (4000, '上海市', 0), (4001, '上海市辖区', 4000), (4002, '黄浦区', 4001);

-- Salesman/Edit saves the salesman's bank account (UserType 2) with it, so the seeded salesman needs one
INSERT INTO UserToBank (ID, UserID, UserType, UserName, BankName, BankCard, Contract) VALUES (4000, 1, 2, '王五', '中国工商银行', '6222000000000003', '13800000003');
