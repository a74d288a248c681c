DELIMITER $$
-- Summaries of the ticket payments (TckBargainInfoDetailTemp; _His: TckBargainInfoDetailHis) and cashier shifts.
-- Times come as 'yyyy-MM-dd HH:mm:ss' text, "" for no bound; an empty cashier (rUcode, rchshier: the paying
-- user addMonUserCode) or lane (rPayPC, rlane: the pay device payPcAdr) means all.

-- Per day: payments, amounts due and paid, discounts.
CREATE PROCEDURE DailySummaryReport_WBQ(rStartTm varchar(30), rEndTm varchar(30), rUcode varchar(50),
    rPayPC varchar(50))
BEGIN
    DECLARE bgn datetime DEFAULT IFNULL(NULLIF(rStartTm, ''), '1000-01-01');
    DECLARE fin datetime DEFAULT IFNULL(NULLIF(rEndTm, ''), '9999-12-31');
    SELECT DATE(payTm) AS day,
        COUNT(*) AS payNum, SUM(shouldPay) AS shouldPay, SUM(realPay) AS realPay, SUM(shouldPay - realPay) AS discount
    FROM TckBargainInfoDetailTemp
    WHERE payTm BETWEEN bgn AND fin AND (IFNULL(rUcode, '') = '' OR addMonUserCode = rUcode)
      AND (IFNULL(rPayPC, '') = '' OR payPcAdr = rPayPC)
    GROUP BY DATE(payTm)
    ORDER BY day;
END$$

-- Per week (from Monday): payments, amounts due and paid, discounts.
CREATE PROCEDURE WeeklySummaryReport_WBQ(rStartTm varchar(30), rEndTm varchar(30), rUcode varchar(50),
    rPayPC varchar(50))
BEGIN
    DECLARE bgn datetime DEFAULT IFNULL(NULLIF(rStartTm, ''), '1000-01-01');
    DECLARE fin datetime DEFAULT IFNULL(NULLIF(rEndTm, ''), '9999-12-31');
    SELECT DATE(payTm) - INTERVAL WEEKDAY(payTm) DAY AS week,
        COUNT(*) AS payNum, SUM(shouldPay) AS shouldPay, SUM(realPay) AS realPay, SUM(shouldPay - realPay) AS discount
    FROM TckBargainInfoDetailTemp
    WHERE payTm BETWEEN bgn AND fin AND (IFNULL(rUcode, '') = '' OR addMonUserCode = rUcode)
      AND (IFNULL(rPayPC, '') = '' OR payPcAdr = rPayPC)
    GROUP BY DATE(payTm) - INTERVAL WEEKDAY(payTm) DAY
    ORDER BY week;
END$$

-- Per month: payments, amounts due and paid, discounts.
CREATE PROCEDURE MonthlySalesSummaryReport_WBQ(rStartTm varchar(30), rEndTm varchar(30), rUcode varchar(50),
    rPayPC varchar(50))
BEGIN
    DECLARE bgn datetime DEFAULT IFNULL(NULLIF(rStartTm, ''), '1000-01-01');
    DECLARE fin datetime DEFAULT IFNULL(NULLIF(rEndTm, ''), '9999-12-31');
    SELECT DATE_FORMAT(payTm, '%Y-%m') AS month,
        COUNT(*) AS payNum, SUM(shouldPay) AS shouldPay, SUM(realPay) AS realPay, SUM(shouldPay - realPay) AS discount
    FROM TckBargainInfoDetailTemp
    WHERE payTm BETWEEN bgn AND fin AND (IFNULL(rUcode, '') = '' OR addMonUserCode = rUcode)
      AND (IFNULL(rPayPC, '') = '' OR payPcAdr = rPayPC)
    GROUP BY DATE_FORMAT(payTm, '%Y-%m')
    ORDER BY month;
END$$

-- One row of totals: payments, amounts due and paid, discounts, change given.
CREATE PROCEDURE Counttotal_ZL(rdealTm_less varchar(30), rdealTm_most varchar(30), rchshier varchar(50),
    rlane varchar(50))
BEGIN
    DECLARE bgn datetime DEFAULT IFNULL(NULLIF(rdealTm_less, ''), '1000-01-01');
    DECLARE fin datetime DEFAULT IFNULL(NULLIF(rdealTm_most, ''), '9999-12-31');
    SELECT COUNT(*) AS payNum, SUM(shouldPay) AS shouldPay, SUM(realPay) AS realPay,
        SUM(shouldPay - realPay) AS discount, IFNULL(SUM(oddChange), 0) AS oddChange
    FROM TckBargainInfoDetailTemp
    WHERE payTm BETWEEN bgn AND fin AND (IFNULL(rchshier, '') = '' OR addMonUserCode = rchshier)
      AND (IFNULL(rlane, '') = '' OR payPcAdr = rlane);
END$$

-- The payments one by one.
CREATE PROCEDURE ParkingFee_Report_ZL(rdealTm_less varchar(30), rdealTm_most varchar(30), rchshier varchar(50),
    rlane varchar(50))
BEGIN
    DECLARE bgn datetime DEFAULT IFNULL(NULLIF(rdealTm_less, ''), '1000-01-01');
    DECLARE fin datetime DEFAULT IFNULL(NULLIF(rdealTm_most, ''), '9999-12-31');
    SELECT id, serialNum, tckCode, payTm, payPcAdr, addMonUserCode, payMode, shouldPay, realPay, oddChange
    FROM TckBargainInfoDetailTemp
    WHERE payTm BETWEEN bgn AND fin AND (IFNULL(rchshier, '') = '' OR addMonUserCode = rchshier)
      AND (IFNULL(rlane, '') = '' OR payPcAdr = rlane)
    ORDER BY payTm, id;
END$$

CREATE PROCEDURE WeeklySummaryReport_His_ZL(rStartTm varchar(30), rEndTm varchar(30), rUcode varchar(50),
    rPayPC varchar(50))
BEGIN
    DECLARE bgn datetime DEFAULT IFNULL(NULLIF(rStartTm, ''), '1000-01-01');
    DECLARE fin datetime DEFAULT IFNULL(NULLIF(rEndTm, ''), '9999-12-31');
    SELECT DATE(payTm) - INTERVAL WEEKDAY(payTm) DAY AS week,
        COUNT(*) AS payNum, SUM(shouldPay) AS shouldPay, SUM(realPay) AS realPay, SUM(shouldPay - realPay) AS discount
    FROM TckBargainInfoDetailHis
    WHERE payTm BETWEEN bgn AND fin AND (IFNULL(rUcode, '') = '' OR addMonUserCode = rUcode)
      AND (IFNULL(rPayPC, '') = '' OR payPcAdr = rPayPC)
    GROUP BY DATE(payTm) - INTERVAL WEEKDAY(payTm) DAY
    ORDER BY week;
END$$

CREATE PROCEDURE MonthlySalesSummaryReport_His_ZL(rStartTm varchar(30), rEndTm varchar(30), rUcode varchar(50),
    rPayPC varchar(50))
BEGIN
    DECLARE bgn datetime DEFAULT IFNULL(NULLIF(rStartTm, ''), '1000-01-01');
    DECLARE fin datetime DEFAULT IFNULL(NULLIF(rEndTm, ''), '9999-12-31');
    SELECT DATE_FORMAT(payTm, '%Y-%m') AS month,
        COUNT(*) AS payNum, SUM(shouldPay) AS shouldPay, SUM(realPay) AS realPay, SUM(shouldPay - realPay) AS discount
    FROM TckBargainInfoDetailHis
    WHERE payTm BETWEEN bgn AND fin AND (IFNULL(rUcode, '') = '' OR addMonUserCode = rUcode)
      AND (IFNULL(rPayPC, '') = '' OR payPcAdr = rPayPC)
    GROUP BY DATE_FORMAT(payTm, '%Y-%m')
    ORDER BY month;
END$$

CREATE PROCEDURE Counttotal_His_ZL(rdealTm_less varchar(30), rdealTm_most varchar(30), rchshier varchar(50),
    rlane varchar(50))
BEGIN
    DECLARE bgn datetime DEFAULT IFNULL(NULLIF(rdealTm_less, ''), '1000-01-01');
    DECLARE fin datetime DEFAULT IFNULL(NULLIF(rdealTm_most, ''), '9999-12-31');
    SELECT COUNT(*) AS payNum, SUM(shouldPay) AS shouldPay, SUM(realPay) AS realPay,
        SUM(shouldPay - realPay) AS discount, IFNULL(SUM(oddChange), 0) AS oddChange
    FROM TckBargainInfoDetailHis
    WHERE payTm BETWEEN bgn AND fin AND (IFNULL(rchshier, '') = '' OR addMonUserCode = rchshier)
      AND (IFNULL(rlane, '') = '' OR payPcAdr = rlane);
END$$

CREATE PROCEDURE ParkingFee_Report_His_ZL(rdealTm_less varchar(30), rdealTm_most varchar(30), rchshier varchar(50),
    rlane varchar(50))
BEGIN
    DECLARE bgn datetime DEFAULT IFNULL(NULLIF(rdealTm_less, ''), '1000-01-01');
    DECLARE fin datetime DEFAULT IFNULL(NULLIF(rdealTm_most, ''), '9999-12-31');
    SELECT id, serialNum, tckCode, payTm, payPcAdr, addMonUserCode, payMode, shouldPay, realPay, oddChange
    FROM TckBargainInfoDetailHis
    WHERE payTm BETWEEN bgn AND fin AND (IFNULL(rchshier, '') = '' OR addMonUserCode = rchshier)
      AND (IFNULL(rlane, '') = '' OR payPcAdr = rlane)
    ORDER BY payTm, id;
END$$

-- The coupons used between the two times, with the payment they went with (its cashier and lane).
CREATE PROCEDURE CouponsTransaction_Report_ZL(rdealTm_less varchar(30), rdealTm_most varchar(30), rchshier varchar(50),
    rlane varchar(50))
BEGIN
    DECLARE bgn datetime DEFAULT IFNULL(NULLIF(rdealTm_less, ''), '1000-01-01');
    DECLARE fin datetime DEFAULT IFNULL(NULLIF(rdealTm_most, ''), '9999-12-31');
    SELECT c.serialNum, c.tckCode, c.name, c.CouponNum, c.Price, c.TotalMoney, c.DealTime FROM CouponBargainInfoTemp c
    WHERE c.DealTime BETWEEN bgn AND fin
      AND (IFNULL(rchshier, '') = '' AND IFNULL(rlane, '') = '' OR EXISTS (SELECT 1 FROM TckBargainInfoDetailTemp d
          WHERE d.serialNum = c.serialNum AND (IFNULL(rchshier, '') = '' OR d.addMonUserCode = rchshier)
            AND (IFNULL(rlane, '') = '' OR d.payPcAdr = rlane)))
    ORDER BY c.DealTime, c.id;
END$$

CREATE PROCEDURE CouponsTransaction_Report_His_ZL(rdealTm_less varchar(30), rdealTm_most varchar(30),
    rchshier varchar(50),
    rlane varchar(50))
BEGIN
    DECLARE bgn datetime DEFAULT IFNULL(NULLIF(rdealTm_less, ''), '1000-01-01');
    DECLARE fin datetime DEFAULT IFNULL(NULLIF(rdealTm_most, ''), '9999-12-31');
    SELECT c.serialNum, c.tckCode, c.name, c.CouponNum, c.Price, c.TotalMoney,
        c.statDate AS DealTime FROM CouponBargainInfoHis c
    WHERE c.statDate BETWEEN bgn AND fin
      AND (IFNULL(rchshier, '') = '' AND IFNULL(rlane, '') = '' OR EXISTS (SELECT 1 FROM TckBargainInfoDetailHis d
          WHERE d.serialNum = c.serialNum AND (IFNULL(rchshier, '') = '' OR d.addMonUserCode = rchshier)
            AND (IFNULL(rlane, '') = '' OR d.payPcAdr = rlane)))
    ORDER BY c.statDate, c.serialNum;
END$$

-- Per cashier and lane: payments, amounts due and paid, discounts, change given.
CREATE PROCEDURE GetShiftSummary_Tao(rdealTm_less varchar(30), rdealTm_most varchar(30), rchshier varchar(50),
    rlane varchar(50))
BEGIN
    DECLARE bgn datetime DEFAULT IFNULL(NULLIF(rdealTm_less, ''), '1000-01-01');
    DECLARE fin datetime DEFAULT IFNULL(NULLIF(rdealTm_most, ''), '9999-12-31');
    SELECT addMonUserCode, payPcAdr, COUNT(*) AS payNum, SUM(shouldPay) AS shouldPay, SUM(realPay) AS realPay,
        SUM(shouldPay - realPay) AS discount, SUM(oddChange) AS oddChange
    FROM TckBargainInfoDetailTemp
    WHERE payTm BETWEEN bgn AND fin AND (IFNULL(rchshier, '') = '' OR addMonUserCode = rchshier)
      AND (IFNULL(rlane, '') = '' OR payPcAdr = rlane)
    GROUP BY addMonUserCode, payPcAdr ORDER BY addMonUserCode, payPcAdr;
END$$

-- Per entrance: the tickets that entered between the two times and are not paid yet (entry user rUcode, entrance
-- rPayPC; empty = all).
CREATE PROCEDURE BeforePaymentSummaryReport_WBQ(rStartTm varchar(30), rEndTm varchar(30), rUcode varchar(50),
    rPayPC varchar(50))
BEGIN
    DECLARE bgn datetime DEFAULT IFNULL(NULLIF(rStartTm, ''), '1000-01-01');
    DECLARE fin datetime DEFAULT IFNULL(NULLIF(rEndTm, ''), '9999-12-31');
    SELECT inDevAdr, COUNT(*) AS tckNum, IFNULL(SUM(shouldPay), 0) AS shouldPay FROM TckBargainInfoTemp
    WHERE inTm BETWEEN bgn AND fin AND payTag = 0 AND (IFNULL(rUcode, '') = '' OR inUserCode = rUcode)
      AND (IFNULL(rPayPC, '') = '' OR inDevAdr = rPayPC)
    GROUP BY inDevAdr ORDER BY inDevAdr;
END$$

-- The cashier shifts that ended between the two times (cashier rUcode, pay device rPayPC; empty = all), with their
-- counts and takings.
CREATE PROCEDURE GetCashierShiftReport_Tao(rStartTm varchar(30), rEndTm varchar(30), rUcode varchar(50),
    rPayPC varchar(50))
BEGIN
    DECLARE bgn datetime DEFAULT IFNULL(NULLIF(rStartTm, ''), '1000-01-01');
    DECLARE fin datetime DEFAULT IFNULL(NULLIF(rEndTm, ''), '9999-12-31');
    SELECT id, userCode, pcAdr, loginTm, chgeTm, tckDealNum, tckRealMon, tmpCdDealNum, tmpCdRealMon, monCdRealMon,
        addMonRealMon, numCdNewRealMon + numCdOldRealMon AS numCdRealMon,
        tckRealMon + tmpCdRealMon + monCdRealMon + addMonRealMon + numCdNewRealMon + numCdOldRealMon + VIPCdRealMon
            + cityCdRealMon AS realMon
    FROM ChgeUserInfo
    WHERE chgeTm BETWEEN bgn AND fin AND (IFNULL(rUcode, '') = '' OR userCode = rUcode)
      AND (IFNULL(rPayPC, '') = '' OR pcAdr = rPayPC)
    ORDER BY chgeTm, id;
END$$
DELIMITER ;
