DELIMITER $$
-- 1 when a role of that name exists, else 0.
CREATE PROCEDURE EmpRole_Exists_Li(rname varchar(50))
BEGIN
    SELECT EXISTS (SELECT 1 FROM EmpRole WHERE name = rname);
END$$

-- Adds a role; rid gives back its id.
CREATE PROCEDURE EmpRole_ADD_Li(OUT rid int, rpmt_id int, rname varchar(50), rValues int)
BEGIN
    INSERT INTO EmpRole (pmt_id, name, rValues) VALUES (rpmt_id, rname, rValues);
    SET rid = LAST_INSERT_ID();
END$$

-- 0 = saved, 1 = no such role.
CREATE PROCEDURE EmpRole_Update_Li(rid int, rpmt_id int, rname varchar(50), rValues int)
BEGIN
    UPDATE EmpRole SET pmt_id = rpmt_id, name = rname, EmpRole.rValues = rValues WHERE id = rid;
    SELECT IF(EXISTS (SELECT 1 FROM EmpRole WHERE id = rid), 0, 1);
END$$

-- 0 = deleted, 1 = no such role.
CREATE PROCEDURE EmpRole_Delete_Li(rid int)
BEGIN
    DELETE FROM EmpRole WHERE id = rid;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

-- The roles whose name contains rname and whose permission type is named rpmtName (either empty = any).
CREATE PROCEDURE EmpRole_GetList_Li(rname varchar(50), rpmtName varchar(50))
BEGIN
    SELECT r.id, r.pmt_id, r.name, r.rValues, p.name AS pmtName FROM EmpRole r LEFT JOIN ParkPmt p ON p.id = r.pmt_id
    WHERE (IFNULL(rname, '') = '' OR r.name LIKE CONCAT('%', rname, '%'))
      AND (IFNULL(rpmtName, '') = '' OR p.name = rpmtName)
    ORDER BY r.id;
END$$

-- The roles of one permission type.
CREATE PROCEDURE EmpRole_GetRoleName_Li(rpmt_id int)
BEGIN
    SELECT id, pmt_id, name, rValues FROM EmpRole WHERE pmt_id = rpmt_id ORDER BY id;
END$$
DELIMITER ;
