CREATE TABLE ReturnFromBonus (
    ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    UserID int NULL,
    ReturnMoney decimal(18,2) NULL DEFAULT 0,
    Status int NULL DEFAULT 0,
    CreatDate datetime NULL DEFAULT CURRENT_TIMESTAMP,
    OperateDate datetime NULL,
    Operator varchar(50) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
