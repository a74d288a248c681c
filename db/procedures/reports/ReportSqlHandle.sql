DELIMITER $$
-- Ticket reports. rtype 1 reads the history (TckBargainInfoHis, TckBargainInfoDetailHis), any other value the
-- current tables. Times come as 'yyyy-MM-dd HH:mm:ss' text, "" for no bound. The paged ones give rows rstartIndex
-- to rendIndex (1-based; rendIndex 0 or less = to the end), then the number of rows in all.

-- Tickets per day and entrance: entries, exits and takings.
CREATE PROCEDURE TckBargainInfo_GetDayListByEntranceByPage_WJ(rtype int, rinDevAdr varchar(50), rstartTm varchar(30),
    rendTm varchar(30), rstartIndex int, rendIndex int)
BEGIN
    DECLARE bgn datetime DEFAULT IFNULL(NULLIF(rstartTm, ''), '1000-01-01');
    DECLARE fin datetime DEFAULT IFNULL(NULLIF(rendTm, ''), '9999-12-31');
    DECLARE skip int DEFAULT GREATEST(IFNULL(rstartIndex, 0) - 1, 0);
    DECLARE take int DEFAULT IF(rendIndex > 0, GREATEST(rendIndex - skip, 0), 2147483647);
    DROP TEMPORARY TABLE IF EXISTS rpt;
    CREATE TEMPORARY TABLE rpt AS
        SELECT DATE(inTm) AS day, inDevAdr, COUNT(*) AS inNum, COUNT(outTm) AS outNum, IFNULL(SUM(realPay), 0) AS realPay
        FROM (SELECT inTm, inDevAdr, outTm, realPay FROM TckBargainInfoTemp WHERE IFNULL(rtype, 0) <> 1
              UNION ALL SELECT inTm, inDevAdr, outTm, realPay FROM TckBargainInfoHis WHERE rtype = 1) t
        WHERE inTm BETWEEN bgn AND fin AND (IFNULL(rinDevAdr, '') = '' OR inDevAdr = rinDevAdr)
        GROUP BY DATE(inTm), inDevAdr;
    SELECT * FROM rpt ORDER BY day, inDevAdr LIMIT skip, take;
    SELECT COUNT(*) FROM rpt;
    DROP TEMPORARY TABLE rpt;
END$$

-- Tickets per day and hour of entry (hours rstartHour to rendHour): entries, exits and takings.
CREATE PROCEDURE TckBargainInfo_GetHourReportByPage_WJ(rtype int, rinDevAdr varchar(50), rstartTm varchar(30),
    rendTm varchar(30), rstartHour int, rendHour int, rstartIndex int, rendIndex int)
BEGIN
    DECLARE bgn datetime DEFAULT IFNULL(NULLIF(rstartTm, ''), '1000-01-01');
    DECLARE fin datetime DEFAULT IFNULL(NULLIF(rendTm, ''), '9999-12-31');
    DECLARE skip int DEFAULT GREATEST(IFNULL(rstartIndex, 0) - 1, 0);
    DECLARE take int DEFAULT IF(rendIndex > 0, GREATEST(rendIndex - skip, 0), 2147483647);
    DROP TEMPORARY TABLE IF EXISTS rpt;
    CREATE TEMPORARY TABLE rpt AS
        SELECT DATE(inTm) AS day, HOUR(inTm) AS hour, COUNT(*) AS inNum, COUNT(outTm) AS outNum,
            IFNULL(SUM(realPay), 0) AS realPay
        FROM (SELECT inTm, inDevAdr, outTm, realPay FROM TckBargainInfoTemp WHERE IFNULL(rtype, 0) <> 1
              UNION ALL SELECT inTm, inDevAdr, outTm, realPay FROM TckBargainInfoHis WHERE rtype = 1) t
        WHERE inTm BETWEEN bgn AND fin AND (IFNULL(rinDevAdr, '') = '' OR inDevAdr = rinDevAdr)
          AND HOUR(inTm) BETWEEN IFNULL(rstartHour, 0) AND IFNULL(rendHour, 23)
        GROUP BY DATE(inTm), HOUR(inTm);
    SELECT * FROM rpt ORDER BY day, hour LIMIT skip, take;
    SELECT COUNT(*) FROM rpt;
    DROP TEMPORARY TABLE rpt;
END$$

-- TckBargainInfo_GetHourReportByPage_WJ, all rows.
CREATE PROCEDURE TckBargainInfo_GetHourReport_WJ(rtype int, rinDevAdr varchar(50), rstartTm varchar(30),
    rendTm varchar(30), rstartHour int, rendHour int)
BEGIN
    CALL TckBargainInfo_GetHourReportByPage_WJ(rtype, rinDevAdr, rstartTm, rendTm, rstartHour, rendHour, 0, 0);
END$$

-- One row over the tickets that entered between the two times and, when rtmSum is given, stayed at least rtmSum
-- minutes: tickets, exits, payments, amounts due and paid, average stay in minutes.
CREATE PROCEDURE BI_Summary_SH(rtype int, rinDevAdr varchar(50), rtmSum varchar(20), rstartTm varchar(30),
    rendTm varchar(30))
BEGIN
    DECLARE bgn datetime DEFAULT IFNULL(NULLIF(rstartTm, ''), '1000-01-01');
    DECLARE fin datetime DEFAULT IFNULL(NULLIF(rendTm, ''), '9999-12-31');
    SELECT COUNT(*) AS tckNum, COUNT(outTm) AS outNum, COUNT(payTm) AS payNum, IFNULL(SUM(shouldPay), 0) AS shouldPay,
        IFNULL(SUM(realPay), 0) AS realPay, AVG(TIMESTAMPDIFF(MINUTE, inTm, outTm)) AS avgStay
    FROM (SELECT inTm, inDevAdr, outTm, payTm, shouldPay, realPay FROM TckBargainInfoTemp WHERE IFNULL(rtype, 0) <> 1
          UNION ALL SELECT inTm, inDevAdr, outTm, payTm, shouldPay, realPay FROM TckBargainInfoHis WHERE rtype = 1) t
    WHERE inTm BETWEEN bgn AND fin AND (IFNULL(rinDevAdr, '') = '' OR inDevAdr = rinDevAdr)
      AND (IFNULL(rtmSum, '') = '' OR TIMESTAMPDIFF(MINUTE, inTm, outTm) >= CAST(rtmSum AS signed));
END$$

-- Tickets per day of entry, and how many of them stayed longer than rdwellTime minutes.
CREATE PROCEDURE TckBargainInfo_DailyCountSummary_WJ(rtype int, rinDevAdr varchar(50), rdwellTime varchar(20),
    rstartTm varchar(30), rendTm varchar(30), rstartIndex int, rendIndex int)
BEGIN
    DECLARE bgn datetime DEFAULT IFNULL(NULLIF(rstartTm, ''), '1000-01-01');
    DECLARE fin datetime DEFAULT IFNULL(NULLIF(rendTm, ''), '9999-12-31');
    DECLARE skip int DEFAULT GREATEST(IFNULL(rstartIndex, 0) - 1, 0);
    DECLARE take int DEFAULT IF(rendIndex > 0, GREATEST(rendIndex - skip, 0), 2147483647);
    DROP TEMPORARY TABLE IF EXISTS rpt;
    CREATE TEMPORARY TABLE rpt AS
        SELECT DATE(inTm) AS day, COUNT(*) AS tckNum,
            SUM(IFNULL(TIMESTAMPDIFF(MINUTE, inTm, outTm) > CAST(IFNULL(NULLIF(rdwellTime, ''), 0) AS signed), 0)) AS overNum
        FROM (SELECT inTm, inDevAdr, outTm FROM TckBargainInfoTemp WHERE IFNULL(rtype, 0) <> 1
              UNION ALL SELECT inTm, inDevAdr, outTm FROM TckBargainInfoHis WHERE rtype = 1) t
        WHERE inTm BETWEEN bgn AND fin AND (IFNULL(rinDevAdr, '') = '' OR inDevAdr = rinDevAdr)
        GROUP BY DATE(inTm);
    SELECT * FROM rpt ORDER BY day LIMIT skip, take;
    SELECT COUNT(*) FROM rpt;
    DROP TEMPORARY TABLE rpt;
END$$

-- The tickets matching the code (a part of it), the entrance and the entry, exit and payment windows.
CREATE PROCEDURE TckBargainInfo_GetListByPage_WJ(rtype int, rtckCode varchar(50), rinDevAdr varchar(50),
    rinTmS varchar(30), rinTmE varchar(30), routTmS varchar(30), routTmE varchar(30), rpayTmS varchar(30),
    rpayTmE varchar(30), rstartIndex int, rendIndex int)
BEGIN
    DECLARE skip int DEFAULT GREATEST(IFNULL(rstartIndex, 0) - 1, 0);
    DECLARE take int DEFAULT IF(rendIndex > 0, GREATEST(rendIndex - skip, 0), 2147483647);
    DROP TEMPORARY TABLE IF EXISTS rpt;
    CREATE TEMPORARY TABLE rpt AS
        SELECT * FROM (SELECT tckCode, inTm, inDevAdr, inCarNo, outTm, outDevAdr, payTm, payPcAdr, shouldPay, realPay
                       FROM TckBargainInfoTemp WHERE IFNULL(rtype, 0) <> 1
                       UNION ALL SELECT tckCode, inTm, inDevAdr, inCarNo, outTm, outDevAdr, payTm, payPcAdr, shouldPay, realPay
                       FROM TckBargainInfoHis WHERE rtype = 1) t
        WHERE (IFNULL(rtckCode, '') = '' OR tckCode LIKE CONCAT('%', rtckCode, '%'))
          AND (IFNULL(rinDevAdr, '') = '' OR inDevAdr = rinDevAdr)
          AND (IFNULL(rinTmS, '') = '' OR inTm >= rinTmS) AND (IFNULL(rinTmE, '') = '' OR inTm <= rinTmE)
          AND (IFNULL(routTmS, '') = '' OR outTm >= routTmS) AND (IFNULL(routTmE, '') = '' OR outTm <= routTmE)
          AND (IFNULL(rpayTmS, '') = '' OR payTm >= rpayTmS) AND (IFNULL(rpayTmE, '') = '' OR payTm <= rpayTmE);
    SELECT * FROM rpt ORDER BY inTm, tckCode LIMIT skip, take;
    SELECT COUNT(*) FROM rpt;
    DROP TEMPORARY TABLE rpt;
END$$

-- Ticket payments per day and pay device: payments, amounts due and paid.
CREATE PROCEDURE TckBargainInfoDetail_DailyAmountSummary_SH(rtype int, rpayDevAdr varchar(50), rstartTm varchar(30),
    rendTm varchar(30), rstartIndex int, rendIndex int)
BEGIN
    DECLARE bgn datetime DEFAULT IFNULL(NULLIF(rstartTm, ''), '1000-01-01');
    DECLARE fin datetime DEFAULT IFNULL(NULLIF(rendTm, ''), '9999-12-31');
    DECLARE skip int DEFAULT GREATEST(IFNULL(rstartIndex, 0) - 1, 0);
    DECLARE take int DEFAULT IF(rendIndex > 0, GREATEST(rendIndex - skip, 0), 2147483647);
    DROP TEMPORARY TABLE IF EXISTS rpt;
    CREATE TEMPORARY TABLE rpt AS
        SELECT DATE(payTm) AS day, payPcAdr, COUNT(*) AS payNum, SUM(shouldPay) AS shouldPay, SUM(realPay) AS realPay
        FROM (SELECT payTm, payPcAdr, shouldPay, realPay FROM TckBargainInfoDetailTemp WHERE IFNULL(rtype, 0) <> 1
              UNION ALL SELECT payTm, payPcAdr, shouldPay, realPay FROM TckBargainInfoDetailHis WHERE rtype = 1) d
        WHERE payTm BETWEEN bgn AND fin AND (IFNULL(rpayDevAdr, '') = '' OR payPcAdr = rpayDevAdr)
        GROUP BY DATE(payTm), payPcAdr;
    SELECT * FROM rpt ORDER BY day, payPcAdr LIMIT skip, take;
    SELECT COUNT(*) FROM rpt;
    DROP TEMPORARY TABLE rpt;
END$$
DELIMITER ;
