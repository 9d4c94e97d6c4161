-- 角色. The role named 创造者 sees every role and privilege; role ID 1 is hidden from other roles.
CREATE TABLE Role (
    ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    RName varchar(50) NULL,
    Intro varchar(200) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
