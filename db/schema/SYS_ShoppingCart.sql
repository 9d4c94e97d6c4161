CREATE TABLE SYS_ShoppingCart (
    SC_ID int NOT NULL PRIMARY KEY,
    SC_Number varchar(50) NULL,
    SC_ProPrice decimal(18,2) NULL DEFAULT 0,
    SC_Count int NULL DEFAULT 1,
    SC_ProID int NULL,
    SC_ProParam varchar(200) NULL,
    UserID int NULL,
    KEY IX_SYS_ShoppingCart_Number (SC_Number)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
