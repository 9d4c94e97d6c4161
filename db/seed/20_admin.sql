SET NAMES utf8mb4;
-- Seed for the admin back office (VELTALIX.Shop.Web.Manage): the account admin/admin with role 1 创造者
-- holding every privilege, the menu (Resource), the privilege library and a few reference rows.
-- Resource children are named exactly as the pages' CheckPower(RName, OpName) strings; RUrl is relative
-- to the admin site root. Id 1 is the first category (Role/Edit binds category 1 first); ids 7, 9, 10
-- are the security links Role/Edit lets only 创造者 grant. Links whose pages check no operation get 浏览 only.

INSERT INTO Role (ID, RName, Intro) VALUES (1, '创造者', '系统最高权限，拥有全部权限');

-- PassWord = DEncrypt.StringToMD5Hash('admin'): MD5 as 32 upper-case hex digits
INSERT INTO Admin (ID, Account, PassWord, RoleID) VALUES (1, 'admin', '21232F297A57A5A743894A0E4A801FC3', 1);

INSERT INTO Operation (id, Code, OpName, note) VALUES
(1, 'View', '浏览', '查看'), (2, 'Add', '添加', '新增'), (3, 'Edit', '修改', '编辑'), (4, 'Delete', '删除', '删除');

-- Menu categories (ParentId 0), then links (ParentId = category)
INSERT INTO Resource (id, RName, RUrl, ParentId, Intro) VALUES
(1, '系统管理', '', 0, '后台用户、角色、权限与菜单'),
(2, '会员商家', '', 0, '会员、商家、代理商与业务员'),
(3, '商品管理', '', 0, '商品、分类、品牌、单位与评论'),
(4, '订单配送', '', 0, '订单、配送与地区'),
(5, '返利提成', '', 0, '返利、提现与提成'),
(6, '内容配置', '', 0, '文章、银行、支付与站点配置'),
(7, '资源管理', 'Resource/List.aspx', 1, NULL),
(8, '后台用户管理', 'Admin/List.aspx', 1, NULL),
(9, '权限库', 'Privileges/List.aspx', 1, NULL),
(10, '角色管理', 'Role/List.aspx', 1, NULL),
(11, '权限操作', 'Operation/List.aspx', 1, NULL),
(12, '角色权限', 'PowerToRoles/list.aspx', 1, NULL),
(13, '会员管理', 'Members/List.aspx', 2, NULL),
(14, '商家管理', 'merchant/List.aspx?dls=0', 2, NULL),
(15, '代理商管理', 'merchant/List.aspx?dls=1', 2, NULL),
(16, '业务员管理', 'Salesman/List.aspx', 2, NULL),
(17, '平台商品', 'Products/List.aspx', 3, NULL),
(18, '商品类型', 'ProductClass/TypeList.aspx', 3, NULL),
(19, '商品分类', 'ProductClass/ClassList.aspx', 3, NULL),
(20, '商品品牌', 'ProductBrand/List.aspx', 3, NULL),
(21, '商品单位', 'ProductUnit/List.aspx', 3, NULL),
(22, '商品属性', 'ProductProperty/List.aspx', 3, NULL),
(23, '商品拍卖', 'ProductAuction/List.aspx', 3, NULL),
(24, '商品团购', 'ProductTuanGou/List.aspx', 3, NULL),
(25, '评论表单', 'CommentForm/list.aspx', 3, NULL),
(26, '商品评论', 'CommentInfo/List.aspx', 3, NULL),
(27, '评论回复', 'CommentReply/List.aspx', 3, NULL),
(28, '商城订单', 'Orders/OrderList.aspx', 4, NULL),
(29, '代理商订单', 'Orders/AgentOrderList.aspx', 4, NULL),
(30, '配送公司', 'Deliver/List.aspx', 4, NULL),
(31, '配送方式', 'DeliveryMode/List.aspx', 4, NULL),
(32, '配送地区费用', 'DeliveryAreaSet/List.aspx', 4, NULL),
(33, '收货地址', 'DeliveryUserAddress/List.aspx', 4, NULL),
(34, '地区管理', 'AreaCN/List.aspx', 4, NULL),
(35, '地区明细', 'AreaDetailCN/list.aspx', 4, NULL),
(36, '每日返利', 'ReturnBonusOrders/List.aspx', 5, NULL),
(37, '每日返利提现', 'ReturnOrders/BonusOrders.aspx', 5, NULL),
(38, '提成提现订单', 'ReturnOrders/ReturnCommissionOrders.aspx', 5, NULL),
(39, '推广提现订单', 'ReturnOrders/SpreadOrders.aspx', 5, NULL),
(40, '推广返利', 'ReturnOrders/Spreads.aspx', 5, NULL),
(41, '销售提成', 'ReturnOrders/ProvinceTotal.aspx', 5, NULL),
(42, '公告管理', 'Article/List.aspx?Type=1', 6, NULL),
(43, '新闻动态', 'Article/List.aspx?Type=2', 6, NULL),
(44, '静态内容', 'Article/List.aspx?Type=3', 6, NULL),
(45, '文章类型', 'ArticleType/List.aspx', 6, NULL),
(46, '银行管理', 'Bank/List.aspx', 6, NULL),
(47, '支付方式', 'PayMethod/List.aspx', 6, NULL),
(48, '站点配置', 'SiteConfig/Edit.aspx', 6, NULL),
(49, 'CMS功能', 'SYS_Function_Cms/List.aspx', 6, NULL),
(50, '页面模板', 'SYS_Template/List.aspx', 6, NULL);

-- Privilege library: PowerName = RName + OpName; ReParentID = the link's category
INSERT INTO Privileges (ID, PowerName, ResourceID, OperationID, ReParentID) VALUES
(1, '资源管理浏览', 7, 1, 1), (2, '资源管理添加', 7, 2, 1), (3, '资源管理修改', 7, 3, 1), (4, '资源管理删除', 7, 4, 1),
(5, '后台用户管理浏览', 8, 1, 1), (6, '后台用户管理添加', 8, 2, 1), (7, '后台用户管理修改', 8, 3, 1), (8, '后台用户管理删除', 8, 4, 1),
(9, '权限库浏览', 9, 1, 1), (10, '权限库添加', 9, 2, 1), (11, '权限库修改', 9, 3, 1), (12, '权限库删除', 9, 4, 1),
(13, '角色管理浏览', 10, 1, 1), (14, '角色管理添加', 10, 2, 1), (15, '角色管理修改', 10, 3, 1), (16, '角色管理删除', 10, 4, 1),
(17, '权限操作浏览', 11, 1, 1),
(18, '角色权限浏览', 12, 1, 1),
(19, '会员管理浏览', 13, 1, 2), (20, '会员管理删除', 13, 4, 2),
(21, '商家管理浏览', 14, 1, 2), (22, '商家管理添加', 14, 2, 2), (23, '商家管理修改', 14, 3, 2), (24, '商家管理删除', 14, 4, 2),
(25, '代理商管理浏览', 15, 1, 2), (26, '代理商管理添加', 15, 2, 2), (27, '代理商管理修改', 15, 3, 2), (28, '代理商管理删除', 15, 4, 2),
(29, '业务员管理浏览', 16, 1, 2), (30, '业务员管理添加', 16, 2, 2), (31, '业务员管理修改', 16, 3, 2), (32, '业务员管理删除', 16, 4, 2),
(33, '平台商品浏览', 17, 1, 3), (34, '平台商品添加', 17, 2, 3), (35, '平台商品修改', 17, 3, 3), (36, '平台商品删除', 17, 4, 3),
(37, '商品类型浏览', 18, 1, 3), (38, '商品类型添加', 18, 2, 3), (39, '商品类型修改', 18, 3, 3), (40, '商品类型删除', 18, 4, 3),
(41, '商品分类浏览', 19, 1, 3), (42, '商品分类添加', 19, 2, 3), (43, '商品分类修改', 19, 3, 3), (44, '商品分类删除', 19, 4, 3),
(45, '商品品牌浏览', 20, 1, 3), (46, '商品品牌添加', 20, 2, 3), (47, '商品品牌修改', 20, 3, 3), (48, '商品品牌删除', 20, 4, 3),
(49, '商品单位浏览', 21, 1, 3), (50, '商品单位删除', 21, 4, 3),
(51, '商品属性浏览', 22, 1, 3),
(52, '商品拍卖浏览', 23, 1, 3),
(53, '商品团购浏览', 24, 1, 3),
(54, '评论表单浏览', 25, 1, 3),
(55, '商品评论浏览', 26, 1, 3),
(56, '评论回复浏览', 27, 1, 3),
(57, '商城订单浏览', 28, 1, 4),
(58, '代理商订单浏览', 29, 1, 4),
(59, '配送公司浏览', 30, 1, 4),
(60, '配送方式浏览', 31, 1, 4),
(61, '配送地区费用浏览', 32, 1, 4),
(62, '收货地址浏览', 33, 1, 4),
(63, '地区管理浏览', 34, 1, 4),
(64, '地区明细浏览', 35, 1, 4),
(65, '每日返利浏览', 36, 1, 5), (66, '每日返利修改', 36, 3, 5),
(67, '每日返利提现浏览', 37, 1, 5),
(68, '提成提现订单浏览', 38, 1, 5), (69, '提成提现订单修改', 38, 3, 5),
(70, '推广提现订单浏览', 39, 1, 5), (71, '推广提现订单修改', 39, 3, 5),
(72, '推广返利浏览', 40, 1, 5), (73, '推广返利删除', 40, 4, 5),
(74, '销售提成浏览', 41, 1, 5), (75, '销售提成删除', 41, 4, 5),
(76, '公告管理浏览', 42, 1, 6), (77, '公告管理添加', 42, 2, 6), (78, '公告管理修改', 42, 3, 6), (79, '公告管理删除', 42, 4, 6),
(80, '新闻动态浏览', 43, 1, 6), (81, '新闻动态添加', 43, 2, 6), (82, '新闻动态修改', 43, 3, 6), (83, '新闻动态删除', 43, 4, 6),
(84, '静态内容浏览', 44, 1, 6), (85, '静态内容添加', 44, 2, 6), (86, '静态内容修改', 44, 3, 6), (87, '静态内容删除', 44, 4, 6),
(88, '文章类型浏览', 45, 1, 6),
(89, '银行管理浏览', 46, 1, 6), (90, '银行管理添加', 46, 2, 6), (91, '银行管理修改', 46, 3, 6), (92, '银行管理删除', 46, 4, 6),
(93, '支付方式浏览', 47, 1, 6), (94, '支付方式添加', 47, 2, 6), (95, '支付方式修改', 47, 3, 6), (96, '支付方式删除', 47, 4, 6),
(97, '站点配置浏览', 48, 1, 6), (98, '站点配置修改', 48, 3, 6),
(99, 'CMS功能浏览', 49, 1, 6),
(100, '页面模板浏览', 50, 1, 6);
-- The generated pages' saves and deletes check 添加 / 修改 / 删除 on their links
INSERT INTO Privileges (PowerName, ResourceID, OperationID, ReParentID) VALUES
('角色权限添加', 12, 2, 1), ('角色权限修改', 12, 3, 1), ('角色权限删除', 12, 4, 1),
('评论表单添加', 25, 2, 3), ('评论表单修改', 25, 3, 3), ('评论表单删除', 25, 4, 3),
('商品评论添加', 26, 2, 3), ('商品评论修改', 26, 3, 3), ('商品评论删除', 26, 4, 3),
('配送公司添加', 30, 2, 4), ('配送公司修改', 30, 3, 4), ('配送公司删除', 30, 4, 4),
('配送地区费用添加', 32, 2, 4), ('配送地区费用修改', 32, 3, 4), ('配送地区费用删除', 32, 4, 4),
('地区管理添加', 34, 2, 4), ('地区管理修改', 34, 3, 4), ('地区管理删除', 34, 4, 4),
('地区明细添加', 35, 2, 4), ('地区明细修改', 35, 3, 4),
('文章类型添加', 45, 2, 6), ('文章类型修改', 45, 3, 6), ('文章类型删除', 45, 4, 6),
('CMS功能添加', 49, 2, 6), ('CMS功能修改', 49, 3, 6), ('CMS功能删除', 49, 4, 6);

-- The saves and deletes of members, units, properties, auctions and group buys check these too
INSERT INTO Privileges (PowerName, ResourceID, OperationID, ReParentID) VALUES
('会员管理修改', 13, 3, 2), ('商品单位添加', 21, 2, 3), ('商品单位修改', 21, 3, 3),
('商品属性添加', 22, 2, 3), ('商品属性修改', 22, 3, 3), ('商品属性删除', 22, 4, 3),
('商品拍卖添加', 23, 2, 3), ('商品拍卖修改', 23, 3, 3), ('商品拍卖删除', 23, 4, 3),
('商品团购添加', 24, 2, 3), ('商品团购修改', 24, 3, 3), ('商品团购删除', 24, 4, 3);

-- The saves and deletes of operations, comment replies, delivery modes, addresses and templates, and the order
-- pages that ship a shop order or settle an agent order, check these too
INSERT INTO Privileges (PowerName, ResourceID, OperationID, ReParentID) VALUES
('权限操作添加', 11, 2, 1), ('权限操作修改', 11, 3, 1), ('权限操作删除', 11, 4, 1),
('评论回复添加', 27, 2, 3), ('评论回复修改', 27, 3, 3), ('评论回复删除', 27, 4, 3),
('商城订单修改', 28, 3, 4), ('代理商订单修改', 29, 3, 4),
('配送方式添加', 31, 2, 4), ('配送方式修改', 31, 3, 4), ('配送方式删除', 31, 4, 4),
('收货地址添加', 33, 2, 4), ('收货地址修改', 33, 3, 4), ('收货地址删除', 33, 4, 4),
('页面模板添加', 50, 2, 6), ('页面模板修改', 50, 3, 6), ('页面模板删除', 50, 4, 6);

-- Role 1 holds every privilege; ResourceId = the category, as Role/Edit stores it
INSERT INTO PowerToRoles (ID, RolesID, PowerID, ResourceId)
SELECT ID, 1, ID, ReParentID FROM Privileges ORDER BY ID;

-- SiteConfig/Edit and the shop home page read the max-ID row, which must exist
INSERT INTO SiteConfig (ID, SiteTitle, SiteDomian, Tel, Fax, Email, LogoPath, CopyRight, MeteInfo, MeteKey) VALUES
(1, 'VELTALIX 商城', 'localhost', '400-000-0000', '010-00000000', 'service@veltalix.example', '/images/logo.gif',
 'Copyright © VELTALIX 商城 版权所有', 'VELTALIX 商城 网上购物', 'VELTALIX,商城,网上购物');

-- Products/Edit needs at least one unit
INSERT INTO ProductUnit (id, name, sort) VALUES (1, '件', 1);

-- Category tree: type (fatherid 0) -> class (parentpath '0,<type>') -> node (parentpath '0,<type>,<class>'),
-- as TypeEdit / ClassEdit / ClassNodeEdit build them; a product must sit on a level-3 node
INSERT INTO ProductClass (ID, name, fatherid, parentpath, sort, isrecommend, description) VALUES
(1, '默认类型', 0, '0', 1, 1, NULL),
(2, '默认分类', 1, '0,1', 1, 1, NULL),
(3, '默认子类', 2, '0,1,2', 1, 1, NULL);
