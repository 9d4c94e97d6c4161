CREATE TABLE Message (
    ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    UserID int NULL,
    Title varchar(200) NULL,
    Contents text NULL,
    isRead tinyint(1) NULL DEFAULT 0,
    CreateTime datetime NULL DEFAULT CURRENT_TIMESTAMP,
    KEY IX_Message_UserID (UserID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
