CREATE TABLE SYS_Memu (
    m_id int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    m_name varchar(50) NULL,
    m_url varchar(200) NULL,
    m_order int NULL DEFAULT 0
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
