-- Storefront members. UID is given by the code (max(UID)+1), not an identity; Signed is the member number,
-- Spreader the Signed of the referring member. Password/SecPassWord: MD5 hex (DEncrypt.StringToMD5Hash).
CREATE TABLE Members (
    UID int NOT NULL PRIMARY KEY,
    Account varchar(50) NULL,
    Password varchar(50) NULL,
    SecPassWord varchar(50) NULL,
    Signed varchar(50) NULL,
    Spreader varchar(50) NULL,
    Email varchar(100) NULL,
    UserType int NULL DEFAULT 0,
    UserGroup int NULL DEFAULT 0,
    State int NULL DEFAULT 1,
    RegisterDate datetime NULL DEFAULT CURRENT_TIMESTAMP,
    RegisterIP varchar(50) NULL,
    LoginTimes int NULL DEFAULT 0,
    LastLoginDate datetime NULL DEFAULT CURRENT_TIMESTAMP,
    LastLoginIP varchar(50) NULL,
    KEY IX_Members_Signed (Signed),
    KEY IX_Members_Account (Account)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
