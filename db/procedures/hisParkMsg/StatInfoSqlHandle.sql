DELIMITER $$
-- Statistics: day summaries, cashier shifts and their coupons, renewal takings and the day-end figures. uName filters
-- match the employee's code or name (Employments); an empty or NULL one matches all.

-- The day summaries (DayStatInfo) of the employee made in the window.
CREATE PROCEDURE DayStatInfo_GetList_Li(ruName varchar(10), rstartTm datetime, rendTm datetime)
BEGIN
    SELECT d.*, e.uName FROM DayStatInfo d LEFT JOIN Employments e ON e.uCode = d.empCode
    WHERE d.statTm BETWEEN rstartTm AND rendTm AND (IFNULL(ruName, '') = '' OR d.empCode = ruName OR e.uName = ruName)
    ORDER BY d.statTm DESC;
END$$

CREATE PROCEDURE DayStatInfo_GetList_ZT(ruName varchar(10), rstartTm datetime, rendTm datetime)
BEGIN
    CALL DayStatInfo_GetList_Li(ruName, rstartTm, rendTm);
END$$

-- The shifts (ChgeUserInfo) of the employee handed over in the window.
CREATE PROCEDURE ChgeUserInfo_GetList_Li(ruName varchar(10), rstartTm datetime, rendTm datetime)
BEGIN
    SELECT c.*, e.uName FROM ChgeUserInfo c LEFT JOIN Employments e ON e.uCode = c.userCode
    WHERE c.chgeTm BETWEEN rstartTm AND rendTm AND (IFNULL(ruName, '') = '' OR c.userCode = ruName OR e.uName = ruName)
    ORDER BY c.chgeTm DESC;
END$$

CREATE PROCEDURE ChgeUserInfo_GetList_Export_ZL(ruName varchar(10), rstartTm datetime, rendTm datetime)
BEGIN
    CALL ChgeUserInfo_GetList_Li(ruName, rstartTm, rendTm);
END$$

CREATE PROCEDURE ChgeUserInfo_GetList_ZT(ruName varchar(10), rstartTm datetime, rendTm datetime)
BEGIN
    CALL ChgeUserInfo_GetList_Li(ruName, rstartTm, rendTm);
END$$

-- A page (rPageIndex from 1) of the shifts of the employee code in the window; the second result set is the total.
CREATE PROCEDURE ChgeUserInfo_GetList_ZZW(rUserCode varchar(16), rstartTm datetime, rendTm datetime, rPageIndex int,
    rPageSize int)
BEGIN
    DECLARE skip int DEFAULT GREATEST(IFNULL(rPageIndex, 1) - 1, 0) * rPageSize;
    SELECT SQL_CALC_FOUND_ROWS c.*, e.uName FROM ChgeUserInfo c LEFT JOIN Employments e ON e.uCode = c.userCode
    WHERE c.chgeTm BETWEEN rstartTm AND rendTm AND (IFNULL(rUserCode, '') = '' OR c.userCode = rUserCode)
    ORDER BY c.chgeTm DESC LIMIT skip, rPageSize;
    SELECT FOUND_ROWS() AS RecordCount;
END$$

-- The temporary-card shifts (ChgeTmpUserInfo) of the employee handed over in the window.
CREATE PROCEDURE ChgeTmpUserInfo_GetList_Tao(ruName varchar(10), rstartTm datetime, rendTm datetime)
BEGIN
    SELECT c.*, e.uName FROM ChgeTmpUserInfo c LEFT JOIN Employments e ON e.uCode = c.userCode
    WHERE c.chgeTm BETWEEN rstartTm AND rendTm AND (IFNULL(ruName, '') = '' OR c.userCode = ruName OR e.uName = ruName)
    ORDER BY c.chgeTm DESC;
END$$

-- The coupons taken in the window by kind (name): the number of records, of coupons and their money. A coupon belongs
-- to the employee who let out the temporary car of its serial number.
CREATE PROCEDURE ChgeUserInfo_GetList_Coupon_Tao(ruName varchar(10), rstartTm datetime, rendTm datetime)
BEGIN
    SELECT c.name, COUNT(*) AS dealNum, IFNULL(SUM(c.CouponNum), 0) AS CouponNum, IFNULL(SUM(c.TotalMoney), 0) AS TotalMoney
    FROM CouponBargainInfoTemp c LEFT JOIN TmpCdInOutInfoTemp t ON t.serialNum = c.serialNum
        LEFT JOIN Employments e ON e.uCode = t.outUserCode
    WHERE c.DealTime BETWEEN rstartTm AND rendTm AND (IFNULL(ruName, '') = '' OR t.outUserCode = ruName OR e.uName = ruName)
    GROUP BY c.name ORDER BY c.name;
END$$

-- The coupons of shift rid: those of its employee between its log-in and its hand-over.
CREATE PROCEDURE ChgeUserInfo_GetCoupon_Tao(rid int)
BEGIN
    DECLARE vuser varchar(50);
    DECLARE vbgn, vend datetime;
    SELECT userCode, loginTm, chgeTm INTO vuser, vbgn, vend FROM ChgeUserInfo WHERE id = rid;
    CALL ChgeUserInfo_GetList_Coupon_Tao(vuser, vbgn, vend);
END$$

-- The monthly-renewal ticket takings (AddMonToTckDealInfo) of the cashier in the window.
CREATE PROCEDURE AddMonToTckDealInfo_GetList_Li(ruserCode varchar(10), rtmBgn datetime, rtmEnd datetime)
BEGIN
    SELECT * FROM AddMonToTckDealInfo
    WHERE dealTm BETWEEN rtmBgn AND rtmEnd AND (IFNULL(ruserCode, '') = '' OR addMonUserCode = ruserCode)
    ORDER BY dealTm DESC;
END$$

-- The ticket figures of day end rDayEndID (a DayStatInfo record), from the day end before it: gate openings, tickets
-- in, out, still in, free and paid, and the tickets out with their takings by the time they stayed (to half an hour,
-- one hour, two ... twelve hours, more). Takings are whole amounts. No row when there is no such day end.
CREATE PROCEDURE CityTmpDealGetInfoByID_North_TYQ(rDayEndID int)
BEGIN
    DECLARE vbgn, vend datetime;
    SELECT statTm INTO vend FROM DayStatInfo WHERE id = rDayEndID;
    SELECT IFNULL(MAX(statTm), '1000-01-01') INTO vbgn FROM DayStatInfo WHERE statTm < vend;
    SELECT vbgn AS DealBgnTm, vend AS DealEndTm,
        (SELECT IFNULL(SUM(opengate), 0) FROM ChgeUserInfo WHERE chgeTm > vbgn AND chgeTm <= vend) AS opengate,
        IFNULL(SUM(o.inTm > vbgn AND o.inTm <= vend), 0) AS tckInNum, IFNULL(SUM(o.isOut), 0) AS tckOutNum,
        IFNULL(SUM(o.inTm > vbgn AND o.inTm <= vend AND (o.outTm IS NULL OR o.outTm > vend)), 0) AS tckNoOutNum,
        IFNULL(SUM(o.isOut AND o.realPay = 0), 0) AS tckFreeNum, IFNULL(SUM(o.isOut AND o.realPay > 0), 0) AS tckPayNum,
        SUM(o.isOut AND o.mins <= 30) AS HalfTckNum,
        ROUND(SUM(IF(o.isOut AND o.mins <= 30, o.realPay, 0))) AS HalfTckPay,
        SUM(o.isOut AND o.mins > 30 AND o.mins <= 60) AS OneTckNum,
        ROUND(SUM(IF(o.isOut AND o.mins > 30 AND o.mins <= 60, o.realPay, 0))) AS OneTckPay,
        SUM(o.isOut AND o.mins > 60 AND o.mins <= 120) AS TwoTckNum,
        ROUND(SUM(IF(o.isOut AND o.mins > 60 AND o.mins <= 120, o.realPay, 0))) AS TwoTckPay,
        SUM(o.isOut AND o.mins > 120 AND o.mins <= 180) AS ThreeTckNum,
        ROUND(SUM(IF(o.isOut AND o.mins > 120 AND o.mins <= 180, o.realPay, 0))) AS ThreeTckPay,
        SUM(o.isOut AND o.mins > 180 AND o.mins <= 240) AS FourTckNum,
        ROUND(SUM(IF(o.isOut AND o.mins > 180 AND o.mins <= 240, o.realPay, 0))) AS FourTckPay,
        SUM(o.isOut AND o.mins > 240 AND o.mins <= 300) AS FiveTckNum,
        ROUND(SUM(IF(o.isOut AND o.mins > 240 AND o.mins <= 300, o.realPay, 0))) AS FiveTckPay,
        SUM(o.isOut AND o.mins > 300 AND o.mins <= 360) AS SixTckNum,
        ROUND(SUM(IF(o.isOut AND o.mins > 300 AND o.mins <= 360, o.realPay, 0))) AS SixTckPay,
        SUM(o.isOut AND o.mins > 360 AND o.mins <= 420) AS SevenTckNum,
        ROUND(SUM(IF(o.isOut AND o.mins > 360 AND o.mins <= 420, o.realPay, 0))) AS SevenTckPay,
        SUM(o.isOut AND o.mins > 420 AND o.mins <= 480) AS EghitTckNum,
        ROUND(SUM(IF(o.isOut AND o.mins > 420 AND o.mins <= 480, o.realPay, 0))) AS EghitTckPay,
        SUM(o.isOut AND o.mins > 480 AND o.mins <= 540) AS NineTckNum,
        ROUND(SUM(IF(o.isOut AND o.mins > 480 AND o.mins <= 540, o.realPay, 0))) AS NineTckPay,
        SUM(o.isOut AND o.mins > 540 AND o.mins <= 600) AS TenTckNum,
        ROUND(SUM(IF(o.isOut AND o.mins > 540 AND o.mins <= 600, o.realPay, 0))) AS TenTckPay,
        SUM(o.isOut AND o.mins > 600 AND o.mins <= 660) AS ElTckNum,
        ROUND(SUM(IF(o.isOut AND o.mins > 600 AND o.mins <= 660, o.realPay, 0))) AS ElTckPay,
        SUM(o.isOut AND o.mins > 660 AND o.mins <= 720) AS TwTckNum,
        ROUND(SUM(IF(o.isOut AND o.mins > 660 AND o.mins <= 720, o.realPay, 0))) AS TwTckPay,
        SUM(o.isOut AND o.mins > 720) AS MoreDayTckNum, ROUND(SUM(IF(o.isOut AND o.mins > 720, o.realPay, 0))) AS MoreDayTckPay
    FROM (SELECT inTm, outTm, IFNULL(realPay, 0) AS realPay, IFNULL(outTm > vbgn AND outTm <= vend, 0) AS isOut,
              TIMESTAMPDIFF(MINUTE, inTm, outTm) AS mins FROM TckBargainInfoTemp
          UNION ALL
          SELECT inTm, outTm, IFNULL(realPay, 0), IFNULL(outTm > vbgn AND outTm <= vend, 0), TIMESTAMPDIFF(MINUTE, inTm, outTm)
          FROM TckBargainInfoHis) o
    HAVING vend IS NOT NULL;
END$$

-- The coupons taken in the day that ends at rDayEndTime (from the day end before it), by kind.
CREATE PROCEDURE DayEndGetCouponInfoByTime_Tao(rDayEndTime datetime)
BEGIN
    SELECT name, COUNT(*) AS dealNum, IFNULL(SUM(CouponNum), 0) AS CouponNum, IFNULL(SUM(TotalMoney), 0) AS TotalMoney
    FROM CouponBargainInfoTemp
    WHERE DealTime <= rDayEndTime
      AND DealTime > (SELECT IFNULL(MAX(statTm), '1000-01-01') FROM DayStatInfo WHERE statTm < rDayEndTime)
    GROUP BY name ORDER BY name;
END$$

-- The temporary cars marked abnormal that entered by the shift time.
CREATE PROCEDURE DayEndGetErrorInfoByTime_Tao(rShiftTime datetime)
BEGIN
    SELECT * FROM TmpCdInOutInfoTemp WHERE abnormal <> 0 AND inTm <= rShiftTime ORDER BY inTm;
END$$
DELIMITER ;
