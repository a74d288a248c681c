DELIMITER $$
CREATE PROCEDURE TmpCdBscInfo_Exists_Li(rcdId varchar(50), rcdCode varchar(50))
BEGIN
    SELECT COUNT(*) > 0 FROM TmpCdBscInfo WHERE cdId = rcdId OR cdCode = rcdCode;
END$$

CREATE PROCEDURE TmpCdBscInfo_ADD_C_WJ(rcdId varchar(50), rkd_id int, rcdCode varchar(50), risOpen int, rcdTag int, rst_tm varchar(20),
    rov_tm varchar(20), rparkId varchar(45))
BEGIN
    INSERT INTO TmpCdBscInfo (cdId, kd_id, cdCode, isOpen, cdTag, st_tm, ov_tm, ParkID)
    VALUES (rcdId, rkd_id, rcdCode, risOpen, rcdTag, rst_tm, rov_tm, rparkId);
    SELECT 0;
END$$

-- A card sent by the cloud. 0 = added.
CREATE PROCEDURE TmpCdBscInfo_ADD_Cloud_C_WJ(rcdId varchar(50), rcdCode varchar(50), risOpen int, rcdTag int, rst_tm varchar(20),
    rov_tm varchar(20), rMonKdID varchar(20), rStatus int, rparkId varchar(45))
BEGIN
    INSERT INTO TmpCdBscInfo (cdId, cdCode, isOpen, cdTag, st_tm, ov_tm, MonKdID, Status, ParkID)
    VALUES (rcdId, rcdCode, risOpen, rcdTag, rst_tm, rov_tm, rMonKdID, rStatus, rparkId);
    SELECT 0;
END$$

CREATE PROCEDURE TmpCdBscInfo_Update_Li(rcdId varchar(50), rkd_id int, rcdCode varchar(50), risOpen int, rst_tm varchar(20), rov_tm varchar(20))
BEGIN
    UPDATE TmpCdBscInfo SET kd_id = rkd_id, cdCode = rcdCode, isOpen = risOpen, st_tm = rst_tm, ov_tm = rov_tm WHERE cdId = rcdId;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

-- rcashierCode names who deleted the card; the table keeps no record of it. 0 = deleted, 1 = no such card.
CREATE PROCEDURE TmpCdBscInfo_Delete_Li(rcdId varchar(50), rcashierCode varchar(10))
BEGIN
    DELETE FROM TmpCdBscInfo WHERE cdId = rcdId;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

CREATE PROCEDURE TmpCdBscInfo_GetModel_Li(rcdId varchar(50))
BEGIN
    SELECT cdId, kd_id, cdCode, cdStatus, isOpen, cdTag, st_tm, ov_tm FROM TmpCdBscInfo WHERE cdId = rcdId;
END$$

CREATE PROCEDURE TmpCdBscInfo_GetList_Li()
BEGIN
    SELECT b.cdId, b.kd_id, k.name AS kd_name, b.cdCode, b.cdStatus, b.isOpen, b.cdTag, b.st_tm, b.ov_tm, b.ParkID
    FROM TmpCdBscInfo b LEFT JOIN TmpCdKdInfo k ON k.id = b.kd_id ORDER BY b.cdId;
END$$

CREATE PROCEDURE TmpCdBscInfo_GetList_Li_EN()
BEGIN
    CALL TmpCdBscInfo_GetList_Li();
END$$

CREATE PROCEDURE TmpCdBscInfo_GetList_Li_CH()
BEGIN
    CALL TmpCdBscInfo_GetList_Li();
END$$

-- Writes every temporary card to rpath on the database host, then gives the same rows back.
CREATE PROCEDURE TmpCdBscInfo_Export_ZL(rpath varchar(255))
BEGIN
    SET @tmpCdExport = CONCAT('SELECT cdId, kd_id, cdCode, cdStatus, isOpen, cdTag, st_tm, ov_tm FROM TmpCdBscInfo ORDER BY cdId INTO OUTFILE ',
        QUOTE(rpath));
    PREPARE stmt FROM @tmpCdExport;
    EXECUTE stmt;
    DEALLOCATE PREPARE stmt;
    SELECT cdId, kd_id, cdCode, cdStatus, isOpen, cdTag, st_tm, ov_tm FROM TmpCdBscInfo ORDER BY cdId;
END$$

-- Puts the card back to the status it had when it was added.
CREATE PROCEDURE TmpCdBscInfo_InitCd_Li(rcdId varchar(50))
BEGIN
    UPDATE TmpCdBscInfo SET cdStatus = DEFAULT(cdStatus) WHERE cdId = rcdId;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

CREATE PROCEDURE TmpCdBscInfo_UpdateCdStatus_TW(rcdId varchar(50), rstatus varchar(10))
BEGIN
    UPDATE TmpCdBscInfo SET cdStatus = rstatus WHERE cdId = rcdId;
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE TmpCdBscInfo_Delete_North_ZT()
BEGIN
    DELETE FROM TmpCdBscInfo;
END$$

-- Cards by kind, card id, open flag and card code; 0 / an empty value / -1 for isopen match all.
CREATE PROCEDURE TmpCdBscInfo_GetListByUser_Tao(rcdkd smallint, rcdid varchar(50), risopen smallint, rcdCode varchar(50))
BEGIN
    SELECT b.cdId, b.kd_id, k.name AS kd_name, b.cdCode, b.cdStatus, b.isOpen, b.cdTag, b.st_tm, b.ov_tm
    FROM TmpCdBscInfo b LEFT JOIN TmpCdKdInfo k ON k.id = b.kd_id
    WHERE (IFNULL(rcdkd, 0) = 0 OR b.kd_id = rcdkd)
      AND (IFNULL(rcdid, '') = '' OR b.cdId = rcdid)
      AND (IFNULL(risopen, -1) = -1 OR b.isOpen = risopen)
      AND (IFNULL(rcdCode, '') = '' OR b.cdCode = rcdCode)
    ORDER BY b.cdId;
END$$
DELIMITER ;
