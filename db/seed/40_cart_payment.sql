-- Seed rows for the storefront's cart, checkout and payment (ids 2000-2999).
SET NAMES utf8mb4;

-- 99bill (KQ) sends its result to the storefront's receive page
UPDATE PayMethod SET ReturnURL = 'http://127.0.0.1:8081/PaymentKQpay/_receive_url___.aspx' WHERE ID = 2;
