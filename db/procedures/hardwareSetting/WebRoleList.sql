DELIMITER $$
-- Page rpage (1-based) of rpageSize roles whose name contains rRoleName (all rows when rpageSize is 0); the
-- second result set holds the number of matching roles.
CREATE PROCEDURE WebRole_GetListByPage_Vue_WBM(ruserId varchar(65), rlan int, rRoleName varchar(65), rpage int,
    rpageSize int)
BEGIN
    DECLARE skip int DEFAULT GREATEST(rpage - 1, 0) * rpageSize;
    DECLARE take int DEFAULT IF(rpageSize > 0, rpageSize, 2147483647);
    SELECT SQL_CALC_FOUND_ROWS ID, RoleID, RoleName, RolePages, RolePages_m, RolePages_Rpt, Status FROM WebPower_Role
    WHERE IFNULL(rRoleName, '') = '' OR RoleName LIKE CONCAT('%', rRoleName, '%')
    ORDER BY ID LIMIT skip, take;
    SELECT FOUND_ROWS();
END$$

-- Adds a role (risAdd '1'; RoleID made when empty; 1 = the name is taken) or changes role rID (1 = no such role).
CREATE PROCEDURE WebRole_Update_Vue_WBM(ruserId varchar(50), rID int, rRoleID varchar(50), rRoleName varchar(50),
    rRolePages varchar(5000), rRolePages_m varchar(5000), risAdd varchar(10), rStatus int, rRolePages_Rpt varchar(5000))
BEGIN
    IF risAdd = '1' THEN
        IF EXISTS (SELECT 1 FROM WebPower_Role WHERE RoleName = rRoleName) THEN
            SELECT 1;
        ELSE
            INSERT INTO WebPower_Role (RoleID, RoleName, RolePages, RolePages_m, RolePages_Rpt, Status)
            VALUES (IFNULL(NULLIF(rRoleID, ''), CAST(UUID() AS char(36))), rRoleName, rRolePages, rRolePages_m, rRolePages_Rpt, rStatus);
            SELECT 0;
        END IF;
    ELSE
        UPDATE WebPower_Role SET RoleID = rRoleID, RoleName = rRoleName, RolePages = rRolePages, RolePages_m = rRolePages_m,
            RolePages_Rpt = rRolePages_Rpt, Status = rStatus
        WHERE ID = rID;
        SELECT IF(ROW_COUNT() > 0, 0, 1);
    END IF;
END$$

-- Admin adding a role: added as given (RoleID made when empty); 1 = the name is taken.
CREATE PROCEDURE WebRole_Update_Vue_Tao(ruserId varchar(50), rID int, rRoleID varchar(50), rRoleName varchar(50),
    rRolePages varchar(5000), rRolePages_m varchar(5000), risAdd varchar(10), rStatus int, rRolePages_Rpt varchar(5000))
BEGIN
    IF EXISTS (SELECT 1 FROM WebPower_Role WHERE RoleName = rRoleName) THEN
        SELECT 1;
    ELSE
        INSERT INTO WebPower_Role (RoleID, RoleName, RolePages, RolePages_m, RolePages_Rpt, Status)
        VALUES (IFNULL(NULLIF(rRoleID, ''), CAST(UUID() AS char(36))), rRoleName, rRolePages, rRolePages_m, rRolePages_Rpt, rStatus);
        SELECT 0;
    END IF;
END$$
DELIMITER ;
