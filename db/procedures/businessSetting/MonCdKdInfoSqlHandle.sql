DELIMITER $$
CREATE PROCEDURE MonCdKdInfo_Exists_Li(rname varchar(50))
BEGIN
    SELECT IF(COUNT(*) > 0, 1, 0) FROM MonCdKdInfo WHERE name = rname;
END$$

-- A card kind (package) from the cloud, keyed by MonKdID: added or replaced, with its time limits. Status 0.
CREATE PROCEDURE MonCdKdInfo_ADD_Cloud_C_WJ(rname varchar(50), rpsbkSta int, rfeteDaySta int, rrestDaySta int,
    rshouldPay decimal(18,2), rmonths int, rIntervalTm int, rStatus int, rMonKdID varchar(50), rPaytmType int,
    rrateId varchar(50), rSunday varchar(50), rMonday varchar(50), rTuesday varchar(50), rWednesday varchar(50),
    rThursday varchar(50), rFriday varchar(50), rSaturday varchar(50), rLimDay varchar(50), rclearTag int, rst_tm datetime,
    rov_tm datetime, rSpaces int, ralarmMon decimal(18,2), rleftMon decimal(18,2), rallAddMon decimal(18,2),
    rIsFreeHolidays varchar(2), rparkId varchar(45), rLEDShow varchar(200), rLEDVoice varchar(200))
BEGIN
    DECLARE kid int;
    SET kid = (SELECT id FROM MonCdKdInfo WHERE MonKdID = rMonKdID ORDER BY id LIMIT 1);
    IF kid IS NULL THEN
        INSERT INTO MonCdKdInfo (MonKdID) VALUES (rMonKdID);
        SET kid = LAST_INSERT_ID();
    END IF;
    UPDATE MonCdKdInfo SET name = rname, psbkSta = IFNULL(rpsbkSta, 0), feteDaySta = IFNULL(rfeteDaySta, 0),
        restDaySta = IFNULL(rrestDaySta, 0), shouldPay = IFNULL(rshouldPay, 0), months = IFNULL(rmonths, 0),
        IntervalTm = IFNULL(rIntervalTm, 0), Status = IFNULL(rStatus, 0), PaytmType = IFNULL(rPaytmType, 0), rateId = rrateId,
        ClearTag = IFNULL(rclearTag, 0), st_tm = rst_tm, ov_tm = rov_tm, Spaces = IFNULL(rSpaces, 1),
        alarmMon = IFNULL(ralarmMon, 0), leftMon = IFNULL(rleftMon, 0), allAddMon = IFNULL(rallAddMon, 0), ParkID = rparkId,
        LEDShow = rLEDShow, LEDVoice = rLEDVoice
    WHERE id = kid;
    DELETE FROM MonCdLimitTmInfo WHERE kd_id = kid;
    INSERT INTO MonCdLimitTmInfo (kd_id, Sunday, Monday, Tuesday, Wednesday, Thursday, Friday, Saturday, LimDay,
        IsFreeHolidays, ParkID)
    VALUES (kid, rSunday, rMonday, rTuesday, rWednesday, rThursday, rFriday, rSaturday, rLimDay, rIsFreeHolidays, rparkId);
    SELECT 0;
END$$

-- The new kind's id in rid.
CREATE PROCEDURE MonCdKdInfo_ADD_Li(OUT rid int, rname varchar(50), rpsbkSta int, rfeteDaySta int, rrestDaySta int,
    rshouldPay decimal(18,2), rmonths int, rIntervalTm int, rareaInfo varchar(500))
BEGIN
    INSERT INTO MonCdKdInfo (name, psbkSta, feteDaySta, restDaySta, shouldPay, months, IntervalTm, areaInfo)
    VALUES (rname, IFNULL(rpsbkSta, 0), IFNULL(rfeteDaySta, 0), IFNULL(rrestDaySta, 0), IFNULL(rshouldPay, 0),
        IFNULL(rmonths, 0), IFNULL(rIntervalTm, 0), rareaInfo);
    SET rid = LAST_INSERT_ID();
END$$

-- The number of kinds changed (1 when the kind exists).
CREATE PROCEDURE MonCdKdInfo_Update_Li(rid int, rname varchar(50), rpsbkSta int, rfeteDaySta int, rrestDaySta int,
    rshouldPay decimal(18,2), rmonths int, rIntervalTm int, rareaInfo varchar(500))
BEGIN
    UPDATE MonCdKdInfo SET name = rname, psbkSta = IFNULL(rpsbkSta, 0), feteDaySta = IFNULL(rfeteDaySta, 0),
        restDaySta = IFNULL(rrestDaySta, 0), shouldPay = IFNULL(rshouldPay, 0), months = IFNULL(rmonths, 0),
        IntervalTm = IFNULL(rIntervalTm, 0), areaInfo = rareaInfo
    WHERE id = rid;
    SELECT ROW_COUNT();
END$$

-- Status 0 when the kind was deleted, 1 when there is none.
CREATE PROCEDURE MonCdKdInfo_Delete_Li(rid int)
BEGIN
    DELETE FROM MonCdKdInfo WHERE id = rid;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

-- The kind; rcolor (a plate colour) selects nothing in this schema.
CREATE PROCEDURE MonCdKdInfo_GetModel_Li(rid int, rcolor int)
BEGIN
    SELECT * FROM MonCdKdInfo WHERE id = rid;
END$$

CREATE PROCEDURE MonCdKdInfo_GetList_Li()
BEGIN
    SELECT * FROM MonCdKdInfo ORDER BY id;
END$$

-- The kinds with the holiday and rest day flags spelt out.
CREATE PROCEDURE MonCdKdInfo_GetList_Li_EN()
BEGIN
    SELECT id, name, psbkSta, IF(feteDaySta = 1, 'Yes', 'No') AS feteDaySta, IF(restDaySta = 1, 'Yes', 'No') AS restDaySta,
        shouldPay, months, IntervalTm, PaytmType, rateId, MonKdID, ParkID
    FROM MonCdKdInfo ORDER BY id;
END$$

CREATE PROCEDURE MonCdKdInfo_GetList_Li_CH()
BEGIN
    SELECT id, name, psbkSta, IF(feteDaySta = 1, '是', '否') AS feteDaySta, IF(restDaySta = 1, '是', '否') AS restDaySta,
        shouldPay, months, IntervalTm, PaytmType, rateId, MonKdID, ParkID
    FROM MonCdKdInfo ORDER BY id;
END$$

-- The kinds of the cards of this owner (in part) and card code, when given, with the flags spelt out.
CREATE PROCEDURE MonOffCdKdInfo_GetList_TY_EN(ruserName varchar(50), rcardNum varchar(50))
BEGIN
    SELECT k.id, k.name, k.psbkSta, IF(k.feteDaySta = 1, 'Yes', 'No') AS feteDaySta,
        IF(k.restDaySta = 1, 'Yes', 'No') AS restDaySta, k.shouldPay, k.months, k.IntervalTm, k.PaytmType, k.rateId,
        b.cdId, b.name AS userName, b.cdCode AS cardNum
    FROM MonCdBscInfo b JOIN MonCdKdInfo k ON k.id = b.kd_id
    WHERE (IFNULL(ruserName, '') = '' OR b.name LIKE CONCAT('%', ruserName, '%'))
      AND (IFNULL(rcardNum, '') = '' OR b.cdCode = rcardNum)
    ORDER BY b.id;
END$$

CREATE PROCEDURE MonOffCdKdInfo_GetList_TY_CH(ruserName varchar(50), rcardNum varchar(50))
BEGIN
    SELECT k.id, k.name, k.psbkSta, IF(k.feteDaySta = 1, '是', '否') AS feteDaySta,
        IF(k.restDaySta = 1, '是', '否') AS restDaySta, k.shouldPay, k.months, k.IntervalTm, k.PaytmType, k.rateId,
        b.cdId, b.name AS userName, b.cdCode AS cardNum
    FROM MonCdBscInfo b JOIN MonCdKdInfo k ON k.id = b.kd_id
    WHERE (IFNULL(ruserName, '') = '' OR b.name LIKE CONCAT('%', ruserName, '%'))
      AND (IFNULL(rcardNum, '') = '' OR b.cdCode = rcardNum)
    ORDER BY b.id;
END$$

-- A package from the Qf platform, keyed by its Id (MonKdID): added or replaced. Face value, cars, parking lot and term
-- are kept; 1.
CREATE PROCEDURE Add_Qf_MonCardType_Tao(rid varchar(45), rname varchar(45), raccountType varchar(45),
    raccountDesc varchar(45), rparkingLotSeq varchar(45), rusedCars varchar(45), risRefCalculation varchar(45),
    rapplyDate varchar(45), rapplyTime varchar(45), rstartDate varchar(45), rendDate varchar(45), rstartTime varchar(45),
    rendTime varchar(45), rfaceValue varchar(45))
BEGIN
    IF NOT EXISTS (SELECT 1 FROM MonCdKdInfo WHERE MonKdID = rid) THEN
        INSERT INTO MonCdKdInfo (MonKdID) VALUES (rid);
    END IF;
    UPDATE MonCdKdInfo SET name = rname, shouldPay = IFNULL(NULLIF(rfaceValue, ''), 0),
        Spaces = IFNULL(NULLIF(rusedCars, ''), 1), ParkID = rparkingLotSeq,
        st_tm = NULLIF(TRIM(CONCAT(IFNULL(rstartDate, ''), ' ', IFNULL(rstartTime, ''))), ''),
        ov_tm = NULLIF(TRIM(CONCAT(IFNULL(rendDate, ''), ' ', IFNULL(rendTime, ''))), '')
    WHERE MonKdID = rid;
    SELECT 1;
END$$

-- Package to area links; the number of links added or removed.
CREATE PROCEDURE MonCdKdToArea_ADD_Cloud_Tao(rMonKdID varchar(50), rAreaId varchar(50))
BEGIN
    INSERT INTO MonCdKdToArea (MonKdID, AreaId) VALUES (rMonKdID, rAreaId);
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE MonCdKdToArea_Delete_Cloud_Tao(rMonKdID varchar(50))
BEGIN
    DELETE FROM MonCdKdToArea WHERE MonKdID = rMonKdID;
    SELECT ROW_COUNT();
END$$

-- An area rule (per-area strategy) from the cloud, keyed by RuleId: added or replaced, with its time limits.
CREATE PROCEDURE MoncdKdAreaRule_Add_Cloud_Tao(rRuleName varchar(50), rRuleId varchar(50), rAreaId varchar(50),
    rLimitTimeId varchar(50), rParkId varchar(50), rRateID varchar(50), rHolidayRateID varchar(50),
    rWeekEndRateID varchar(50), rParkType int, rSettle_tag int, rStatus int, rSunday varchar(50), rMonday varchar(50),
    rTuesday varchar(50), rWednesday varchar(50), rThursday varchar(50), rFriday varchar(50), rSaturday varchar(50),
    rLimDay varchar(50))
BEGIN
    REPLACE INTO MonCdKdAreaRule (RuleId, RuleName, AreaId, LimitTimeId, ParkId, RateID, HolidayRateID, WeekEndRateID,
        ParkType, Settle_tag, Status)
    VALUES (rRuleId, rRuleName, rAreaId, rLimitTimeId, rParkId, rRateID, rHolidayRateID, rWeekEndRateID,
        IFNULL(rParkType, 0), IFNULL(rSettle_tag, 0), IFNULL(rStatus, 0));
    DELETE FROM MonCdLimitTmInfo WHERE RuleId = rRuleId;
    INSERT INTO MonCdLimitTmInfo (RuleId, Sunday, Monday, Tuesday, Wednesday, Thursday, Friday, Saturday, LimDay, ParkID)
    VALUES (rRuleId, rSunday, rMonday, rTuesday, rWednesday, rThursday, rFriday, rSaturday, rLimDay, rParkId);
END$$

CREATE PROCEDURE MoncdKdToAreaRule_Add_Cloud_C_WJ(rRuleId varchar(50), rpackageId varchar(50), rparkId varchar(45))
BEGIN
    INSERT INTO MonCdKdToAreaRule (RuleId, packageId, ParkID) VALUES (rRuleId, rpackageId, rparkId);
END$$

CREATE PROCEDURE MoncdKdToAreaRule_Delete_Cloud_Tao(rpackageId varchar(50))
BEGIN
    DELETE FROM MonCdKdToAreaRule WHERE packageId = rpackageId;
END$$

-- The rule of this area that the package is linked to, with the names of its car park and rates.
CREATE PROCEDURE MonCdKdAreaRule_GetModel_Tao(rareaId varchar(50), rmonKdId varchar(50))
BEGIN
    SELECT r.*, (SELECT name FROM Park WHERE PMSID = r.ParkId LIMIT 1) AS ParkName,
        (SELECT rateName FROM RateInfoAll WHERE RateID = r.RateID LIMIT 1) AS RateName,
        (SELECT rateName FROM RateInfoAll WHERE RateID = r.HolidayRateID LIMIT 1) AS HolidayRateName,
        (SELECT rateName FROM RateInfoAll WHERE RateID = r.WeekEndRateID LIMIT 1) AS WeekEndRateName
    FROM MonCdKdAreaRule r JOIN MonCdKdToAreaRule t ON t.RuleId = r.RuleId
    WHERE r.AreaId = rareaId AND t.packageId = rmonKdId
    LIMIT 1;
END$$

CREATE PROCEDURE MonCdLimitTmInfo_AreaRule_GetModel_Tao(rruleId varchar(50))
BEGIN
    SELECT * FROM MonCdLimitTmInfo WHERE RuleId = rruleId ORDER BY id;
END$$

-- Page rpage (1-based) of rpageSize kinds whose name contains rjson (all when empty); the second result set holds
-- the number of matching kinds.
CREATE PROCEDURE MonCdKdInfo_GetListByPage_Tao(rjson varchar(50), rpageSize int, rpage int)
BEGIN
    DECLARE skip int DEFAULT GREATEST(rpage - 1, 0) * rpageSize;
    SELECT SQL_CALC_FOUND_ROWS * FROM MonCdKdInfo
    WHERE IFNULL(rjson, '') = '' OR name LIKE CONCAT('%', rjson, '%')
    ORDER BY id LIMIT skip, rpageSize;
    SELECT FOUND_ROWS();
END$$

-- As above, for car parks (a comma list, all when empty).
CREATE PROCEDURE MonCdKdInfo_GetListByPage_ParkID_ZZW(rjson varchar(50), rpageSize int, rpage int, rParkID varchar(500))
BEGIN
    DECLARE skip int DEFAULT GREATEST(rpage - 1, 0) * rpageSize;
    SELECT SQL_CALC_FOUND_ROWS * FROM MonCdKdInfo
    WHERE (IFNULL(rjson, '') = '' OR name LIKE CONCAT('%', rjson, '%'))
      AND (IFNULL(rParkID, '') = '' OR FIND_IN_SET(ParkID, rParkID) > 0)
    ORDER BY id LIMIT skip, rpageSize;
    SELECT FOUND_ROWS();
END$$

-- rpackageId carries a MonKdID (DeleteMonByMonKd): the monthly cards of that package go.
CREATE PROCEDURE MonCdbscInfo_DeleteByMonKdID_Tao(rpackageId varchar(50))
BEGIN
    DELETE FROM MonCdBscInfo WHERE MonKdID = rpackageId;
END$$

-- Status 0 when the entry was added, 1 when its BlackID is taken. Empty times are now; an empty BlackID is new.
CREATE PROCEDURE T_PAK_CarkitBlackList_Add_WBM(rBlackID varchar(50), rCarkitNo varchar(30), rParkinglotID varchar(50),
    rParkingAreaID varchar(50), rOpreateUser varchar(50), rCTime varchar(30), rMTime varchar(30), rRemark varchar(200),
    rStatus varchar(30), rExtend1 varchar(100), rExtend2 varchar(100), rExtend3 varchar(100), rbegin_Time varchar(30),
    rend_Time varchar(30), rSpecialClass varchar(50), rrecord_id varchar(50))
BEGIN
    IF EXISTS (SELECT 1 FROM T_PAK_CarkitBlackList WHERE BlackID = rBlackID) THEN
        SELECT 1;
    ELSE
        INSERT INTO T_PAK_CarkitBlackList (BlackID, CarkitNo, ParkinglotID, ParkingAreaID, OpreateUser, CTime, MTime, Remark,
            Status, Extend1, Extend2, Extend3, begin_Time, end_Time, SpecialClass, record_id)
        VALUES (IFNULL(NULLIF(rBlackID, ''), CAST(UUID() AS char(36))), rCarkitNo, rParkinglotID, rParkingAreaID, rOpreateUser,
            IFNULL(NULLIF(rCTime, ''), NOW()), IFNULL(NULLIF(rMTime, ''), NOW()), rRemark, IFNULL(NULLIF(rStatus, ''), 0),
            rExtend1, rExtend2, rExtend3, rbegin_Time, rend_Time, rSpecialClass, rrecord_id);
        SELECT 0;
    END IF;
END$$
DELIMITER ;
