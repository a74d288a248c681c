DELIMITER $$
CREATE PROCEDURE TmpCdKdInfo_Exists_Li(rname varchar(10))
BEGIN
    SELECT COUNT(*) > 0 FROM TmpCdKdInfo WHERE name = rname;
END$$

CREATE PROCEDURE TmpCdKdInfo_ADD_Tao(OUT rid int, rname varchar(10), rrateId int, rdeposit float)
BEGIN
    INSERT INTO TmpCdKdInfo (name, rateId, deposit) VALUES (rname, rrateId, rdeposit);
    SET rid = LAST_INSERT_ID();
END$$

-- A card kind sent by the cloud, with its weekday limits (MonCdLimitTmInfo of the new kind). 0 = added.
CREATE PROCEDURE TmpCdKdInfo_ADD_Cloud_C_WJ(rname varchar(50), rcloud_rateId varchar(20), rdeposit float, rStatus int, rMonKdID varchar(20),
    rsettle_tag smallint, rSunday varchar(50), rMonday varchar(50), rTuesday varchar(50), rWednesday varchar(50), rThursday varchar(50),
    rFriday varchar(50), rSaturday varchar(50), rLimDay varchar(50), rparkId varchar(45))
BEGIN
    INSERT INTO TmpCdKdInfo (name, cloud_rateId, deposit, Status, MonKdID, settle_tag)
    VALUES (rname, rcloud_rateId, rdeposit, rStatus, rMonKdID, rsettle_tag);
    INSERT INTO MonCdLimitTmInfo (kd_id, Sunday, Monday, Tuesday, Wednesday, Thursday, Friday, Saturday, LimDay, ParkID)
    VALUES (LAST_INSERT_ID(), rSunday, rMonday, rTuesday, rWednesday, rThursday, rFriday, rSaturday, rLimDay, rparkId);
    SELECT 0;
END$$

CREATE PROCEDURE TmpCdKdInfo_Update_Tao(rid int, rname varchar(10), rrateId int, rdeposit float)
BEGIN
    UPDATE TmpCdKdInfo SET name = rname, rateId = rrateId, deposit = rdeposit WHERE id = rid;
    SELECT ROW_COUNT();
END$$

-- 0 = deleted, 1 = no such kind.
CREATE PROCEDURE TmpCdKdInfo_Delete_Li(rid int)
BEGIN
    DELETE FROM TmpCdKdInfo WHERE id = rid;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

-- An empty name lists every kind.
CREATE PROCEDURE TmpCdKdInfo_GetList_Tao(rname varchar(255))
BEGIN
    SELECT id, name, rateId, deposit, settle_tag FROM TmpCdKdInfo WHERE IFNULL(rname, '') = '' OR name = rname ORDER BY id;
END$$

CREATE PROCEDURE TmpCdKdInfo_GetList_TY()
BEGIN
    CALL TmpCdKdInfo_GetList_Tao('');
END$$

CREATE PROCEDURE TmpCdKdInfo_GetList_Li_EN(rname varchar(255))
BEGIN
    CALL TmpCdKdInfo_GetList_Tao(rname);
END$$

CREATE PROCEDURE TmpCdKdInfo_GetList_Li_CH(rname varchar(255))
BEGIN
    CALL TmpCdKdInfo_GetList_Tao(rname);
END$$

CREATE PROCEDURE TmpCdKdInfo_GetModel_Li(rid int)
BEGIN
    SELECT id, name, rateId, deposit, settle_tag FROM TmpCdKdInfo WHERE id = rid;
END$$

-- rcdType is the kind's settle tag.
CREATE PROCEDURE TmpCdKdInfo_GetList_BycdType_Tao(rname varchar(255), rcdType smallint)
BEGIN
    SELECT id, name, rateId, deposit, settle_tag FROM TmpCdKdInfo
    WHERE (IFNULL(rname, '') = '' OR name = rname) AND settle_tag = rcdType ORDER BY id;
END$$
DELIMITER ;
