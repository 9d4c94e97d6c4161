-- Seed rows for the storefront's cart, checkout and payment (ids 2000-2999).
SET NAMES utf8mb4;

-- member1's default delivery address, which checkout (orderAdd.aspx) fills in
INSERT INTO DeliveryUserAddress (ID, UserID, UserName, AreaCode, AreaCodeInfo, Phone, Mobile, `Default`) VALUES
(2001, 1, '会员一', '330106', '浙江省杭州市西湖区示例路1号', '05718000001', '13800002001', 1);

-- 99bill (KQ) sends its result to the storefront's receive page
UPDATE PayMethod SET ReturnURL = 'http://127.0.0.1:8081/PaymentKQpay/_receive_url___.aspx' WHERE ID = 2;
