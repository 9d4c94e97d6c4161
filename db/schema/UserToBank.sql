-- Payees' bank accounts: UserID with UserType 0 (Agent.ID or Members.UID) or 2 (Salesman.ID).
CREATE TABLE UserToBank (
    ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    UserID int NULL,
    UserType int NULL DEFAULT 0,
    UserName varchar(50) NULL,
    BankName varchar(100) NULL,
    BankCard varchar(50) NULL,
    Contract varchar(50) NULL,
    KEY IX_UserToBank_UserID (UserID, UserType)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
