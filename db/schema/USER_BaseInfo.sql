CREATE TABLE USER_BaseInfo (
    CommID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    UserID int NULL,
    UserAccount varchar(50) NULL,
    UserPassword varchar(100) NULL,
    UserMail varchar(100) NULL,
    UserBalance decimal(18,2) NULL DEFAULT 0,
    ValidFlag int NULL DEFAULT 1,
    CreateDate datetime NULL DEFAULT CURRENT_TIMESTAMP
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
