-- 后台管理员. PassWord holds DEncrypt.StringToMD5Hash(plain); RoleID -> Role.ID.
CREATE TABLE Admin (
    ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Account varchar(50) NULL,
    PassWord varchar(50) NULL,
    RoleID int NULL DEFAULT 0
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
