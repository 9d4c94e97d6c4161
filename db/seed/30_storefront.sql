-- Seed rows the storefront (Web.Shop) shows on a fresh install: catalogue, menus, notices, help, areas and shops.
-- Product and shop pictures are blank placeholders under ImgHost, the back office (VELTALIX.Shop.Web.Manage/src/images/p/);
-- the code cuts Pic_Path's first character off.
SET NAMES utf8mb4;

-- under the admin's type 1 (默认类型) and a second type; a product sits on a level-3 node
INSERT INTO ProductClass (ID, name, fatherid, parentpath, sort, isrecommend) VALUES
(1001, '服装鞋帽', 0, '0', 2, 1),
(1011, '手机通讯', 1, '0,1', 3, 1),
(1012, '电脑办公', 1, '0,1', 2, 1),
(1021, '男装', 1001, '0,1001', 1, 1),
(1101, '智能手机', 1011, '0,1,1011', 2, 1),
(1102, '手机配件', 1011, '0,1,1011', 1, 1),
(1201, '笔记本', 1012, '0,1,1012', 1, 1),
(1211, '衬衫', 1021, '0,1001,1021', 1, 1);

-- the menu taxonomy (Product_Class): two-character codes on top, their children start with them
INSERT INTO Product_Class (C_ID, C_CName, C_EName, C_Code, C_Status, C_Order) VALUES
(1001, '数码', 'Digital', '10', 0, 2),
(1002, '手机', 'Phone', '1001', 0, 1),
(1003, '电脑', 'Computer', '1002', 0, 1),
(1004, '服装', 'Clothing', '11', 0, 1),
(1005, '男装', 'Men', '1101', 0, 1);

INSERT INTO ProductBrand (ID, name, CID, image, description, isrecommend, sort, attirbute) VALUES
(1001, '星辰', ',1011,', '/images/pNull.jpg', '星辰手机', 1, 2, NULL),
(1002, '极光', ',1011,1012,', '/images/pNull.jpg', '极光数码', 1, 1, NULL),
(1003, '联盟衬衫', ',1021,', '/images/pNull.jpg', '代理商经营的品牌', 1, 1, 'flj');

-- State: recommended|hot|special|promotion|new|top
INSERT INTO Products (ID, NO, Name, cid, BrandID, Unit, MarketPrice, ShopPrice, Stock, SaleNum, Contents, State, Audit, KeyWord, MetaTitle, MetaKeywords, MetaDescription) VALUES
(1001, 'P1001', '星辰 S1 智能手机', '1101', 1001, '件', 1999.00, 1699.00, 50, 120, '<p>星辰 S1：六英寸屏幕，双卡双待。</p>', '1|1|0|0|1|1', 1, '手机', '星辰 S1 智能手机', '星辰,手机', '星辰 S1 智能手机'),
(1002, 'P1002', '星辰 S2 智能手机', '1101', 1001, '件', 2599.00, 2299.00, 30, 80, '<p>星辰 S2。</p>', '0|1|0|0|1|1', 1, '手机', '星辰 S2', '星辰,手机', '星辰 S2'),
(1003, 'P1003', '极光 A1 智能手机', '1101', 1002, '件', 1299.00, 999.00, 20, 60, '<p>极光 A1。</p>', '0|1|0|0|0|0', 1, '手机', '极光 A1', '极光,手机', '极光 A1'),
(1004, 'P1004', '极光 A2 智能手机', '1101', 1002, '件', 1599.00, 1399.00, 20, 40, '<p>极光 A2。</p>', '0|0|0|0|0|0', 1, '手机', '极光 A2', '极光,手机', '极光 A2'),
(1005, 'P1005', '星辰 S3 老人手机', '1101', 1001, '件', 399.00, 299.00, 40, 30, '<p>星辰 S3。</p>', '0|0|0|0|0|0', 1, '手机', '星辰 S3', '星辰,手机', '星辰 S3'),
(1006, 'P1006', '星辰 手机壳', '1102', 1001, '件', 49.00, 29.00, 100, 25, '<p>手机壳。</p>', '0|0|0|0|0|1', 1, '配件', '星辰 手机壳', '手机壳', '手机壳'),
(1007, 'P1007', '极光 充电器', '1102', 1002, '件', 99.00, 69.00, 100, 20, '<p>充电器。</p>', '0|0|0|0|0|0', 1, '配件', '极光 充电器', '充电器', '充电器'),
(1008, 'P1008', '极光 数据线', '1102', 1002, '件', 39.00, 19.00, 100, 15, '<p>数据线。</p>', '0|0|0|0|0|0', 1, '配件', '极光 数据线', '数据线', '数据线'),
(1009, 'P1009', '星辰 耳机', '1102', 1001, '件', 199.00, 149.00, 100, 10, '<p>耳机。</p>', '0|0|0|0|0|0', 1, '配件', '星辰 耳机', '耳机', '耳机'),
(1010, 'P1010', '极光 笔记本电脑', '1201', 1002, '件', 5999.00, 5499.00, 10, 8, '<p>笔记本电脑。</p>', '0|1|0|0|0|1', 1, '笔记本', '极光 笔记本电脑', '笔记本', '笔记本'),
(1011, 'P1011', '纯棉衬衫', '1211', 1003, '件', 199.00, 129.00, 60, 5, '<p>纯棉衬衫。</p>', '0|1|0|0|0|0', 1, '衬衫', '纯棉衬衫', '衬衫', '衬衫');

INSERT INTO Product_Pic (Pic_ID, Pic_Number, Pic_Path, Pic_SourceName, Pic_CommID, UserID, Pic_Type) VALUES
(1001, 'P1001', '/images/p/blank.jpg|/images/p/blank.jpg|', 'blank.jpg', 1001, 0, 0),
(1002, 'P1002', '/images/p/blank.jpg|', 'blank.jpg', 1002, 0, 0),
(1003, 'P1003', '/images/p/blank.jpg|', 'blank.jpg', 1003, 0, 0),
(1004, 'P1004', '/images/p/blank.jpg|', 'blank.jpg', 1004, 0, 0),
(1005, 'P1005', '/images/p/blank.jpg|', 'blank.jpg', 1005, 0, 0),
(1006, 'P1006', '/images/p/blank.jpg|', 'blank.jpg', 1006, 0, 0),
(1007, 'P1007', '/images/p/blank.jpg|', 'blank.jpg', 1007, 0, 0),
(1008, 'P1008', '/images/p/blank.jpg|', 'blank.jpg', 1008, 0, 0),
(1009, 'P1009', '/images/p/blank.jpg|', 'blank.jpg', 1009, 0, 0),
(1010, 'P1010', '/images/p/blank.jpg|', 'blank.jpg', 1010, 0, 0),
(1011, 'P1011', '/images/p/blank.jpg|', 'blank.jpg', 1011, 0, 0);

-- options and freight of product 1001; its stock is then the sum of the options
INSERT INTO ProductParam (ID, PID, ParamName, ParamValue, Nums) VALUES
(1001, 1001, '颜色', '黑色', 10), (1002, 1001, '颜色', '白色', 5), (1003, 1001, '容量', '64G', 8);
INSERT INTO ProductDelivery (ID, PID, Province, price) VALUES (1001, 1001, '北京', 15.00), (1002, 1001, '浙江', 10.00);

INSERT INTO SYS_Memu (m_id, m_name, m_url, m_order) VALUES
(1001, '全部商品', '/AllProducts.aspx', 1), (1002, '商城', '/Mall.aspx', 2), (1003, '商家', '/ShopList.aspx', 3),
(1004, '联盟商家', '/ShopList.aspx?t=1', 4), (1005, '代理品牌', '/AgentBrand.aspx', 5), (1006, '帮助中心', '/Help.aspx', 6);

INSERT INTO SYS_SearchKey (SK_ID, SK_Key) VALUES (1001, '衬衫'), (1002, '笔记本'), (1003, '手机');

INSERT INTO SYS_Adv (A_ID, a_type, a_type_No, A_PathTemplate) VALUES
(1001, 1, 1, '<a href="/AllProducts.aspx"><img src="/images/pNull.jpg" width="770" height="120" alt="全部商品" /></a>');

-- notices (TypeID 1) for the home page, news (2), and article 8, which Help.aspx and News.aspx show by default
INSERT INTO Article (ID, TypeID, Title, Contents, SortNum, IsHot, IsShow, CreateBy, UpdateBy) VALUES
(8, 3, '购物指南', '<p>选购商品，加入购物车，填写收货地址，选择支付方式，提交订单。</p>', 1, 0, 1, 'admin', 'admin'),
(1001, 1, '商城开业公告', '<p>VELTALIX 商城正式开业。</p>', 1, 0, 1, 'admin', 'admin'),
(1002, 1, '配送说明', '<p>北京、浙江两地次日送达。</p>', 2, 0, 1, 'admin', 'admin'),
(1003, 2, '新品上市', '<p>星辰 S2 上市。</p>', 1, 0, 1, 'admin', 'admin');

-- provinces xx0000, cities xxyy00 (a municipality's 市辖区 among them), districts
INSERT INTO AreaCN (AreaID, ParentID, AreaState, AreaCity, AreaCode) VALUES
(1001, 0, '北京市', '北京市', '110000'), (1002, 1001, '北京市', '市辖区', '110100'),
(1003, 1002, '北京市', '东城区', '110101'), (1004, 1002, '北京市', '西城区', '110102'),
(1005, 0, '浙江省', '浙江省', '330000'), (1006, 1005, '浙江省', '杭州市', '330100'),
(1007, 1006, '浙江省', '上城区', '330102'), (1008, 1006, '浙江省', '西湖区', '330106');

-- occupations (MyAccount's 职业)
INSERT INTO SYS_Params (PT_ID, PT_Type_ID, CommText, CommValue, CommOrder) VALUES
(1001, 3, '学生', '1', 3), (1002, 3, '职员', '2', 2), (1003, 3, '其他', '3', 1);

-- a shop of the alliance (IsEnLm 1) beside the agents' portal's two (IsEnLm 0)
INSERT INTO Agent (ID, LoginName, Password, McName, UserName, Mobile, Province, City, District, Address, ImageUrl, intro, AgentLevel, ToAgent, IsEnable, IsEnLm, sortNum) VALUES
(1001, 'shop1001', 'E10ADC3949BA59ABBE56E057F20F883E', '西湖联盟店', '赵六', '13800001001', 110000, 110100, 110102, '北京市西城区示例路8号', '/images/p/blank.jpg', '<p>联盟商家，经营服装。</p>', -1, -1, 1, 1, 1);
