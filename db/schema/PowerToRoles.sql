-- 角色所拥有的权限: RolesID -> Role.ID, PowerID -> Privileges.ID,
-- ResourceId = the privilege's category (Privileges.ReParentID), as Role/Edit stores it.
CREATE TABLE PowerToRoles (
    ID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
    RolesID int NULL,
    PowerID bigint NULL,
    ResourceId bigint NULL,
    KEY IX_PowerToRoles_RolesID (RolesID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
