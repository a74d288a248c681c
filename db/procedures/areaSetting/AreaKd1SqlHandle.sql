DELIMITER $$
-- 1 when an area of that name exists, else 0.
CREATE PROCEDURE AreaKd1_Exists_Li(rname varchar(253))
BEGIN
    SELECT IF(EXISTS(SELECT 1 FROM AreaKd1 WHERE name = rname), 1, 0);
END$$

-- Status 0 and the new id in rid.
CREATE PROCEDURE AreaKd1_ADD_Li(OUT rid int, rname varchar(10), rnml_rateId varchar(10), rfeteDay_rateId varchar(10),
    rrestDay_rateId varchar(10), rMaxTempCarNum int, rStartTm datetime, rEndTm datetime)
BEGIN
    INSERT INTO AreaKd1 (name, nml_rateId, feteDay_rateId, restDay_rateId, MaxTempCarNum, StartTm, EndTm)
    VALUES (rname, rnml_rateId, rfeteDay_rateId, rrestDay_rateId, rMaxTempCarNum, rStartTm, rEndTm);
    SET rid = LAST_INSERT_ID();
    SELECT 0;
END$$

-- A cloud area and its level-2 area in one go: status 0 and the new area's id in rid.
CREATE PROCEDURE AreaKd_ADD_Cloud_C_WJ(OUT rid int, rParkingAreaID varchar(30), rname varchar(30), rnml_rateId varchar(30),
    rfeteDay_rateId varchar(10), rrestDay_rateId varchar(10), rMaxTempCarNum int, rStartTm datetime, rEndTm datetime,
    rname2 varchar(10), rmaxCarNum int, risIn int, rfreeTm int, risvalid int, rleaveTm int, rStatus int, rWarnTime int,
    rIsFulll int, rIsShowLEDSpaces int, rTimeOutPayType int, rFreeCarRule varchar(30), rUsableSpace int,
    rmaxCarNumLED int, rminCarNumLED int, rParkID varchar(20))
BEGIN
    INSERT INTO AreaKd1 (ParkingAreaID, name, nml_rateId, feteDay_rateId, restDay_rateId, MaxTempCarNum, StartTm, EndTm,
        Status, WarnTime, IsFull, IsShowLEDSpaces, TimeOutPayType, FreeCarRule, UsableSpace, maxCarNumLED, minCarNumLED, ParkID)
    VALUES (rParkingAreaID, rname, rnml_rateId, rfeteDay_rateId, rrestDay_rateId, rMaxTempCarNum, rStartTm, rEndTm,
        rStatus, rWarnTime, rIsFulll, rIsShowLEDSpaces, rTimeOutPayType, rFreeCarRule, rUsableSpace, rmaxCarNumLED,
        rminCarNumLED, rParkID);
    SET rid = LAST_INSERT_ID();
    INSERT INTO AreaKd2 (areaKd1_id, name, maxCarNum, isIn, freeTm, is_valid, leaveTm, ParkID)
    VALUES (rid, rname2, rmaxCarNum, risIn, rfreeTm, risvalid, rleaveTm, rParkID);
    SELECT 0;
END$$

-- The area's gate template.
CREATE PROCEDURE AreaBySlipFormat_WBM(rAreaID int, rSlipName varchar(253))
BEGIN
    UPDATE AreaKd1 SET SlipName = rSlipName WHERE id = rAreaID;
END$$

-- Status 0 and the new row's id in rid.
CREATE PROCEDURE T_PAK_ParkingAreaByParkingSpace_ADD_Cloud_WBM(OUT rid int, rAreaID int, rtotalNum int, roilNum int,
    roilUseNum int, rextend varchar(50), rextend1 varchar(50), rtotalUseNum int, rstatus int)
BEGIN
    INSERT INTO T_PAK_ParkingAreaByParkingSpace (ParkingAreaID, totalNum, oilNum, oilUseNum, extend, extend1, totalUseNum, status)
    VALUES (rAreaID, rtotalNum, roilNum, roilUseNum, rextend, rextend1, rtotalUseNum, rstatus);
    SET rid = LAST_INSERT_ID();
    SELECT 0;
END$$

CREATE PROCEDURE GetAreaByParkingSpace_WBM(rParkingAreaID varchar(30))
BEGIN
    SELECT id, ParkingAreaID, totalNum, oilNum, oilUseNum, extend, extend1, totalUseNum, status
    FROM T_PAK_ParkingAreaByParkingSpace WHERE ParkingAreaID = rParkingAreaID ORDER BY id;
END$$

-- 1 when the row exists (and is updated), else 0.
CREATE PROCEDURE UpdateAreaByParkingSpace_WBM(rid int, rParkingAreaID varchar(10), rtotalNum int, roilNum int, roilUseNum int,
    rextend varchar(50), rextend1 varchar(50), rtotalUseNum int, rstatus int)
BEGIN
    UPDATE T_PAK_ParkingAreaByParkingSpace SET ParkingAreaID = rParkingAreaID, totalNum = rtotalNum, oilNum = roilNum,
        oilUseNum = roilUseNum, extend = rextend, extend1 = rextend1, totalUseNum = rtotalUseNum, status = rstatus
    WHERE id = rid;
    SELECT COUNT(*) FROM T_PAK_ParkingAreaByParkingSpace WHERE id = rid;
END$$

-- 1 when the area exists (and is updated), else 0.
CREATE PROCEDURE AreaKd1_Update_Li(rid int, rname varchar(10), rnml_rateId varchar(10), rfeteDay_rateId varchar(10),
    rrestDay_rateId varchar(10), rcurCarNum int, rMaxTempCarNum int, rStartTm datetime, rEndTm datetime)
BEGIN
    UPDATE AreaKd1 SET name = rname, nml_rateId = rnml_rateId, feteDay_rateId = rfeteDay_rateId,
        restDay_rateId = rrestDay_rateId, curCarNum = rcurCarNum, MaxTempCarNum = rMaxTempCarNum, StartTm = rStartTm,
        EndTm = rEndTm
    WHERE id = rid;
    SELECT COUNT(*) FROM AreaKd1 WHERE id = rid;
END$$

-- Status 0 when deleted; 1 when the area still has devices or does not exist.
CREATE PROCEDURE AreaKd1_Delete_Li(rid int)
BEGIN
    IF EXISTS(SELECT 1 FROM DevConnDevInfo WHERE areaKd1_id = rid) THEN
        SELECT 1;
    ELSE
        DELETE FROM AreaKd1 WHERE id = rid;
        SELECT IF(ROW_COUNT() > 0, 0, 1);
    END IF;
END$$

-- The areas of a car park; an empty park id lists all.
CREATE PROCEDURE AreaKd1_GetList_Li(rparkId varchar(20))
BEGIN
    SELECT * FROM AreaKd1 WHERE IFNULL(rparkId, '') = '' OR ParkID = rparkId ORDER BY id;
END$$

CREATE PROCEDURE AreaKd1_GetModel_YS(rid int)
BEGIN
    SELECT * FROM AreaKd1 WHERE id = rid;
END$$

-- Every device with its area.
CREATE PROCEDURE AreaKd1_GetCarPortList_Li()
BEGIN
    SELECT d.devAdr, d.devName, d.areaKd1_id, a.name AS area1Name
    FROM DevConnDevInfo d LEFT JOIN AreaKd1 a ON a.id = d.areaKd1_id ORDER BY d.devAdr;
END$$

-- One more temporary car in the area of the device: status 0, or 1 when the device has no area.
CREATE PROCEDURE AreaCurNum_Update_Tao(rDevAdr varchar(10))
BEGIN
    UPDATE AreaKd1 SET CurTempCarNum = CurTempCarNum + 1
    WHERE id = (SELECT areaKd1_id FROM DevConnDevInfo WHERE devAdr = rDevAdr LIMIT 1);
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

-- Every level-2 area with its capacity and current car count.
CREATE PROCEDURE AreaKd2_GetList_TY()
BEGIN
    SELECT id, areaKd1_id, name, maxCarNum, curCarNum FROM AreaKd2 ORDER BY id;
END$$

-- The devices of an area.
CREATE PROCEDURE AreaKd1_GetDevList_TY(rid int)
BEGIN
    SELECT devAdr, devName, areaKd1_id FROM DevConnDevInfo WHERE areaKd1_id = rid ORDER BY devAdr;
END$$

-- The cars now in a level-2 area.
CREATE PROCEDURE AreaKd1_GetCurTempCarNum_InArea_Tao(rareaKd2ID varchar(30))
BEGIN
    SELECT curCarNum FROM AreaKd2 WHERE id = rareaKd2ID;
END$$

-- The areas that a monthly card kind is linked to.
CREATE PROCEDURE AreaKd1_GetParkArea_Tao(rmonKdID varchar(30))
BEGIN
    SELECT a.* FROM moncdkdtoarea m JOIN AreaKd1 a ON a.ParkingAreaID = m.AreaId WHERE m.MonKdID = rmonKdID ORDER BY a.id;
END$$
DELIMITER ;
