DELIMITER $$
-- Financial statistics (ReportsSqlHandle). Times come as 'yyyy-MM-dd HH:mm:ss' text. A filter that is empty or NULL
-- matches everything; the "%name%" patterns the class builds are used with LIKE as they come.
-- The _En_ procedures give the same rows as their Chinese twins; the class passes the English label where there is one.

-- Monthly-card cars in the park (not out yet) that came in at the entry named rinDevName; rmsg labels their kind.
CREATE PROCEDURE ParkInnerCars_ZT(rinDevName varchar(50), rmsg varchar(50))
BEGIN
    SELECT m.cdId, m.inCarNo, m.inTm, m.inDevAdr, d.devName AS inDevName, IF(IFNULL(rmsg, '') = '', '月卡用户', rmsg) AS cdKind
    FROM MonCdInOutInfoTemp m LEFT JOIN DevConnDevInfo d ON d.devAdr = m.inDevAdr
    WHERE m.dealTag = 0 AND (IFNULL(rinDevName, '') = '' OR d.devName = rinDevName)
    ORDER BY m.inTm DESC;
END$$

CREATE PROCEDURE ParkInnerCars_En_ZT(rinDevName varchar(50), rmsg varchar(50))
BEGIN
    CALL ParkInnerCars_ZT(rinDevName, rmsg);
END$$

-- Takings by pay desk and cashier, for the pay desks whose name (or address, without a name) is LIKE rpcName:
-- rtoday 1 takes what was paid today, 0 what was paid and not handed over yet (this shift); rwithMon 1 adds the
-- monthly cards' payments to the temporary cars'. Called by the *DayIncomeDetail* procedures below.
CREATE PROCEDURE DayIncomeDetail_Get_ZT(rpcName varchar(50), rtoday int, rwithMon int)
BEGIN
    SELECT payPcAdr, IFNULL((SELECT pcName FROM PcInfo WHERE pcAdr = x.payPcAdr LIMIT 1), payPcAdr) AS pcName,
        cashierCode, COUNT(*) AS dealNum, SUM(shouldPay) AS shouldPay, SUM(realPay) AS realPay
    FROM (SELECT payPcAdr, cashierCode, shouldPay, realPay, payTm, statTag FROM TmpCdInOutInfoTemp
          UNION ALL SELECT payPcAdr, cashierCode, shouldPay, realPay, payTm, statTag FROM MonCdInOutInfoTemp WHERE rwithMon = 1) x
    WHERE payTm IS NOT NULL AND IF(rtoday = 1, payTm >= CURDATE(), statTag = 0)
    GROUP BY payPcAdr, cashierCode HAVING pcName LIKE rpcName
    ORDER BY payPcAdr, cashierCode;
END$$

CREATE PROCEDURE HisDayIncomeDetail_ZT(rpcName varchar(50), rmsg varchar(50))
BEGIN
    CALL DayIncomeDetail_Get_ZT(rpcName, 1, 0);
END$$

CREATE PROCEDURE HisDayIncomeDetail_En_ZT(rpcName varchar(50), rmsg varchar(50))
BEGIN
    CALL DayIncomeDetail_Get_ZT(rpcName, 1, 0);
END$$

CREATE PROCEDURE HisDayIncomeDetail_HFH_ZT(rpcName varchar(50), rmsg varchar(50))
BEGIN
    CALL DayIncomeDetail_Get_ZT(rpcName, 1, 1);
END$$

CREATE PROCEDURE TmpDayIncomeDetail_ZT(rpcName varchar(50), rmsg varchar(50))
BEGIN
    CALL DayIncomeDetail_Get_ZT(rpcName, 0, 0);
END$$

CREATE PROCEDURE TmpDayIncomeDetail_En_ZT(rpcName varchar(50), rmsg varchar(50))
BEGIN
    CALL DayIncomeDetail_Get_ZT(rpcName, 0, 0);
END$$

CREATE PROCEDURE TmpDayIncomeDetail_HFH_ZT(rpcName varchar(50), rmsg varchar(50))
BEGIN
    CALL DayIncomeDetail_Get_ZT(rpcName, 0, 1);
END$$

-- The temporary cars' stays moved to the history, newest exit first.
CREATE PROCEDURE HisInOutInfo_ZT()
BEGIN
    SELECT id, cd_id, inCarNo, inTm, inDevAdr, outTm, outDevAdr, leaveTm, shouldPay, realPay, cashierCode, payTm, payPcAdr
    FROM TmpCdInOutInfoHis ORDER BY outTm DESC, id DESC;
END$$

CREATE PROCEDURE HisInOutInfo_En_ZT()
BEGIN
    CALL HisInOutInfo_ZT();
END$$

-- The temporary cars' records of now (in the park, dealTag 0, or out), newest entry first.
CREATE PROCEDURE TmpInOutInfo_ZT()
BEGIN
    SELECT id, cd_id, serialNum, inCarNo, inTm, inDevAdr, outTm, outDevAdr, leaveTm, shouldPay, realPay, cashierCode, payTm,
        payPcAdr, dealTag
    FROM TmpCdInOutInfoTemp ORDER BY inTm DESC, id DESC;
END$$

CREATE PROCEDURE TmpInOutInfo_En_ZT()
BEGIN
    CALL TmpInOutInfo_ZT();
END$$

-- The temporary cars' abnormal charges, with the cashier's name (his code without one) LIKE rUName.
CREATE PROCEDURE HisChargeError_ZT(rUName varchar(50))
BEGIN
    SELECT t.id, t.cd_id, t.inCarNo, t.inTm, t.outTm, t.shouldPay, t.realPay, t.payTm, t.payPcAdr, t.cashierCode, e.uName,
        t.remarks
    FROM TmpCdInOutInfoTemp t LEFT JOIN Employments e ON e.uCode = t.cashierCode
    WHERE t.abnormal <> 0 AND IFNULL(e.uName, IFNULL(t.cashierCode, '')) LIKE rUName
    ORDER BY t.payTm DESC, t.id DESC;
END$$

CREATE PROCEDURE HisChargeError_En_ZT(rUName varchar(50))
BEGIN
    CALL HisChargeError_ZT(rUName);
END$$

CREATE PROCEDURE HisChargeError_HFH_ZT()
BEGIN
    CALL HisChargeError_ZT('%');
END$$

-- The forced barrier openings, newest first, with the operator's and the device's names.
CREATE PROCEDURE ForceOpenBanisterInfo_ZT()
BEGIN
    SELECT f.id, f.doTm, f.userCode, e.uName, f.devAdr, d.devName, f.devPic, f.openReason
    FROM ForceOpenBanister f LEFT JOIN Employments e ON e.uCode = f.userCode LEFT JOIN DevConnDevInfo d ON d.devAdr = f.devAdr
    ORDER BY f.doTm DESC, f.id DESC;
END$$

-- Monthly cards whose code, operator (name, or code without one) and plate are LIKE the patterns, of kind rkd_id,
-- valid within rtm_st..rtm_ov and last handled (renewed; else from their start) within rtm_doTm_st..rtm_doTm_ov.
CREATE PROCEDURE GetMonCdBscInfo_ZT(rcdCode varchar(50), ruName varchar(50), rcarNo varchar(50), rkd_id varchar(20),
    rtm_st varchar(30), rtm_ov varchar(30), rtm_doTm_st varchar(30), rtm_doTm_ov varchar(30))
BEGIN
    SELECT b.cdId, b.cdCode, b.name, b.carNum, b.kd_id, k.name AS kdName, b.st_tm, b.ov_tm, b.lastDoTm, b.allAddMon,
        b.addMonUserCode, e.uName
    FROM MonCdBscInfo b LEFT JOIN MonCdKdInfo k ON k.id = b.kd_id LEFT JOIN Employments e ON e.uCode = b.addMonUserCode
    WHERE IFNULL(b.cdCode, '') LIKE rcdCode AND IFNULL(e.uName, IFNULL(b.addMonUserCode, '')) LIKE ruName
      AND IFNULL(b.carNum, '') LIKE rcarNo AND (IFNULL(rkd_id, '') = '' OR b.kd_id = rkd_id)
      AND b.st_tm >= rtm_st AND b.ov_tm <= rtm_ov AND IFNULL(b.lastDoTm, b.st_tm) BETWEEN rtm_doTm_st AND rtm_doTm_ov
    ORDER BY b.cdCode;
END$$

-- Monthly-card renewals done within rtm_st..rtm_ov, by card code, cashier (name, or code) and plate LIKE the patterns
-- and card kind rkd_id.
CREATE PROCEDURE GetAddMonCdBscInfo_ZT(rcdCode varchar(50), ruName varchar(50), rcarNo varchar(50), rkd_id varchar(20),
    rtm_st varchar(30), rtm_ov varchar(30))
BEGIN
    SELECT a.id, a.cdId, b.cdCode, b.name, b.carNum, b.kd_id, a.doTm, a.shouldPay, a.realPay, a.PresentPay, a.cashierCode,
        e.uName, a.payPcAdr, a.dealStyle
    FROM MonCdAddMonInfoTemp a JOIN MonCdBscInfo b ON b.cdId = a.cdId LEFT JOIN Employments e ON e.uCode = a.cashierCode
    WHERE a.doTm BETWEEN rtm_st AND rtm_ov AND IFNULL(b.cdCode, '') LIKE rcdCode
      AND IFNULL(e.uName, IFNULL(a.cashierCode, '')) LIKE ruName AND IFNULL(b.carNum, '') LIKE rcarNo
      AND (IFNULL(rkd_id, '') = '' OR b.kd_id = rkd_id)
    ORDER BY a.doTm, a.id;
END$$

-- The same for the count cards' top-ups.
CREATE PROCEDURE GetNumCdBscInfo_ZT(rcdCode varchar(50), ruName varchar(50), rcarNo varchar(50), rkd_id varchar(20),
    rtm_st varchar(30), rtm_ov varchar(30))
BEGIN
    SELECT a.id, a.cdId, b.cdCode, b.name, b.carNum, b.kd_id, a.doTm, a.shouldPay, a.realPay, a.PresentPay, a.cashierCode,
        e.uName, a.payPcAdr, a.dealStyle
    FROM NumCdAddMonInfoTemp a JOIN NumCdBscInfo b ON b.cdId = a.cdId LEFT JOIN Employments e ON e.uCode = a.cashierCode
    WHERE a.doTm BETWEEN rtm_st AND rtm_ov AND IFNULL(b.cdCode, '') LIKE rcdCode
      AND IFNULL(e.uName, IFNULL(a.cashierCode, '')) LIKE ruName AND IFNULL(b.carNum, '') LIKE rcarNo
      AND (IFNULL(rkd_id, '') = '' OR b.kd_id = rkd_id)
    ORDER BY a.doTm, a.id;
END$$

-- Monthly-card top-ups done within the window, of the card rcdId and the cashier rcashierName (name or code).
CREATE PROCEDURE MonCdAddMonInfoTemp_GetList_Report_Tao(rcdId varchar(50), rcashierName varchar(50), rdoTMBgTm varchar(30),
    rdoTmEndTm varchar(30))
BEGIN
    SELECT a.id, a.cdId, a.doTm, a.shouldPay, a.realPay, a.PresentPay, a.cashierCode, e.uName, a.payPcAdr, a.dealStyle
    FROM MonCdAddMonInfoTemp a LEFT JOIN Employments e ON e.uCode = a.cashierCode
    WHERE a.doTm BETWEEN rdoTMBgTm AND rdoTmEndTm AND (IFNULL(rcdId, '') = '' OR a.cdId = rcdId)
      AND (IFNULL(rcashierName, '') = '' OR rcashierName IN (e.uName, a.cashierCode))
    ORDER BY a.doTm, a.id;
END$$

-- Entries and exits within the window: temporary cars, monthly cars and tickets.
CREATE PROCEDURE GetParkNum_Tao(rbgTm varchar(30), rendTm varchar(30))
BEGIN
    SELECT (SELECT COUNT(*) FROM TmpCdInOutInfoTemp WHERE inTm BETWEEN rbgTm AND rendTm) AS tmpCdInNum,
        (SELECT COUNT(*) FROM TmpCdInOutInfoTemp WHERE outTm BETWEEN rbgTm AND rendTm) AS tmpCdOutNum,
        (SELECT COUNT(*) FROM MonCdInOutInfoTemp WHERE inTm BETWEEN rbgTm AND rendTm) AS monCdInNum,
        (SELECT COUNT(*) FROM MonCdInOutInfoTemp WHERE outTm BETWEEN rbgTm AND rendTm) AS monCdOutNum,
        (SELECT COUNT(*) FROM TckBargainInfoTemp WHERE inTm BETWEEN rbgTm AND rendTm) AS tckInNum,
        (SELECT COUNT(*) FROM TckBargainInfoTemp WHERE outTm BETWEEN rbgTm AND rendTm) AS tckOutNum;
END$$

-- What was taken within the window: temporary cars, monthly cars, tickets and monthly-card top-ups, and in all.
CREATE PROCEDURE GetParkingIncome_Tao(rstartTm varchar(30), rendTime varchar(30))
BEGIN
    SELECT tmpCdRealMon, monCdRealMon, tckRealMon, addMonRealMon, tmpCdRealMon + monCdRealMon + tckRealMon + addMonRealMon AS allRealMon
    FROM (SELECT (SELECT IFNULL(SUM(realPay), 0) FROM TmpCdInOutInfoTemp WHERE payTm BETWEEN rstartTm AND rendTime) AS tmpCdRealMon,
        (SELECT IFNULL(SUM(realPay), 0) FROM MonCdInOutInfoTemp WHERE payTm BETWEEN rstartTm AND rendTime) AS monCdRealMon,
        (SELECT IFNULL(SUM(realPay), 0) FROM TckBargainInfoTemp WHERE payTm BETWEEN rstartTm AND rendTime) AS tckRealMon,
        (SELECT IFNULL(SUM(realPay), 0) FROM MonCdAddMonInfoTemp WHERE doTm BETWEEN rstartTm AND rendTime) AS addMonRealMon) x;
END$$

-- Takings within the window by day: the payments of temporary cars, monthly cars and tickets.
CREATE PROCEDURE SummaryReport_Tao(rstartTm varchar(30), rendTime varchar(30))
BEGIN
    SELECT DATE(payTm) AS dealDate, COUNT(*) AS dealNum, SUM(shouldPay) AS shouldPay, SUM(realPay) AS realPay
    FROM (SELECT payTm, shouldPay, realPay FROM TmpCdInOutInfoTemp UNION ALL SELECT payTm, shouldPay, realPay FROM MonCdInOutInfoTemp
          UNION ALL SELECT payTm, shouldPay, realPay FROM TckBargainInfoTemp) x
    WHERE payTm BETWEEN rstartTm AND rendTime
    GROUP BY DATE(payTm) ORDER BY dealDate;
END$$

-- The car parks of the province and city (by name), each with its temporary cars' payments.
CREATE PROCEDURE TmpCdIncomeStatistics_LY(rprovince varchar(50), rcity varchar(50))
BEGIN
    SELECT p.ParkinglotID, p.ParkinglotName, p.ProvinceName, p.CityName, COUNT(t.id) AS dealNum,
        IFNULL(SUM(t.shouldPay), 0) AS shouldPay, IFNULL(SUM(t.realPay), 0) AS realPay
    FROM T_PAK_Parkinglot p LEFT JOIN TmpCdInOutInfoTemp t ON t.ParkID = p.ParkinglotID AND t.payTm IS NOT NULL
    WHERE (IFNULL(rprovince, '') = '' OR p.ProvinceName = rprovince) AND (IFNULL(rcity, '') = '' OR p.CityName = rcity)
    GROUP BY p.ID, p.ParkinglotID, p.ParkinglotName, p.ProvinceName, p.CityName
    ORDER BY p.ParkinglotID;
END$$

-- The coupons used within the window, with their issuer. Each filter matches part of its column: ruCode the
-- operator (AddMsg1), rcoup the coupon's name, rcardnum the ticket or card (tckCode), rcarno the plate (AddMsg2).
CREATE PROCEDURE CouponInfoTemp_View_WBQ(ruCode varchar(10), rStTm varchar(30), rEdTm varchar(30), rcoup varchar(50),
    rcardnum varchar(70), rcarno varchar(70))
BEGIN
    SELECT c.serialNum, c.tckCode, c.name, (SELECT SendCompany FROM CouponBscInfo WHERE name = c.name LIMIT 1) AS SendCompany,
        c.CouponNum, c.Price, c.TotalMoney, c.DealTime, c.AddMsg1, c.AddMsg2
    FROM CouponBargainInfoTemp c
    WHERE c.DealTime BETWEEN rStTm AND rEdTm AND IFNULL(c.AddMsg1, '') LIKE CONCAT('%', IFNULL(ruCode, ''), '%')
      AND IFNULL(c.name, '') LIKE CONCAT('%', IFNULL(rcoup, ''), '%') AND IFNULL(c.tckCode, '') LIKE CONCAT('%', IFNULL(rcardnum, ''), '%')
      AND IFNULL(c.AddMsg2, '') LIKE CONCAT('%', IFNULL(rcarno, ''), '%')
    ORDER BY c.DealTime;
END$$

CREATE PROCEDURE CouponInfoHis_View_WBQ(ruCode varchar(10), rStTm varchar(30), rEdTm varchar(30), rcoup varchar(50),
    rcardnum varchar(70), rcarno varchar(70))
BEGIN
    SELECT c.serialNum, c.tckCode, c.name, (SELECT SendCompany FROM CouponBscInfo WHERE name = c.name LIMIT 1) AS SendCompany,
        c.CouponNum, c.Price, c.TotalMoney, c.DealTime, c.AddMsg1, c.AddMsg2
    FROM CouponBargainInfoHis c
    WHERE c.DealTime BETWEEN rStTm AND rEdTm AND IFNULL(c.AddMsg1, '') LIKE CONCAT('%', IFNULL(ruCode, ''), '%')
      AND IFNULL(c.name, '') LIKE CONCAT('%', IFNULL(rcoup, ''), '%') AND IFNULL(c.tckCode, '') LIKE CONCAT('%', IFNULL(rcardnum, ''), '%')
      AND IFNULL(c.AddMsg2, '') LIKE CONCAT('%', IFNULL(rcarno, ''), '%')
    ORDER BY c.DealTime;
END$$

-- The payments taken at the pay stations, not yet moved to the history, and those moved; newest first.
CREATE PROCEDURE AddMonToTmpDealTemp_GetTmpList_Tao()
BEGIN
    SELECT * FROM AddMonToTmpDealTemp ORDER BY id DESC;
END$$

CREATE PROCEDURE AddMonToTmpDealHis_GetHisList_Tao()
BEGIN
    SELECT * FROM AddMonToTmpDealHis ORDER BY id DESC;
END$$

-- VIP cards' stays of the deal status rtag (dealTag) whose pay device (the exit, by name or address), card and
-- operator (name, or code) contain the given text, newest first.
CREATE PROCEDURE VIPCdDealInfoTemp_GetList_Tao(rpcName varchar(50), rcdId varchar(50), ruserName varchar(50), rtag int)
BEGIN
    SELECT v.*, d.devName AS outDevName, e.uName FROM VIPCdDealInfoTemp v
        LEFT JOIN DevConnDevInfo d ON d.devAdr = v.outDevAdr LEFT JOIN Employments e ON e.uCode = v.outUserCode
    WHERE IFNULL(d.devName, IFNULL(v.outDevAdr, '')) LIKE CONCAT('%', IFNULL(rpcName, ''), '%')
      AND IFNULL(v.cdId, '') LIKE CONCAT('%', IFNULL(rcdId, ''), '%')
      AND IFNULL(e.uName, IFNULL(v.outUserCode, '')) LIKE CONCAT('%', IFNULL(ruserName, ''), '%') AND v.dealTag = rtag
    ORDER BY IFNULL(v.outTm, v.inTm) DESC, v.id DESC;
END$$

CREATE PROCEDURE VIPCdDealInfoHis_GetList_Tao(rpcName varchar(50), rcdId varchar(50), ruserName varchar(50), rtag int)
BEGIN
    SELECT v.*, d.devName AS outDevName, e.uName FROM VIPCdDealInfoHis v
        LEFT JOIN DevConnDevInfo d ON d.devAdr = v.outDevAdr LEFT JOIN Employments e ON e.uCode = v.outUserCode
    WHERE IFNULL(d.devName, IFNULL(v.outDevAdr, '')) LIKE CONCAT('%', IFNULL(rpcName, ''), '%')
      AND IFNULL(v.cdId, '') LIKE CONCAT('%', IFNULL(rcdId, ''), '%')
      AND IFNULL(e.uName, IFNULL(v.outUserCode, '')) LIKE CONCAT('%', IFNULL(ruserName, ''), '%') AND v.dealTag = rtag
    ORDER BY IFNULL(v.outTm, v.inTm) DESC, v.id DESC;
END$$

-- The temporary tickets' summary since the last saved one (its DealEndTm) until now: tickets in, out, still in the
-- park, out free and out paid; the tickets out counted and their takings summed (whole units, as the reader parses
-- them) by length of stay (tmSum, minutes): half an hour, one to twelve hours, and more (with its days); opengate
-- counts the forced openings.
CREATE PROCEDURE CityTmpDealGetInfo_North_TYQ()
BEGIN
    DECLARE bgn, fin datetime;
    SELECT IFNULL(MAX(DealEndTm), '1900-01-01') INTO bgn FROM CityTmpDayDealInfo;
    SET fin = NOW();
    SELECT (SELECT COUNT(*) FROM ForceOpenBanister WHERE doTm > bgn AND doTm <= fin) AS opengate,
        (SELECT COUNT(*) FROM TckBargainInfoTemp WHERE inTm > bgn AND inTm <= fin) AS tckInNum, COUNT(*) AS tckOutNum,
        (SELECT COUNT(*) FROM TckBargainInfoTemp WHERE dealTag = 0) AS tckNoOutNum,
        SUM(p = 0) AS tckFreeNum, SUM(p > 0) AS tckPayNum,
        SUM(h = 0) AS HalfTckNum, CAST(SUM(IF(h = 0, p, 0)) AS SIGNED) AS HalfTckPay,
        SUM(h = 1) AS OneTckNum, CAST(SUM(IF(h = 1, p, 0)) AS SIGNED) AS OneTckPay,
        SUM(h = 2) AS TwoTckNum, CAST(SUM(IF(h = 2, p, 0)) AS SIGNED) AS TwoTckPay,
        SUM(h = 3) AS ThreeTckNum, CAST(SUM(IF(h = 3, p, 0)) AS SIGNED) AS ThreeTckPay,
        SUM(h = 4) AS FourTckNum, CAST(SUM(IF(h = 4, p, 0)) AS SIGNED) AS FourTckPay,
        SUM(h = 5) AS FiveTckNum, CAST(SUM(IF(h = 5, p, 0)) AS SIGNED) AS FiveTckPay,
        SUM(h = 6) AS SixTckNum, CAST(SUM(IF(h = 6, p, 0)) AS SIGNED) AS SixTckPay,
        SUM(h = 7) AS SevenTckNum, CAST(SUM(IF(h = 7, p, 0)) AS SIGNED) AS SevenTckPay,
        SUM(h = 8) AS EghitTckNum, CAST(SUM(IF(h = 8, p, 0)) AS SIGNED) AS EghitTckPay,
        SUM(h = 9) AS NineTckNum, CAST(SUM(IF(h = 9, p, 0)) AS SIGNED) AS NineTckPay,
        SUM(h = 10) AS TenTckNum, CAST(SUM(IF(h = 10, p, 0)) AS SIGNED) AS TenTckPay,
        SUM(h = 11) AS ElTckNum, CAST(SUM(IF(h = 11, p, 0)) AS SIGNED) AS ElTckPay,
        SUM(h = 12) AS TwTckNum, CAST(SUM(IF(h = 12, p, 0)) AS SIGNED) AS TwTckPay,
        SUM(h > 12) AS MoreDayTckNum, CAST(SUM(IF(h > 12, p, 0)) AS SIGNED) AS MoreDayTckPay,
        CAST(SUM(IF(h > 12, CEIL(m / 1440), 0)) AS SIGNED) AS MoreDayTckDays, bgn AS DealBgnTm, fin AS DealEndTm
    FROM (SELECT IFNULL(realPay, 0) AS p, tmSum AS m, IF(tmSum <= 30, 0, CEIL(tmSum / 60)) AS h FROM TckBargainInfoTemp
          WHERE outTm > bgn AND outTm <= fin) t;
END$$

-- Saves a tickets' summary; the first cell is 1 when it was saved.
CREATE PROCEDURE CityTmpDayDealInfo_ADD_North_Tao(ropengate int, rtckInNum int, rtckOutNum int, rtckNoOutNum int,
    rtckFreeNum int, rtckPayNum int, rHalfTckNum int, rHalfTckPay int, rOneTckNum int, rOneTckPay int, rTwoTckNum int,
    rTwoTckPay int, rThreeTckNum int, rThreeTckPay int, rFourTckNum int, rFourTckPay int, rFiveTckNum int, rFiveTckPay int,
    rSixTckNum int, rSixTckPay int, rSevenTckNum int, rSevenTckPay int, rEghitTckNum int, rEghitTckPay int,
    rNineTckNum int, rNineTckPay int, rTenTckNum int, rTenTckPay int, rElTckNum int, rElTckPay int, rTwTckNum int,
    rTwTckPay int, rMoreDayTckNum int, rMoreDayTckPay int, rDealBgnTm varchar(30), rDealEndTm varchar(30))
BEGIN
    INSERT INTO CityTmpDayDealInfo (opengate, tckInNum, tckOutNum, tckNoOutNum, tckFreeNum, tckPayNum, HalfTckNum, HalfTckPay,
        OneTckNum, OneTckPay, TwoTckNum, TwoTckPay, ThreeTckNum, ThreeTckPay, FourTckNum, FourTckPay, FiveTckNum, FiveTckPay,
        SixTckNum, SixTckPay, SevenTckNum, SevenTckPay, EghitTckNum, EghitTckPay, NineTckNum, NineTckPay, TenTckNum,
        TenTckPay, ElTckNum, ElTckPay, TwTckNum, TwTckPay, MoreDayTckNum, MoreDayTckPay, DealBgnTm, DealEndTm)
    VALUES (ropengate, rtckInNum, rtckOutNum, rtckNoOutNum, rtckFreeNum, rtckPayNum, rHalfTckNum, rHalfTckPay, rOneTckNum,
        rOneTckPay, rTwoTckNum, rTwoTckPay, rThreeTckNum, rThreeTckPay, rFourTckNum, rFourTckPay, rFiveTckNum, rFiveTckPay,
        rSixTckNum, rSixTckPay, rSevenTckNum, rSevenTckPay, rEghitTckNum, rEghitTckPay, rNineTckNum, rNineTckPay,
        rTenTckNum, rTenTckPay, rElTckNum, rElTckPay, rTwTckNum, rTwTckPay, rMoreDayTckNum, rMoreDayTckPay, rDealBgnTm,
        rDealEndTm);
    SELECT ROW_COUNT();
END$$
DELIMITER ;
