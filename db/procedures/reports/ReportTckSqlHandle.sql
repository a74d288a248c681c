DELIMITER $$
-- Ticket reports over the current tables (TckBargainInfoTemp, TckBargainInfoDetailTemp, CouponBargainInfoTemp) or,
-- for the _His ones, the history. Times come as 'yyyy-MM-dd HH:mm:ss' text, "" for no bound.

-- The tickets paid between the two times (exit user rUcode, pay device rPayPC, a plate or part of one rType; empty =
-- all).
CREATE PROCEDURE CarParkingCollectionsReport_WBQ(rStartTm varchar(30), rEndTm varchar(30), rUcode varchar(50),
    rPayPC varchar(50), rType varchar(20))
BEGIN
    DECLARE bgn datetime DEFAULT IFNULL(NULLIF(rStartTm, ''), '1000-01-01');
    DECLARE fin datetime DEFAULT IFNULL(NULLIF(rEndTm, ''), '9999-12-31');
    SELECT tckCode, inCarNo, inTm, outTm, payTm, payPcAdr, outUserCode,
        TIMESTAMPDIFF(MINUTE, inTm, IFNULL(outTm, payTm)) AS stay, shouldPay, realPay
    FROM TckBargainInfoTemp
    WHERE payTm BETWEEN bgn AND fin AND (IFNULL(rUcode, '') = '' OR outUserCode = rUcode)
      AND (IFNULL(rPayPC, '') = '' OR payPcAdr = rPayPC)
      AND (IFNULL(rType, '') = '' OR inCarNo LIKE CONCAT('%', rType, '%'))
    ORDER BY payTm, id;
END$$

CREATE PROCEDURE CarParkingCollectionsReport_His_ZL(rStartTm varchar(30), rEndTm varchar(30), rUcode varchar(50),
    rPayPC varchar(50), rType varchar(20))
BEGIN
    DECLARE bgn datetime DEFAULT IFNULL(NULLIF(rStartTm, ''), '1000-01-01');
    DECLARE fin datetime DEFAULT IFNULL(NULLIF(rEndTm, ''), '9999-12-31');
    SELECT tckCode, inCarNo, inTm, outTm, payTm, payPcAdr, outUserCode,
        TIMESTAMPDIFF(MINUTE, inTm, IFNULL(outTm, payTm)) AS stay, shouldPay, realPay
    FROM TckBargainInfoHis
    WHERE payTm BETWEEN bgn AND fin AND (IFNULL(rUcode, '') = '' OR outUserCode = rUcode)
      AND (IFNULL(rPayPC, '') = '' OR payPcAdr = rPayPC)
      AND (IFNULL(rType, '') = '' OR inCarNo LIKE CONCAT('%', rType, '%'))
    ORDER BY payTm, id;
END$$

-- The tickets that entered between the two times (a ticket code or part of one rUcode, pay device rPayPC; empty =
-- all).
CREATE PROCEDURE TicketsReport_WBQ(rStartTm varchar(30), rEndTm varchar(30), rUcode varchar(50),
    rPayPC varchar(50))
BEGIN
    DECLARE bgn datetime DEFAULT IFNULL(NULLIF(rStartTm, ''), '1000-01-01');
    DECLARE fin datetime DEFAULT IFNULL(NULLIF(rEndTm, ''), '9999-12-31');
    SELECT tckCode, inTm, inDevAdr, inCarNo, outTm, outDevAdr, payTm, payPcAdr, shouldPay, realPay
    FROM TckBargainInfoTemp
    WHERE inTm BETWEEN bgn AND fin AND (IFNULL(rUcode, '') = '' OR tckCode LIKE CONCAT('%', rUcode, '%'))
      AND (IFNULL(rPayPC, '') = '' OR payPcAdr = rPayPC)
    ORDER BY inTm, id;
END$$

CREATE PROCEDURE TicketsReport_His_ZL(rStartTm varchar(30), rEndTm varchar(30), rUcode varchar(50),
    rPayPC varchar(50))
BEGIN
    DECLARE bgn datetime DEFAULT IFNULL(NULLIF(rStartTm, ''), '1000-01-01');
    DECLARE fin datetime DEFAULT IFNULL(NULLIF(rEndTm, ''), '9999-12-31');
    SELECT tckCode, inTm, inDevAdr, inCarNo, outTm, outDevAdr, payTm, payPcAdr, shouldPay, realPay
    FROM TckBargainInfoHis
    WHERE inTm BETWEEN bgn AND fin AND (IFNULL(rUcode, '') = '' OR tckCode LIKE CONCAT('%', rUcode, '%'))
      AND (IFNULL(rPayPC, '') = '' OR payPcAdr = rPayPC)
    ORDER BY inTm, id;
END$$

-- The ticket payments made between the two times (a ticket code or part of one rUcode, pay device rPayPC; empty =
-- all).
CREATE PROCEDURE TicketsPayReport_Tao(rStartTm varchar(30), rEndTm varchar(30), rUcode varchar(50),
    rPayPC varchar(50))
BEGIN
    DECLARE bgn datetime DEFAULT IFNULL(NULLIF(rStartTm, ''), '1000-01-01');
    DECLARE fin datetime DEFAULT IFNULL(NULLIF(rEndTm, ''), '9999-12-31');
    SELECT tckCode, serialNum, payTm, payPcAdr, addMonUserCode, payMode, shouldPay, realPay, oddChange
    FROM TckBargainInfoDetailTemp
    WHERE payTm BETWEEN bgn AND fin AND (IFNULL(rUcode, '') = '' OR tckCode LIKE CONCAT('%', rUcode, '%'))
      AND (IFNULL(rPayPC, '') = '' OR payPcAdr = rPayPC)
    ORDER BY payTm, id;
END$$

CREATE PROCEDURE TicketsPayReport_His_Tao(rStartTm varchar(30), rEndTm varchar(30), rUcode varchar(50),
    rPayPC varchar(50))
BEGIN
    DECLARE bgn datetime DEFAULT IFNULL(NULLIF(rStartTm, ''), '1000-01-01');
    DECLARE fin datetime DEFAULT IFNULL(NULLIF(rEndTm, ''), '9999-12-31');
    SELECT tckCode, serialNum, payTm, payPcAdr, addMonUserCode, payMode, shouldPay, realPay, oddChange
    FROM TckBargainInfoDetailHis
    WHERE payTm BETWEEN bgn AND fin AND (IFNULL(rUcode, '') = '' OR tckCode LIKE CONCAT('%', rUcode, '%'))
      AND (IFNULL(rPayPC, '') = '' OR payPcAdr = rPayPC)
    ORDER BY payTm, id;
END$$

-- Per pay device: the tickets paid between the two times for less than was due (discounted or free), exit user
-- rUcode.
CREATE PROCEDURE SpecialTicketSummaryReport_WBQ(rStartTm varchar(30), rEndTm varchar(30), rUcode varchar(50),
    rPayPC varchar(50))
BEGIN
    DECLARE bgn datetime DEFAULT IFNULL(NULLIF(rStartTm, ''), '1000-01-01');
    DECLARE fin datetime DEFAULT IFNULL(NULLIF(rEndTm, ''), '9999-12-31');
    SELECT payPcAdr, COUNT(*) AS tckNum, SUM(realPay = 0) AS freeNum, SUM(shouldPay) AS shouldPay,
        SUM(realPay) AS realPay, SUM(shouldPay - realPay) AS discount
    FROM TckBargainInfoTemp
    WHERE payTm BETWEEN bgn AND fin AND realPay < shouldPay AND (IFNULL(rUcode, '') = '' OR outUserCode = rUcode)
      AND (IFNULL(rPayPC, '') = '' OR payPcAdr = rPayPC)
    GROUP BY payPcAdr ORDER BY payPcAdr;
END$$

CREATE PROCEDURE SpecialTicketSummaryReport_His_ZL(rStartTm varchar(30), rEndTm varchar(30), rUcode varchar(50),
    rPayPC varchar(50))
BEGIN
    DECLARE bgn datetime DEFAULT IFNULL(NULLIF(rStartTm, ''), '1000-01-01');
    DECLARE fin datetime DEFAULT IFNULL(NULLIF(rEndTm, ''), '9999-12-31');
    SELECT payPcAdr, COUNT(*) AS tckNum, SUM(realPay = 0) AS freeNum, SUM(shouldPay) AS shouldPay,
        SUM(realPay) AS realPay, SUM(shouldPay - realPay) AS discount
    FROM TckBargainInfoHis
    WHERE payTm BETWEEN bgn AND fin AND realPay < shouldPay AND (IFNULL(rUcode, '') = '' OR outUserCode = rUcode)
      AND (IFNULL(rPayPC, '') = '' OR payPcAdr = rPayPC)
    GROUP BY payPcAdr ORDER BY payPcAdr;
END$$

-- The payments made as a lost ticket (dealMode 'Lost') between the two times (cashier rUcode, pay device rPayPC).
CREATE PROCEDURE LostTicketUsageReport_WBQ(rStartTm varchar(30), rEndTm varchar(30), rUcode varchar(50),
    rPayPC varchar(50))
BEGIN
    DECLARE bgn datetime DEFAULT IFNULL(NULLIF(rStartTm, ''), '1000-01-01');
    DECLARE fin datetime DEFAULT IFNULL(NULLIF(rEndTm, ''), '9999-12-31');
    SELECT tckCode, serialNum, payTm, payPcAdr, addMonUserCode, shouldPay, realPay FROM TckBargainInfoDetailTemp
    WHERE payTm BETWEEN bgn AND fin AND dealMode = 'Lost' AND (IFNULL(rUcode, '') = '' OR addMonUserCode = rUcode)
      AND (IFNULL(rPayPC, '') = '' OR payPcAdr = rPayPC)
    ORDER BY payTm, id;
END$$

CREATE PROCEDURE LostTicketUsageReport_His_ZL(rStartTm varchar(30), rEndTm varchar(30), rUcode varchar(50),
    rPayPC varchar(50))
BEGIN
    DECLARE bgn datetime DEFAULT IFNULL(NULLIF(rStartTm, ''), '1000-01-01');
    DECLARE fin datetime DEFAULT IFNULL(NULLIF(rEndTm, ''), '9999-12-31');
    SELECT tckCode, serialNum, payTm, payPcAdr, addMonUserCode, shouldPay, realPay FROM TckBargainInfoDetailHis
    WHERE payTm BETWEEN bgn AND fin AND dealMode = 'Lost' AND (IFNULL(rUcode, '') = '' OR addMonUserCode = rUcode)
      AND (IFNULL(rPayPC, '') = '' OR payPcAdr = rPayPC)
    ORDER BY payTm, id;
END$$

-- Per coupon: the coupons used between the two times with a payment of cashier rUcode at pay device rPayPC
-- (empty = any).
CREATE PROCEDURE PassThroughTicketReport_WBQ(rStartTm varchar(30), rEndTm varchar(30), rUcode varchar(50),
    rPayPC varchar(50))
BEGIN
    DECLARE bgn datetime DEFAULT IFNULL(NULLIF(rStartTm, ''), '1000-01-01');
    DECLARE fin datetime DEFAULT IFNULL(NULLIF(rEndTm, ''), '9999-12-31');
    SELECT c.name, COUNT(*) AS dealNum, SUM(c.CouponNum) AS couponNum, SUM(c.TotalMoney) AS totalMoney
    FROM CouponBargainInfoTemp c
    WHERE c.DealTime BETWEEN bgn AND fin
      AND (IFNULL(rUcode, '') = '' AND IFNULL(rPayPC, '') = '' OR EXISTS (SELECT 1 FROM TckBargainInfoDetailTemp d
          WHERE d.serialNum = c.serialNum AND (IFNULL(rUcode, '') = '' OR d.addMonUserCode = rUcode)
            AND (IFNULL(rPayPC, '') = '' OR d.payPcAdr = rPayPC)))
    GROUP BY c.name ORDER BY c.name;
END$$

CREATE PROCEDURE PassThroughTicketReport_His_ZL(rStartTm varchar(30), rEndTm varchar(30), rUcode varchar(50),
    rPayPC varchar(50))
BEGIN
    DECLARE bgn datetime DEFAULT IFNULL(NULLIF(rStartTm, ''), '1000-01-01');
    DECLARE fin datetime DEFAULT IFNULL(NULLIF(rEndTm, ''), '9999-12-31');
    SELECT c.name, COUNT(*) AS dealNum, SUM(c.CouponNum) AS couponNum, SUM(c.TotalMoney) AS totalMoney
    FROM CouponBargainInfoHis c
    WHERE c.statDate BETWEEN bgn AND fin
      AND (IFNULL(rUcode, '') = '' AND IFNULL(rPayPC, '') = '' OR EXISTS (SELECT 1 FROM TckBargainInfoDetailHis d
          WHERE d.serialNum = c.serialNum AND (IFNULL(rUcode, '') = '' OR d.addMonUserCode = rUcode)
            AND (IFNULL(rPayPC, '') = '' OR d.payPcAdr = rPayPC)))
    GROUP BY c.name ORDER BY c.name;
END$$

-- Entries and exits between the two times per day and hour, then per day (entry or exit user rUcode, entrance or
-- exit device rPayPC; empty = all).
CREATE PROCEDURE HourlyTrafficDailyReport_WBQ(rStartTm varchar(30), rEndTm varchar(30), rUcode varchar(50),
    rPayPC varchar(50))
BEGIN
    DECLARE bgn datetime DEFAULT IFNULL(NULLIF(rStartTm, ''), '1000-01-01');
    DECLARE fin datetime DEFAULT IFNULL(NULLIF(rEndTm, ''), '9999-12-31');
    DROP TEMPORARY TABLE IF EXISTS rpt;
    CREATE TEMPORARY TABLE rpt AS
        SELECT inTm AS tm, 1 AS inNum, 0 AS outNum FROM TckBargainInfoTemp
        WHERE inTm BETWEEN bgn AND fin AND (IFNULL(rUcode, '') = '' OR inUserCode = rUcode)
          AND (IFNULL(rPayPC, '') = '' OR inDevAdr = rPayPC)
        UNION ALL SELECT outTm, 0, 1 FROM TckBargainInfoTemp
        WHERE outTm BETWEEN bgn AND fin AND (IFNULL(rUcode, '') = '' OR outUserCode = rUcode)
          AND (IFNULL(rPayPC, '') = '' OR outDevAdr = rPayPC);
    SELECT DATE(tm) AS day, HOUR(tm) AS hour, SUM(inNum) AS inNum, SUM(outNum) AS outNum FROM rpt
    GROUP BY DATE(tm), HOUR(tm) ORDER BY day, hour;
    SELECT DATE(tm) AS day, SUM(inNum) AS inNum, SUM(outNum) AS outNum FROM rpt GROUP BY DATE(tm) ORDER BY day;
    DROP TEMPORARY TABLE rpt;
END$$

CREATE PROCEDURE HourlyTrafficDailyReport_His_ZL(rStartTm varchar(30), rEndTm varchar(30), rUcode varchar(50),
    rPayPC varchar(50))
BEGIN
    DECLARE bgn datetime DEFAULT IFNULL(NULLIF(rStartTm, ''), '1000-01-01');
    DECLARE fin datetime DEFAULT IFNULL(NULLIF(rEndTm, ''), '9999-12-31');
    DROP TEMPORARY TABLE IF EXISTS rpt;
    CREATE TEMPORARY TABLE rpt AS
        SELECT inTm AS tm, 1 AS inNum, 0 AS outNum FROM TckBargainInfoHis
        WHERE inTm BETWEEN bgn AND fin AND (IFNULL(rUcode, '') = '' OR inUserCode = rUcode)
          AND (IFNULL(rPayPC, '') = '' OR inDevAdr = rPayPC)
        UNION ALL SELECT outTm, 0, 1 FROM TckBargainInfoHis
        WHERE outTm BETWEEN bgn AND fin AND (IFNULL(rUcode, '') = '' OR outUserCode = rUcode)
          AND (IFNULL(rPayPC, '') = '' OR outDevAdr = rPayPC);
    SELECT DATE(tm) AS day, HOUR(tm) AS hour, SUM(inNum) AS inNum, SUM(outNum) AS outNum FROM rpt
    GROUP BY DATE(tm), HOUR(tm) ORDER BY day, hour;
    SELECT DATE(tm) AS day, SUM(inNum) AS inNum, SUM(outNum) AS outNum FROM rpt GROUP BY DATE(tm) ORDER BY day;
    DROP TEMPORARY TABLE rpt;
END$$

-- The tickets that left between the two times by length of stay (exit user rUcode, exit device rPayPC).
CREATE PROCEDURE LengthofStayReport_WBQ(rStartTm varchar(30), rEndTm varchar(30), rUcode varchar(50),
    rPayPC varchar(50))
BEGIN
    DECLARE bgn datetime DEFAULT IFNULL(NULLIF(rStartTm, ''), '1000-01-01');
    DECLARE fin datetime DEFAULT IFNULL(NULLIF(rEndTm, ''), '9999-12-31');
    SELECT CASE WHEN stay < 60 THEN '0-1h' WHEN stay < 120 THEN '1-2h' WHEN stay < 240 THEN '2-4h'
            WHEN stay < 480 THEN '4-8h' WHEN stay < 1440 THEN '8-24h' ELSE '24h+' END AS stayBand,
        COUNT(*) AS tckNum, IFNULL(SUM(realPay), 0) AS realPay
    FROM (SELECT TIMESTAMPDIFF(MINUTE, inTm, outTm) AS stay, realPay FROM TckBargainInfoTemp
          WHERE outTm BETWEEN bgn AND fin AND (IFNULL(rUcode, '') = '' OR outUserCode = rUcode)
            AND (IFNULL(rPayPC, '') = '' OR outDevAdr = rPayPC)) t
    GROUP BY stayBand ORDER BY MIN(stay);
END$$

CREATE PROCEDURE LengthofStayReport_His_ZL(rStartTm varchar(30), rEndTm varchar(30), rUcode varchar(50),
    rPayPC varchar(50))
BEGIN
    DECLARE bgn datetime DEFAULT IFNULL(NULLIF(rStartTm, ''), '1000-01-01');
    DECLARE fin datetime DEFAULT IFNULL(NULLIF(rEndTm, ''), '9999-12-31');
    SELECT CASE WHEN stay < 60 THEN '0-1h' WHEN stay < 120 THEN '1-2h' WHEN stay < 240 THEN '2-4h'
            WHEN stay < 480 THEN '4-8h' WHEN stay < 1440 THEN '8-24h' ELSE '24h+' END AS stayBand,
        COUNT(*) AS tckNum, IFNULL(SUM(realPay), 0) AS realPay
    FROM (SELECT TIMESTAMPDIFF(MINUTE, inTm, outTm) AS stay, realPay FROM TckBargainInfoHis
          WHERE outTm BETWEEN bgn AND fin AND (IFNULL(rUcode, '') = '' OR outUserCode = rUcode)
            AND (IFNULL(rPayPC, '') = '' OR outDevAdr = rPayPC)) t
    GROUP BY stayBand ORDER BY MIN(stay);
END$$

-- Paged ticket payments between rpayTmBgn and rpayTmEnd at pay device rpayPcAdr: page rPageIndex (from 1) of
-- rPageSize rows (0 = all), newest first, then the number of rows in all. rpayTag (the ticket's pay state),
-- rreceiveTckTag (the payment's StatTag) and the codes filter when given (a negative tag = any).
CREATE PROCEDURE TckBargainInfoDetailTemp_GetList_En_Tao(rpayPcAdr varchar(50), rreceiveTckTag int,
    rpayTmBgn varchar(30), rpayTmEnd varchar(30), rpayTag int, rserNum varchar(50), rPageIndex int, rPageSize int, rTckNo varchar(50))
BEGIN
    DECLARE bgn datetime DEFAULT IFNULL(NULLIF(rpayTmBgn, ''), '1000-01-01');
    DECLARE fin datetime DEFAULT IFNULL(NULLIF(rpayTmEnd, ''), '9999-12-31');
    DECLARE take int DEFAULT IF(rPageSize > 0, rPageSize, 2147483647);
    DECLARE skip int DEFAULT IF(rPageSize > 0, GREATEST(IFNULL(rPageIndex, 1) - 1, 0) * rPageSize, 0);
    DROP TEMPORARY TABLE IF EXISTS rpt;
    CREATE TEMPORARY TABLE rpt AS
        SELECT d.* FROM TckBargainInfoDetailTemp d
        WHERE d.payTm BETWEEN bgn AND fin AND (IFNULL(rpayPcAdr, '') = '' OR d.payPcAdr = rpayPcAdr)
          AND (IFNULL(rpayTag, -1) < 0 OR EXISTS (SELECT 1 FROM TckBargainInfoTemp t
              WHERE t.tckCode = d.tckCode AND t.payTag = rpayTag))
          AND (IFNULL(rreceiveTckTag, -1) < 0 OR d.StatTag = rreceiveTckTag)
          AND (IFNULL(rserNum, '') = '' OR d.serialNum = rserNum)
          AND (IFNULL(rTckNo, '') = '' OR d.tckCode = rTckNo);
    SELECT * FROM rpt ORDER BY payTm DESC, id DESC LIMIT skip, take;
    SELECT COUNT(*) FROM rpt;
    DROP TEMPORARY TABLE rpt;
END$$

CREATE PROCEDURE TckBargainInfoDetailTemp_GetListNormal_TY(rpayTmBgn varchar(30), rpayTmEnd varchar(30),
    rpayPcAdr varchar(50), rPageIndex int, rPageSize int, rpayTag int, rTckNo varchar(50))
BEGIN
    CALL TckBargainInfoDetailTemp_GetList_En_Tao(rpayPcAdr, -1, rpayTmBgn, rpayTmEnd, rpayTag, '', rPageIndex,
        rPageSize, rTckNo);
END$$

CREATE PROCEDURE TckBargainInfoDetailHis_GetList_En_WBQ(rpayPcAdr varchar(50), rreceiveTckTag int,
    rpayTmBgn varchar(30), rpayTmEnd varchar(30), rpayTag int, rserNum varchar(50), rPageIndex int, rPageSize int)
BEGIN
    DECLARE bgn datetime DEFAULT IFNULL(NULLIF(rpayTmBgn, ''), '1000-01-01');
    DECLARE fin datetime DEFAULT IFNULL(NULLIF(rpayTmEnd, ''), '9999-12-31');
    DECLARE take int DEFAULT IF(rPageSize > 0, rPageSize, 2147483647);
    DECLARE skip int DEFAULT IF(rPageSize > 0, GREATEST(IFNULL(rPageIndex, 1) - 1, 0) * rPageSize, 0);
    DROP TEMPORARY TABLE IF EXISTS rpt;
    CREATE TEMPORARY TABLE rpt AS
        SELECT d.* FROM TckBargainInfoDetailHis d
        WHERE d.payTm BETWEEN bgn AND fin AND (IFNULL(rpayPcAdr, '') = '' OR d.payPcAdr = rpayPcAdr)
          AND (IFNULL(rpayTag, -1) < 0 OR EXISTS (SELECT 1 FROM TckBargainInfoHis t
              WHERE t.tckCode = d.tckCode AND t.payTag = rpayTag))
          AND (IFNULL(rreceiveTckTag, -1) < 0 OR d.StatTag = rreceiveTckTag)
          AND (IFNULL(rserNum, '') = '' OR d.serialNum = rserNum);
    SELECT * FROM rpt ORDER BY payTm DESC, id DESC LIMIT skip, take;
    SELECT COUNT(*) FROM rpt;
    DROP TEMPORARY TABLE rpt;
END$$

CREATE PROCEDURE TckBargainInfoDetailHis_GetListNormal_TY(rpayTmBgn varchar(30), rpayTmEnd varchar(30),
    rpayPcAdr varchar(50), rPageIndex int, rPageSize int, rpayTag int, rtckCode varchar(50))
BEGIN
    DECLARE bgn datetime DEFAULT IFNULL(NULLIF(rpayTmBgn, ''), '1000-01-01');
    DECLARE fin datetime DEFAULT IFNULL(NULLIF(rpayTmEnd, ''), '9999-12-31');
    DECLARE take int DEFAULT IF(rPageSize > 0, rPageSize, 2147483647);
    DECLARE skip int DEFAULT IF(rPageSize > 0, GREATEST(IFNULL(rPageIndex, 1) - 1, 0) * rPageSize, 0);
    DROP TEMPORARY TABLE IF EXISTS rpt;
    CREATE TEMPORARY TABLE rpt AS
        SELECT d.* FROM TckBargainInfoDetailHis d
        WHERE d.payTm BETWEEN bgn AND fin AND (IFNULL(rpayPcAdr, '') = '' OR d.payPcAdr = rpayPcAdr)
          AND (IFNULL(rpayTag, -1) < 0 OR EXISTS (SELECT 1 FROM TckBargainInfoHis t
              WHERE t.tckCode = d.tckCode AND t.payTag = rpayTag))
          AND (IFNULL(rtckCode, '') = '' OR d.tckCode = rtckCode);
    SELECT * FROM rpt ORDER BY payTm DESC, id DESC LIMIT skip, take;
    SELECT COUNT(*) FROM rpt;
    DROP TEMPORARY TABLE rpt;
END$$
-- Per pay device: the tickets paid between the two times that have left (exit user rUcode), with the minutes
-- between payment and exit.
CREATE PROCEDURE AfterPaymentSummaryReport_WBQ(rStartTm varchar(30), rEndTm varchar(30), rUcode varchar(50),
    rPayPC varchar(50))
BEGIN
    DECLARE bgn datetime DEFAULT IFNULL(NULLIF(rStartTm, ''), '1000-01-01');
    DECLARE fin datetime DEFAULT IFNULL(NULLIF(rEndTm, ''), '9999-12-31');
    SELECT payPcAdr, COUNT(*) AS tckNum, SUM(realPay) AS realPay, AVG(TIMESTAMPDIFF(MINUTE, payTm, outTm)) AS avgLeaveTm
    FROM TckBargainInfoTemp
    WHERE payTm BETWEEN bgn AND fin AND outTm IS NOT NULL AND (IFNULL(rUcode, '') = '' OR outUserCode = rUcode)
      AND (IFNULL(rPayPC, '') = '' OR payPcAdr = rPayPC)
    GROUP BY payPcAdr ORDER BY payPcAdr;
END$$

-- The tickets that entered between the two times and are not paid yet (entry user rUcode, entrance rPayPC).
CREATE PROCEDURE OutStandingTicketReport_WBQ(rStartTm varchar(30), rEndTm varchar(30), rUcode varchar(50),
    rPayPC varchar(50))
BEGIN
    DECLARE bgn datetime DEFAULT IFNULL(NULLIF(rStartTm, ''), '1000-01-01');
    DECLARE fin datetime DEFAULT IFNULL(NULLIF(rEndTm, ''), '9999-12-31');
    SELECT tckCode, inTm, inDevAdr, inCarNo, inUserCode, shouldPay FROM TckBargainInfoTemp
    WHERE inTm BETWEEN bgn AND fin AND payTag = 0 AND (IFNULL(rUcode, '') = '' OR inUserCode = rUcode)
      AND (IFNULL(rPayPC, '') = '' OR inDevAdr = rPayPC)
    ORDER BY inTm, id;
END$$

-- Per user: the cashier shifts that ended between the two times (pay device rPayPC): shifts, first login, last
-- hand-over, minutes on duty, takings.
CREATE PROCEDURE UserActivityReport_WBQ(rStartTm varchar(30), rEndTm varchar(30), rUcode varchar(50),
    rPayPC varchar(50))
BEGIN
    DECLARE bgn datetime DEFAULT IFNULL(NULLIF(rStartTm, ''), '1000-01-01');
    DECLARE fin datetime DEFAULT IFNULL(NULLIF(rEndTm, ''), '9999-12-31');
    SELECT userCode, COUNT(*) AS shiftNum, MIN(loginTm) AS firstLoginTm, MAX(chgeTm) AS lastChgeTm,
        SUM(TIMESTAMPDIFF(MINUTE, loginTm, chgeTm)) AS dutyTm, SUM(tckRealMon + tmpCdRealMon) AS realMon
    FROM ChgeUserInfo
    WHERE chgeTm BETWEEN bgn AND fin AND (IFNULL(rUcode, '') = '' OR userCode = rUcode)
      AND (IFNULL(rPayPC, '') = '' OR pcAdr = rPayPC)
    GROUP BY userCode ORDER BY userCode;
END$$

-- FaultMsg_GetReport_Tao with the times as text ("" = no bound).
CREATE PROCEDURE FaultMsg_GetReport_Black_Tao(rBeginTm varchar(30), rEndTm varchar(30), rUserCode varchar(50),
    rpcAdr varchar(50), rIsAPM int)
BEGIN
    CALL FaultMsg_GetReport_Tao(IFNULL(NULLIF(rBeginTm, ''), '1000-01-01'), IFNULL(NULLIF(rEndTm, ''), '9999-12-31'),
        rUserCode, rpcAdr, rIsAPM);
END$$

-- Per day and entrance: the tickets issued between the two dates at entrances whose name contains rdevName.
CREATE PROCEDURE TicketIssueSummary_ZYB(rdateStart varchar(30), rdateEnd varchar(30), rdevName varchar(50))
BEGIN
    DECLARE bgn datetime DEFAULT IFNULL(NULLIF(rdateStart, ''), '1000-01-01');
    DECLARE fin datetime DEFAULT IFNULL(NULLIF(rdateEnd, ''), '9999-12-31');
    SELECT DATE(t.inTm) AS day, t.inDevAdr, d.devName, COUNT(*) AS tckNum FROM TckBargainInfoTemp t
    LEFT JOIN DevConnDevInfo d ON d.devAdr = t.inDevAdr
    WHERE t.inTm BETWEEN bgn AND fin AND (IFNULL(rdevName, '') = '' OR d.devName LIKE CONCAT('%', rdevName, '%'))
    GROUP BY DATE(t.inTm), t.inDevAdr, d.devName ORDER BY day, t.inDevAdr;
END$$

-- The coupons used between the two times on ticket rNo, with a payment of cashier ruCode at pay device rPcAdr
-- (empty = any).
CREATE PROCEDURE CouponBargainInfoTemp_GetList_ZL(rstDealTime varchar(30), redDealTime varchar(30), ruCode varchar(50),
    rPcAdr varchar(50), rNo varchar(50))
BEGIN
    DECLARE bgn datetime DEFAULT IFNULL(NULLIF(rstDealTime, ''), '1000-01-01');
    DECLARE fin datetime DEFAULT IFNULL(NULLIF(redDealTime, ''), '9999-12-31');
    SELECT c.serialNum, c.tckCode, c.name, c.CouponNum, c.Price, c.TotalMoney, c.DealTime FROM CouponBargainInfoTemp c
    WHERE c.DealTime BETWEEN bgn AND fin AND (IFNULL(rNo, '') = '' OR c.tckCode = rNo)
      AND (IFNULL(ruCode, '') = '' AND IFNULL(rPcAdr, '') = '' OR EXISTS (SELECT 1 FROM TckBargainInfoDetailTemp d
          WHERE d.serialNum = c.serialNum AND (IFNULL(ruCode, '') = '' OR d.addMonUserCode = ruCode)
            AND (IFNULL(rPcAdr, '') = '' OR d.payPcAdr = rPcAdr)))
    ORDER BY c.DealTime, c.id;
END$$

CREATE PROCEDURE CouponBargainInfoHis_GetList_ZL(rstDealTime varchar(30), redDealTime varchar(30), ruCode varchar(50),
    rPcAdr varchar(50), rNo varchar(50))
BEGIN
    DECLARE bgn datetime DEFAULT IFNULL(NULLIF(rstDealTime, ''), '1000-01-01');
    DECLARE fin datetime DEFAULT IFNULL(NULLIF(redDealTime, ''), '9999-12-31');
    SELECT c.serialNum, c.tckCode, c.name, c.CouponNum, c.Price, c.TotalMoney, c.statDate AS DealTime
    FROM CouponBargainInfoHis c
    WHERE c.statDate BETWEEN bgn AND fin AND (IFNULL(rNo, '') = '' OR c.tckCode = rNo)
      AND (IFNULL(ruCode, '') = '' AND IFNULL(rPcAdr, '') = '' OR EXISTS (SELECT 1 FROM TckBargainInfoDetailHis d
          WHERE d.serialNum = c.serialNum AND (IFNULL(ruCode, '') = '' OR d.addMonUserCode = ruCode)
            AND (IFNULL(rPcAdr, '') = '' OR d.payPcAdr = rPcAdr)))
    ORDER BY c.statDate, c.serialNum;
END$$

-- The forced barrier openings between the two times by user ruName (a code or a user's name) at device rdevadr
-- (empty = all); risNormal 1 keeps the openings at pay stations (APM) only.
CREATE PROCEDURE ForceOpenBanister_GetList_ZL(ruName varchar(50), rtmBgn varchar(30), rtmEnd varchar(30),
    rdevadr varchar(50), risNormal int)
BEGIN
    DECLARE bgn datetime DEFAULT IFNULL(NULLIF(rtmBgn, ''), '1000-01-01');
    DECLARE fin datetime DEFAULT IFNULL(NULLIF(rtmEnd, ''), '9999-12-31');
    SELECT f.id, f.userCode, e.uName, f.devAdr, f.devPic, f.openReason, f.openTm FROM ForceOpenBanister f
    LEFT JOIN Employments e ON e.uCode = f.userCode
    WHERE f.openTm BETWEEN bgn AND fin AND (IFNULL(ruName, '') = '' OR f.userCode = ruName OR e.uName = ruName)
      AND (IFNULL(rdevadr, '') = '' OR f.devAdr = rdevadr)
      AND (IFNULL(risNormal, 0) <> 1 OR f.devAdr IN (SELECT PayStationID FROM PayStation))
    ORDER BY f.openTm, f.id;
END$$
DELIMITER ;
