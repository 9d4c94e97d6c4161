-- Salesmen who refer merchants; RmMoney = referral money not yet paid out.
CREATE TABLE Salesman (
    ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    UserName varchar(50) NULL,
    Mobile varchar(50) NULL,
    Address varchar(200) NULL,
    RmMoney decimal(18,2) NULL DEFAULT 0
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
