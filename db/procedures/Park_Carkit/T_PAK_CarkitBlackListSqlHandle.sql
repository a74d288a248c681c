DELIMITER $$
-- Rows startIndex..endIndex (1-based, inclusive) of the matching entries, newest first; the second
-- result set holds the number of matching entries. Empty or NULL filters match everything.
CREATE PROCEDURE T_PAK_CarkitBlackList_GetList_ZJD(rBlackID varchar(50), rCarkitNo varchar(30), rParkinglotID varchar(50),
    rOpreateUser varchar(50), rCTime_S varchar(30), rCTime_E varchar(30), rStatus bigint, rSpecialClass varchar(50),
    rExtend1 varchar(100), rcheck_status bigint, rAddmsg1 bigint, rUcode varchar(50), rstartIndex bigint, rendIndex bigint)
BEGIN
    DECLARE skip bigint DEFAULT GREATEST(rstartIndex - 1, 0);
    DECLARE take bigint DEFAULT GREATEST(rendIndex - rstartIndex + 1, 0);
    SELECT SQL_CALC_FOUND_ROWS * FROM T_PAK_CarkitBlackList
    WHERE (IFNULL(rBlackID, '') = '' OR BlackID = rBlackID)
      AND (IFNULL(rCarkitNo, '') = '' OR CarkitNo LIKE CONCAT('%', rCarkitNo, '%'))
      AND (IFNULL(rParkinglotID, '') = '' OR ParkinglotID = rParkinglotID)
      AND (IFNULL(rOpreateUser, '') = '' OR OpreateUser = rOpreateUser)
      AND (IFNULL(rCTime_S, '') = '' OR CTime >= rCTime_S)
      AND (IFNULL(rCTime_E, '') = '' OR CTime <= rCTime_E)
      AND (rStatus IS NULL OR Status = rStatus)
      AND (IFNULL(rSpecialClass, '') = '' OR SpecialClass = rSpecialClass)
      AND (IFNULL(rExtend1, '') = '' OR Extend1 = rExtend1)
      AND (rcheck_status IS NULL OR check_status = rcheck_status)
      AND (rAddmsg1 IS NULL OR Addmsg1 = rAddmsg1)
    ORDER BY CTime DESC, BlackID LIMIT skip, take;
    SELECT FOUND_ROWS();
END$$

CREATE PROCEDURE T_PAK_CarkitBlackList_ADD_ZJD(OUT rBlackID varchar(50), rCarkitNo varchar(30), rParkinglotID varchar(50),
    rParkingAreaID varchar(50), rOpreateUser varchar(50), rRemark varchar(200), rExtend1 varchar(100), rExtend2 varchar(100),
    rExtend3 varchar(100), rbegin_Time varchar(30), rend_Time varchar(30), rSpecialClass varchar(50), rrecord_id varchar(50),
    ridentity_photo_face varchar(255), ridentity_photo_back varchar(255), rdriving_photo_face varchar(255),
    rdriving_photo_back varchar(255), rdriver_photo_face varchar(255), rdriver_photo_back varchar(255),
    rdisable_photo_face varchar(255), rdisable_photo_back varchar(255), rcheck_status bigint)
BEGIN
    SET rBlackID = UUID();
    INSERT INTO T_PAK_CarkitBlackList (BlackID, CarkitNo, ParkinglotID, ParkingAreaID, OpreateUser, CTime, MTime, Remark,
        Extend1, Extend2, Extend3, begin_Time, end_Time, SpecialClass, record_id, identity_photo_face, identity_photo_back,
        driving_photo_face, driving_photo_back, driver_photo_face, driver_photo_back, disable_photo_face, disable_photo_back,
        check_status)
    VALUES (rBlackID, rCarkitNo, rParkinglotID, rParkingAreaID, rOpreateUser, NOW(), NOW(), rRemark, rExtend1, rExtend2,
        rExtend3, rbegin_Time, rend_Time, rSpecialClass, rrecord_id, ridentity_photo_face, ridentity_photo_back,
        rdriving_photo_face, rdriving_photo_back, rdriver_photo_face, rdriver_photo_back, rdisable_photo_face,
        rdisable_photo_back, IFNULL(rcheck_status, 0));
    SELECT 0;
END$$

CREATE PROCEDURE T_PAK_CarkitBlackList_Update_ZJD(rBlackID varchar(50), rCarkitNo varchar(30), rParkinglotID varchar(50),
    rParkingAreaID varchar(50), rOpreateUser varchar(50), rRemark varchar(200), rExtend2 varchar(100), rbegin_Time varchar(30),
    rend_Time varchar(30), ridentity_photo_face varchar(255), ridentity_photo_back varchar(255),
    rdriving_photo_face varchar(255), rdriving_photo_back varchar(255), rdriver_photo_face varchar(255),
    rdriver_photo_back varchar(255), rdisable_photo_face varchar(255), rdisable_photo_back varchar(255), rExtend1 varchar(100))
BEGIN
    UPDATE T_PAK_CarkitBlackList SET CarkitNo = rCarkitNo, ParkinglotID = rParkinglotID, ParkingAreaID = rParkingAreaID,
        OpreateUser = rOpreateUser, MTime = NOW(), Remark = rRemark, Extend2 = rExtend2, begin_Time = rbegin_Time,
        end_Time = rend_Time, identity_photo_face = ridentity_photo_face, identity_photo_back = ridentity_photo_back,
        driving_photo_face = rdriving_photo_face, driving_photo_back = rdriving_photo_back,
        driver_photo_face = rdriver_photo_face, driver_photo_back = rdriver_photo_back,
        disable_photo_face = rdisable_photo_face, disable_photo_back = rdisable_photo_back, Extend1 = rExtend1
    WHERE BlackID = rBlackID;
    SELECT IF(ROW_COUNT() > 0, 1, 0);
END$$

CREATE PROCEDURE T_PAK_CarkitBlackList_Del_ZJD(rBlackID varchar(50), rOpreateUser varchar(50))
BEGIN
    DELETE FROM T_PAK_CarkitBlackList WHERE BlackID = rBlackID;
    SELECT IF(ROW_COUNT() > 0, 1, 0);
END$$
DELIMITER ;
