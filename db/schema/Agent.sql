-- Agents and merchants. AgentLevel: -1 loose merchant, 0 merchant, 1 province, 2 city, 3 district agent.
-- ToAgent: parent Agent.ID (0 head office, -1 none). Province/City/District hold Area.Code. Password: MD5 hex (DEncrypt.StringToMD5Hash).
CREATE TABLE Agent (
    ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    LoginName varchar(50) NULL,
    Password varchar(50) NULL,
    McName varchar(100) NULL,
    UserName varchar(50) NULL,
    Mobile varchar(50) NULL,
    Tel varchar(50) NULL,
    Province int NULL DEFAULT 0,
    City int NULL DEFAULT 0,
    District int NULL DEFAULT 0,
    Address varchar(200) NULL,
    ImageUrl varchar(500) NULL,
    intro text NULL,
    AgentLevel int NULL DEFAULT -1,
    ToAgent int NULL DEFAULT -1,
    IsEnable int NULL DEFAULT 1,
    IsEnLm int NULL DEFAULT 0,
    sortNum int NULL DEFAULT 0,
    RmType int NULL DEFAULT 0,
    RmUserID int NULL DEFAULT 0
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
