-- Seed rows a fresh install needs for the agents' portal. Passwords are MD5 as 32 upper-case hex (DEncrypt.StringToMD5Hash).
SET NAMES utf8mb4;

-- province -> city -> district, keyed by Code
INSERT INTO Area (Code, AreaName, ParentID) VALUES
    (110000, '北京市', 0),
    (110100, '北京市辖区', 110000),
    (110101, '东城区', 110100),
    (110102, '西城区', 110100);

INSERT INTO Bank (BankName, Code, SysName, SortNum, IsEnable) VALUES ('中国工商银行', 'ICBC', 'ICBC', 1, 1);

-- 99bill (快钱): the merchant account and key come from the gateway; the admin enters them under 支付方式.
INSERT INTO PayMethod (ID, Pname, SysName, Account, CertKey, ServerURL, ReturnURL, NotifyURL, Charset, IsEnable) VALUES
    (1, '支付宝', 'Alipay', '', '', '', '', '', '1', 1),
    (2, '快钱', 'KQ', '1001000000001', 'KQTESTKEY0123456', 'http://127.0.0.1:8083/99bill/gateway', '', 'http://127.0.0.1:8083/OrderList.aspx', '1', 1);

-- agent1 / 123456: a provincial agent under the head office, with one subordinate (agent2 / 123456)
INSERT INTO Agent (ID, LoginName, Password, McName, UserName, Mobile, Tel, Province, City, District, Address, AgentLevel, ToAgent, IsEnable, IsEnLm, sortNum, RmType, RmUserID) VALUES
    (1, 'agent1', 'E10ADC3949BA59ABBE56E057F20F883E', '北京代理', '张三', '13800000001', '010-80000001', 110000, 110100, 110101, '东城区示例路1号', 1, 0, 1, 0, 2, 0, 0),
    (2, 'agent2', 'E10ADC3949BA59ABBE56E057F20F883E', '东城商户', '李四', '13800000002', '010-80000002', 110000, 110100, 110101, '东城区示例路2号', 2, 1, 1, 0, 1, 0, 0);

-- member1 / 123456, member number 100001
INSERT INTO Members (UID, Account, Password, SecPassWord, Signed, Email, State) VALUES
    (1, 'member1', 'E10ADC3949BA59ABBE56E057F20F883E', 'E10ADC3949BA59ABBE56E057F20F883E', '100001', 'member1@sample-shop.example', 1);

INSERT INTO Salesman (ID, UserName, Mobile, Address, RmMoney) VALUES (1, '王五', '13800000003', '东城区示例路3号', 0);
