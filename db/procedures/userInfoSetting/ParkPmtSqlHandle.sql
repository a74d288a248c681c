DELIMITER $$
-- 1 when a permission type of that name exists, else 0.
CREATE PROCEDURE ParkPmt_Exists_Li(rname varchar(10))
BEGIN
    SELECT EXISTS (SELECT 1 FROM ParkPmt WHERE name = rname);
END$$

-- Adds a permission type; rid gives back its id. 1 = added.
CREATE PROCEDURE ParkPmt_ADD_Li(OUT rid int, rname varchar(10))
BEGIN
    INSERT INTO ParkPmt (name) VALUES (rname);
    SET rid = LAST_INSERT_ID();
    SELECT 1;
END$$

-- 1 = saved, 0 = no such permission type.
CREATE PROCEDURE ParkPmt_Update_Li(rid int, rname varchar(10))
BEGIN
    UPDATE ParkPmt SET name = rname WHERE id = rid;
    SELECT EXISTS (SELECT 1 FROM ParkPmt WHERE id = rid);
END$$

-- 0 = deleted, 1 = no such permission type.
CREATE PROCEDURE ParkPmt_Delete_Li(rid int)
BEGIN
    DELETE FROM ParkPmt WHERE id = rid;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

-- The permission types whose name contains rname (empty = all).
CREATE PROCEDURE ParkPmt_GetList_Li(rname varchar(50))
BEGIN
    SELECT id, name FROM ParkPmt WHERE IFNULL(rname, '') = '' OR name LIKE CONCAT('%', rname, '%') ORDER BY id;
END$$

-- Copies a function power from the cloud, replacing the one of the same id. 1 = saved.
CREATE PROCEDURE WebFunctionPower_ADD_Tao(rFuncID varchar(50), rFuncName varchar(50), rFuncName_EN varchar(50))
BEGIN
    REPLACE INTO WebFunctionPower (FuncID, FuncName, FuncName_EN) VALUES (rFuncID, rFuncName, rFuncName_EN);
    SELECT 1;
END$$

-- Copies a role from the cloud, replacing the one of the same RoleID. 1 = saved.
CREATE PROCEDURE WebPower_Role_ADD_Tao(rRoleID varchar(50), rRoleName varchar(50), rRolePages varchar(5000), rStatus varchar(50))
BEGIN
    DELETE FROM WebPower_Role WHERE RoleID = rRoleID;
    INSERT INTO WebPower_Role (RoleID, RoleName, RolePages, Status) VALUES (rRoleID, rRoleName, rRolePages, NULLIF(rStatus, ''));
    SELECT 1;
END$$

-- Copies a web page from the cloud, keeping its WebID and replacing the page of that id. 1 = saved.
CREATE PROCEDURE WebPower_ADD_Tao(rWebID varchar(50), rWebName varchar(50), rWebName_EN varchar(50), rUrl varchar(50),
    rKindDegree varchar(50), rKindNo varchar(50), rParentID varchar(50), rIsShow varchar(50), rLogo varchar(50),
    rMenuType varchar(50))
BEGIN
    REPLACE INTO WebPower (WebID, WebName, WebName_EN, Url, KindDegree, KindNo, ParentID, IsShow, Logo, MenuType)
    VALUES (rWebID, rWebName, rWebName_EN, rUrl, NULLIF(rKindDegree, ''), NULLIF(rKindNo, ''), rParentID,
        NULLIF(rIsShow, ''), rLogo, NULLIF(rMenuType, ''));
    SELECT 1;
END$$
DELIMITER ;
