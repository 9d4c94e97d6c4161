-- 商品按省运费
CREATE TABLE ProductDelivery (
    `ID` int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `PID` int NULL,
    `Province` varchar(50) NULL,
    `price` decimal(18,2) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
