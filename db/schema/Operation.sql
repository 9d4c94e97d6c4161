-- 权限操作. CheckPower matches operations by OpName: 浏览, 添加, 修改, 删除.
CREATE TABLE Operation (
    id int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Code varchar(50) NULL,
    OpName varchar(50) NULL,
    note varchar(200) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
