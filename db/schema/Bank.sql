-- Banks of the 99bill bank chooser; SysName is the bank code sent as bankId, Code names /Images/Bank/<Code>.gif.
CREATE TABLE Bank (
    Id int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    BankName varchar(50) NULL,
    Code varchar(50) NULL,
    SysName varchar(50) NULL,
    DailyLimit decimal(18,2) NULL DEFAULT 0,
    SingleLimit decimal(18,2) NULL DEFAULT 0,
    SortNum int NULL DEFAULT 0,
    Note varchar(500) NULL,
    Logo varchar(200) NULL,
    HomePage varchar(200) NULL,
    IsEnable tinyint(1) NULL DEFAULT 1
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
