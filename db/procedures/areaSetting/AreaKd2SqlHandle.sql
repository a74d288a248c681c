DELIMITER $$
-- 1 when the area of area1Name already has a level-2 area of that name, else 0.
CREATE PROCEDURE AreaKd2_Exists_Li(rname varchar(253), rarea1Name varchar(253))
BEGIN
    SELECT IF(EXISTS(SELECT 1 FROM AreaKd2 a2 JOIN AreaKd1 a1 ON a1.id = a2.areaKd1_id
                     WHERE a2.name = rname AND a1.name = rarea1Name), 1, 0);
END$$

-- The new id in the first result set (and in rid), status 0 in the second.
CREATE PROCEDURE AreaKd2_ADD_Li(OUT rid int, rareaKd1_id int, rname varchar(10), rmaxCarNum int, risIn int, rfreeTm int,
    risvalid int, rleaveTm int)
BEGIN
    INSERT INTO AreaKd2 (areaKd1_id, name, maxCarNum, isIn, freeTm, is_valid, leaveTm)
    VALUES (rareaKd1_id, rname, rmaxCarNum, risIn, rfreeTm, risvalid, rleaveTm);
    SET rid = LAST_INSERT_ID();
    SELECT rid;
    SELECT 0;
END$$

-- Status 0 when the area exists (and is updated), else 1.
CREATE PROCEDURE AreaKd2_Update_Li(rid int, rareaKd1_id int, rname varchar(10), rmaxCarNum int, risIn int, rcurCarNum int,
    rfreeTm int, risvalid int, rleaveTm int)
BEGIN
    UPDATE AreaKd2 SET areaKd1_id = rareaKd1_id, name = rname, maxCarNum = rmaxCarNum, isIn = risIn, curCarNum = rcurCarNum,
        freeTm = rfreeTm, is_valid = risvalid, leaveTm = rleaveTm
    WHERE id = rid;
    SELECT IF(EXISTS(SELECT 1 FROM AreaKd2 WHERE id = rid), 0, 1);
END$$

-- The same for the area of that id in that car park only.
CREATE PROCEDURE AreaKd2_UpdateByParkID_ZZW(rid int, rareaKd1_id int, rname varchar(10), rmaxCarNum int, risIn int,
    rcurCarNum int, rfreeTm int, risvalid int, rleaveTm int, rParkID varchar(30))
BEGIN
    UPDATE AreaKd2 SET areaKd1_id = rareaKd1_id, name = rname, maxCarNum = rmaxCarNum, isIn = risIn, curCarNum = rcurCarNum,
        freeTm = rfreeTm, is_valid = risvalid, leaveTm = rleaveTm
    WHERE id = rid AND ParkID = rParkID;
    SELECT IF(EXISTS(SELECT 1 FROM AreaKd2 WHERE id = rid AND ParkID = rParkID), 0, 1);
END$$

-- 1 when the area exists (and its car count is set), else 0.
CREATE PROCEDURE areakd2_updateCar_ZL(rid int, rcarnum int)
BEGIN
    UPDATE AreaKd2 SET curCarNum = rcarnum WHERE id = rid;
    SELECT COUNT(*) FROM AreaKd2 WHERE id = rid;
END$$

-- Status 0 when deleted, else 1.
CREATE PROCEDURE AreaKd2_Delete_Li(rid int)
BEGIN
    DELETE FROM AreaKd2 WHERE id = rid;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

-- The level-2 areas of the area named rownerArea; an empty name lists all.
CREATE PROCEDURE AreaKd2_GetList_Li(rownerArea varchar(253))
BEGIN
    SELECT a2.*, a1.name AS ownerArea FROM AreaKd2 a2 LEFT JOIN AreaKd1 a1 ON a1.id = a2.areaKd1_id
    WHERE IFNULL(rownerArea, '') = '' OR a1.name = rownerArea ORDER BY a2.id;
END$$

-- The level-2 areas of a car park (the caller names the parameter @ParkID).
CREATE PROCEDURE AreaKd2_GetListByParkId_XN(ParkID varchar(30))
BEGIN
    SELECT * FROM AreaKd2 WHERE AreaKd2.ParkID = ParkID ORDER BY id;
END$$

CREATE PROCEDURE AreaKd2_GetModel_Li(rid int)
BEGIN
    SELECT * FROM AreaKd2 WHERE id = rid;
END$$

-- The devices (lanes) of an area.
CREATE PROCEDURE AreaKd2_GetCarPortList_Li(rareaKd1_id int)
BEGIN
    SELECT devAdr, devName, areaKd1_id FROM DevConnDevInfo WHERE areaKd1_id = rareaKd1_id ORDER BY devAdr;
END$$

-- The level-2 areas whose is_valid equals rflag.
CREATE PROCEDURE AreaKd2_GetList_Tao(rflag int)
BEGIN
    SELECT * FROM AreaKd2 WHERE is_valid = rflag ORDER BY id;
END$$
DELIMITER ;
