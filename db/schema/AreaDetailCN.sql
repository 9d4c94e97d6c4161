-- 地区明细 (无主键的表: 按 AreaCode 排序)
CREATE TABLE AreaDetailCN (
    `AreaCode` varchar(20) NOT NULL,
    `AreaName` varchar(100) NULL,
    `ParentCode` varchar(20) NULL,
    `QuickCode` varchar(20) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
