DELIMITER $$
-- 1 when the card has a record, else 0.
CREATE PROCEDURE AllCdInfo_Exists_MZP(rcdId varchar(50))
BEGIN
    SELECT COUNT(*) FROM AllCdInfo WHERE cdId = rcdId;
END$$

-- The card's record; an empty park matches every park.
CREATE PROCEDURE AllCdInfo_GetModel_C_WJ(rcdId varchar(50), rparkId varchar(45))
BEGIN
    SELECT * FROM AllCdInfo WHERE cdId = rcdId AND (IFNULL(rparkId, '') = '' OR ParkID = rparkId);
END$$

-- The record whose card id or plate is the given plate, in the given park.
CREATE PROCEDURE AllCdInfo_GetRealPlateModel_Tao(rcdId varchar(50), rParkID varchar(50))
BEGIN
    SELECT * FROM AllCdInfo WHERE (cdId = rcdId OR PlateNum = rcdId) AND (IFNULL(rParkID, '') = '' OR ParkID = rParkID)
    ORDER BY cdId = rcdId DESC LIMIT 1;
END$$

-- Status 0 when the card's record was updated, 1 when there is none.
CREATE PROCEDURE AllCdInfo_Update_C_WJ(rcdId varchar(50), rcdKdTag int, rdevTag int, risOpen int, risDown varchar(50),
    rcdTag int, rkd_id int, rst_tm datetime, rov_tm datetime, rCheckInTm datetime, rCheckOutTm datetime, rCheckDays int,
    rAddMsg varchar(50), risCheck int, rExpectTm datetime, rRoomNo varchar(50), rRemark varchar(50), rparkId varchar(45))
BEGIN
    UPDATE AllCdInfo SET cdKdTag = rcdKdTag, devTag = rdevTag, isOpen = risOpen, isDown = risDown, cdTag = rcdTag,
        kd_id = rkd_id, st_tm = rst_tm, ov_tm = rov_tm, CheckInTm = rCheckInTm, CheckOutTm = rCheckOutTm,
        CheckDays = rCheckDays, AddMsg = rAddMsg, isCheck = risCheck, ExpectTm = rExpectTm, RoomNo = rRoomNo,
        Remark = rRemark, ParkID = rparkId
    WHERE cdId = rcdId;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

-- Sets the card's tag and area; status 0 when the card has a record.
CREATE PROCEDURE AllCdInfo_upDate_MZP(rcdId varchar(50), rTag varchar(5), rParkingAreaID varchar(200))
BEGIN
    UPDATE AllCdInfo SET cdTag = rTag, ParkingAreaID = rParkingAreaID WHERE cdId = rcdId;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

-- Sets the card's kind.
CREATE PROCEDURE AllCdInfo_UpDate_ZT(rcdId varchar(50), rKd int)
BEGIN
    UPDATE AllCdInfo SET kd_id = rKd WHERE cdId = rcdId;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

CREATE PROCEDURE AllCdInfo_GetList_Mzp()
BEGIN
    SELECT * FROM AllCdInfo ORDER BY cdId;
END$$

-- Cards whose id, holder name and plate contain the given texts; empty texts match every card.
CREATE PROCEDURE AllCdInfo_GetOneList_Mzp(rCardCdId varchar(50), rCardName varchar(50), rCarNum varchar(20))
BEGIN
    SELECT * FROM AllCdInfo
    WHERE (IFNULL(rCardCdId, '') = '' OR cdId LIKE CONCAT('%', rCardCdId, '%'))
      AND (IFNULL(rCardName, '') = '' OR CardName LIKE CONCAT('%', rCardName, '%'))
      AND (IFNULL(rCarNum, '') = '' OR PlateNum LIKE CONCAT('%', rCarNum, '%'))
    ORDER BY cdId;
END$$

-- Checks out every checked-in card whose expected leaving time has passed; status 0.
CREATE PROCEDURE AllCdInfo_UpdateExit_Auto_Tao()
BEGIN
    UPDATE AllCdInfo SET isCheck = 0, CheckOutTm = NOW() WHERE isCheck = 1 AND ExpectTm < NOW();
    SELECT 0;
END$$

-- Check-out of a card; status 0 when the card has a record.
CREATE PROCEDURE AllCdInfo_UpdateExit_Tao(rcdId varchar(50), rcdKdTag int, rdevTag int, risOpen int, risDown varchar(50),
    rcdTag int, rCheckInTm datetime, rCheckOutTm datetime, rCheckDays int, rAddMsg varchar(50), risCheck int,
    rExpectTm datetime, rRoomNo varchar(50), rRemark varchar(50))
BEGIN
    UPDATE AllCdInfo SET cdKdTag = rcdKdTag, devTag = rdevTag, isOpen = risOpen, isDown = risDown, cdTag = rcdTag,
        CheckInTm = rCheckInTm, CheckOutTm = rCheckOutTm, CheckDays = rCheckDays, AddMsg = rAddMsg, isCheck = risCheck,
        ExpectTm = rExpectTm, RoomNo = rRoomNo, Remark = rRemark
    WHERE cdId = rcdId;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

-- Extension of a stay: updates the card only while it still has the old room; status 0 when it did.
CREATE PROCEDURE AllCdInfo_Extension_Tao(rcdId varchar(50), rcdKdTag int, rdevTag int, risOpen int, risDown varchar(50),
    rcdTag int, rkd_id int, rst_tm datetime, rov_tm datetime, rCheckInTm datetime, rCheckOutTm datetime, rCheckDays int,
    rAddMsg varchar(50), risCheck int, rExpectTm datetime, rRoomNo varchar(50), rRemark varchar(50), roldRoomNo varchar(50))
BEGIN
    UPDATE AllCdInfo SET cdKdTag = rcdKdTag, devTag = rdevTag, isOpen = risOpen, isDown = risDown, cdTag = rcdTag,
        kd_id = rkd_id, st_tm = rst_tm, ov_tm = rov_tm, CheckInTm = rCheckInTm, CheckOutTm = rCheckOutTm,
        CheckDays = rCheckDays, AddMsg = rAddMsg, isCheck = risCheck, ExpectTm = rExpectTm, RoomNo = rRoomNo,
        Remark = rRemark
    WHERE cdId = rcdId AND RoomNo <=> roldRoomNo;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

CREATE PROCEDURE AllCdInfo_UpdateTmpExit_Tao(rcdId varchar(50), risCheck int)
BEGIN
    UPDATE AllCdInfo SET isCheck = risCheck WHERE cdId = rcdId;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

-- Puts the plate on the park's ETC list, or sets its status and time there; status 0.
CREATE PROCEDURE AllCdInfo_GetOpreateETCList_ByParkID_Tao(rcdId varchar(50), rstatus int, rcTm datetime, rParkID varchar(50))
BEGIN
    INSERT INTO T_PAK_ETC (CarkitNo, ParkinglotID, Status, CTime) VALUES (rcdId, rParkID, rstatus, rcTm)
    ON DUPLICATE KEY UPDATE Status = rstatus, CTime = rcTm;
    SELECT 0;
END$$

-- The plate's row on the park's ETC list, if any.
CREATE PROCEDURE T_PAK_ETC_ExistsByParkID_Tao(rcdId varchar(50), rParkID varchar(50))
BEGIN
    SELECT * FROM T_PAK_ETC WHERE CarkitNo = rcdId AND ParkinglotID = rParkID;
END$$

-- The blacklist entries that bar the plate from the area of the device.
CREATE PROCEDURE AllCdInfo_CheckBlackListLimitArea_Tao(rdevAdr varchar(50), rcdId varchar(50))
BEGIN
    SELECT b.* FROM T_PAK_CarkitBlackList b JOIN DevConnDevInfo d ON d.ParkingAreaID = b.ParkingAreaID
    WHERE d.devAdr = rdevAdr AND b.CarkitNo = rcdId AND b.Status = 0;
END$$

-- Adds a blacklist entry as another server sent it: every value comes as text, empty for none; status 0.
CREATE PROCEDURE T_PAK_CarkitBlackList_Add_Tao(rBlackID varchar(50), rCarkitNo varchar(30), rParkinglotID varchar(50),
    rParkingAreaID varchar(50), rOpreateUser varchar(50), rCTime varchar(30), rMTime varchar(30), rStatus varchar(11),
    rSpecialClass varchar(50), rRemark varchar(200), rExtend1 varchar(100), rExtend2 varchar(100), rExtend3 varchar(100),
    rbegin_Time varchar(30), rend_Time varchar(30), rrecord_id varchar(50), ridentity_photo_face varchar(255),
    ridentity_photo_back varchar(255), rdriving_photo_face varchar(255), rdriving_photo_back varchar(255),
    rdriver_photo_face varchar(255), rdriver_photo_back varchar(255), rdisable_photo_face varchar(255),
    rdisable_photo_back varchar(255), rcheck_status varchar(11), rAddmsg1 varchar(11))
BEGIN
    REPLACE INTO T_PAK_CarkitBlackList (BlackID, CarkitNo, ParkinglotID, ParkingAreaID, OpreateUser, CTime, MTime, Status,
        SpecialClass, Remark, Extend1, Extend2, Extend3, begin_Time, end_Time, record_id, identity_photo_face,
        identity_photo_back, driving_photo_face, driving_photo_back, driver_photo_face, driver_photo_back,
        disable_photo_face, disable_photo_back, check_status, Addmsg1)
    VALUES (IF(rBlackID = '', CAST(UUID() AS char(36)), rBlackID), rCarkitNo, rParkinglotID, rParkingAreaID, rOpreateUser,
        IFNULL(NULLIF(rCTime, ''), NOW()), IFNULL(NULLIF(rMTime, ''), NOW()), IFNULL(NULLIF(rStatus, ''), 0), rSpecialClass,
        rRemark, rExtend1, rExtend2, rExtend3, rbegin_Time, rend_Time, rrecord_id, ridentity_photo_face,
        ridentity_photo_back, rdriving_photo_face, rdriving_photo_back, rdriver_photo_face, rdriver_photo_back,
        rdisable_photo_face, rdisable_photo_back, IFNULL(NULLIF(rcheck_status, ''), 0), IFNULL(NULLIF(rAddmsg1, ''), 0));
    SELECT 0;
END$$

-- The plate's entry of the given special class in the park, when it covers the device's area (or every
-- area); Extend1 holds the reason.
CREATE PROCEDURE AllCdInfo_GetBlacklist_ByParkID_Tao(rdevAdr varchar(50), rcdId varchar(50), rspecialClass varchar(50),
    rParkID varchar(50))
BEGIN
    SELECT * FROM T_PAK_CarkitBlackList
    WHERE CarkitNo = rcdId AND SpecialClass = rspecialClass AND ParkinglotID = rParkID AND Status = 0
      AND (IFNULL(ParkingAreaID, '') = '' OR ParkingAreaID IN (SELECT ParkingAreaID FROM DevConnDevInfo WHERE devAdr = rdevAdr))
    ORDER BY CTime DESC LIMIT 1;
END$$

-- A special vehicle's card: its card record, then its row on the park's special vehicle list (no shared
-- column names, since the caller merges the two rows).
CREATE PROCEDURE AllCdInfo_GetObject_SpecialCard_ByParkID_Tao(rcdId varchar(50), rParkID varchar(50))
BEGIN
    SELECT cdId, cdKdTag, kd_id, PlateNum, ParkID FROM AllCdInfo
    WHERE (cdId = rcdId OR PlateNum = rcdId) AND ParkID = rParkID LIMIT 1;
    SELECT plate_number, plate_type, remark, del_flag FROM Catc_t_road_within_special_vehicle
    WHERE plate_number = rcdId AND ParkID = rParkID AND del_flag = 0 LIMIT 1;
END$$

-- The delete flag of the plate's newest row on the park's special vehicle list.
CREATE PROCEDURE Catc_t_road_within_special_vehicle_GetByParkID_Tao(rcdId varchar(50), rParkID varchar(50))
BEGIN
    SELECT del_flag FROM Catc_t_road_within_special_vehicle WHERE plate_number = rcdId AND ParkID = rParkID
    ORDER BY up_time DESC LIMIT 1;
END$$
DELIMITER ;
