-- Commission withdrawal requests. UserID is an Agent.ID (sType 0), Members.UID (1) or Salesman.ID (2); Status 2 = paid out.
CREATE TABLE ReturnCommission (
    ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    UserID int NULL,
    ReturnMoney decimal(18,2) NULL DEFAULT 0,
    Status int NULL DEFAULT 0,
    CreatDate datetime NULL DEFAULT CURRENT_TIMESTAMP,
    OperateDate datetime NULL,
    Operator varchar(50) NULL,
    sType int NULL DEFAULT 0
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
