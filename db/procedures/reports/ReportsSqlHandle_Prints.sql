DELIMITER $$
-- Financial statistics (ReportsSqlHandle), continued: checkout reconciliation and the transaction printouts. The
-- printouts read the temporary cars' records of now (TmpCdInOutInfoTemp) or, in their _His_ twins, those moved to the
-- history (TmpCdInOutInfoHis); rpcAdr is the pay desk of the charges and the lane (device) of the entries and exits.

-- ETC deductions that left within the window, of the ETC card cdcode; checkouttype 0 or 1 takes those not uploaded
-- or uploaded (isUpload), any other value both.
CREATE PROCEDURE ETCCheckout_report_zl(startTm varchar(30), endTm varchar(30), cdcode varchar(20), checkouttype int)
BEGIN
    SELECT * FROM CarParkConsumptionReq
    WHERE ExitTime BETWEEN startTm AND endTm AND (IFNULL(cdcode, '') = '' OR CardId = cdcode)
      AND (checkouttype NOT IN (0, 1) OR isUpload = checkouttype)
    ORDER BY ExitTime;
END$$

-- Payments into the temporary cars' records (as the long-pay account credits them) within the window, of the card
-- cdcode; checkouttype is the pay kind (payTag), a negative one takes all.
CREATE PROCEDURE DragonCheckout_report_zl(startTm varchar(30), endTm varchar(30), cdcode varchar(20), checkouttype int)
BEGIN
    SELECT id, cd_id, serialNum, inCarNo, inTm, outTm, shouldPay, realPay, payTm, payTag, cashierCode, payPcAdr
    FROM TmpCdInOutInfoTemp
    WHERE payTm BETWEEN startTm AND endTm AND (IFNULL(cdcode, '') = '' OR cd_id = cdcode)
      AND (checkouttype < 0 OR payTag = checkouttype)
    ORDER BY payTm, id;
END$$

-- Bank-card (UnionPay) transactions with the payment they paid, paid within the window, of the card cdcode;
-- checkouttype 0 or 1 takes the payments not settled or settled (StatTag), any other value both.
CREATE PROCEDURE UnionpayCheckout_report_zl(startTm varchar(30), endTm varchar(30), cdcode varchar(20), checkouttype int)
BEGIN
    SELECT u.*, d.serialNum, d.cd_id, d.addMonLater, d.addMonReal, d.addMonUserCode, d.AddMsg AS payTm, d.StatTag
    FROM Unionpayinfo u JOIN AddMonToTmpDealTemp d ON d.id = u.AddMonId
    WHERE d.AddMsg BETWEEN startTm AND endTm AND (IFNULL(cdcode, '') = '' OR d.cd_id = cdcode)
      AND (checkouttype NOT IN (0, 1) OR d.StatTag = checkouttype)
    ORDER BY d.AddMsg, u.id;
END$$

CREATE PROCEDURE unionpayaccountinfo_GetList_ZL()
BEGIN
    SELECT * FROM unionpayaccountinfo ORDER BY id;
END$$

CREATE PROCEDURE unionpayinfo_GetList_ZL()
BEGIN
    SELECT * FROM Unionpayinfo ORDER BY id DESC;
END$$

-- The temporary cars that entered within rdealTm_in_bgn..rdealTm_in, or, when that pair is NULL, left within
-- rdealTm_out_bgn..rdealTm_out; rCardType is the card's kind (cdKdTag of AllCdInfo, 0 any), rcdCode part of the card.
CREATE PROCEDURE ACSReport_WBQ(rdealTm_in varchar(30), rdealTm_out varchar(30), rdealTm_in_bgn varchar(30),
    rdealTm_out_bgn varchar(30), rCardType int, rcdCode varchar(50))
BEGIN
    SELECT t.id, t.cd_id, t.inCarNo, t.inTm, t.inDevAdr, t.outTm, t.outDevAdr, t.leaveTm, t.shouldPay, t.realPay, c.cdKdTag
    FROM TmpCdInOutInfoTemp t LEFT JOIN AllCdInfo c ON c.cdId = t.cd_id
    WHERE IF(rdealTm_in IS NULL, t.outTm BETWEEN rdealTm_out_bgn AND rdealTm_out, t.inTm BETWEEN rdealTm_in_bgn AND rdealTm_in)
      AND (IFNULL(rCardType, 0) = 0 OR c.cdKdTag = rCardType) AND IFNULL(t.cd_id, '') LIKE CONCAT('%', IFNULL(rcdCode, ''), '%')
    ORDER BY IF(rdealTm_in IS NULL, t.outTm, t.inTm), t.id;
END$$

CREATE PROCEDURE ACSReport_His_ZL(rdealTm_in varchar(30), rdealTm_out varchar(30), rdealTm_in_bgn varchar(30),
    rdealTm_out_bgn varchar(30), rCardType int, rcdCode varchar(50))
BEGIN
    SELECT t.id, t.cd_id, t.inCarNo, t.inTm, t.inDevAdr, t.outTm, t.outDevAdr, t.leaveTm, t.shouldPay, t.realPay, c.cdKdTag
    FROM TmpCdInOutInfoHis t LEFT JOIN AllCdInfo c ON c.cdId = t.cd_id
    WHERE IF(rdealTm_in IS NULL, t.outTm BETWEEN rdealTm_out_bgn AND rdealTm_out, t.inTm BETWEEN rdealTm_in_bgn AND rdealTm_in)
      AND (IFNULL(rCardType, 0) = 0 OR c.cdKdTag = rCardType) AND IFNULL(t.cd_id, '') LIKE CONCAT('%', IFNULL(rcdCode, ''), '%')
    ORDER BY IF(rdealTm_in IS NULL, t.outTm, t.inTm), t.id;
END$$

-- The handovers of the day of rdealTm at the pay desk, with the cashier's name (the duty clearing list).
CREATE PROCEDURE LCReport_WBQ(rdealTm varchar(30), rpcAdr varchar(50))
BEGIN
    SELECT c.*, e.uName FROM ChgeUserInfo c LEFT JOIN Employments e ON e.uCode = c.userCode
    WHERE c.chgeTm >= DATE(rdealTm) AND c.chgeTm < DATE(rdealTm) + INTERVAL 1 DAY AND (IFNULL(rpcAdr, '') = '' OR c.pcAdr = rpcAdr)
    ORDER BY c.chgeTm, c.id;
END$$

-- The charges within the window at the pay desk, by day.
CREATE PROCEDURE SDReport_WBQ(rdealTm_less varchar(30), rdealTm_most varchar(30), rpcAdr varchar(50))
BEGIN
    SELECT DATE(payTm) AS dealDate, COUNT(*) AS dealNum, SUM(shouldPay) AS shouldPay, SUM(realPay) AS realPay
    FROM TmpCdInOutInfoTemp WHERE payTm BETWEEN rdealTm_less AND rdealTm_most AND (IFNULL(rpcAdr, '') = '' OR payPcAdr = rpcAdr)
    GROUP BY DATE(payTm) ORDER BY dealDate;
END$$

CREATE PROCEDURE SDReport_His_ZL(rdealTm_less varchar(30), rdealTm_most varchar(30), rpcAdr varchar(50))
BEGIN
    SELECT DATE(payTm) AS dealDate, COUNT(*) AS dealNum, SUM(shouldPay) AS shouldPay, SUM(realPay) AS realPay
    FROM TmpCdInOutInfoHis WHERE payTm BETWEEN rdealTm_less AND rdealTm_most AND (IFNULL(rpcAdr, '') = '' OR payPcAdr = rpcAdr)
    GROUP BY DATE(payTm) ORDER BY dealDate;
END$$

-- The charges within the window at the pay desk, one by one.
CREATE PROCEDURE SRReport_WBQ(rdealTm_less varchar(30), rdealTm_most varchar(30), rpcAdr varchar(50))
BEGIN
    SELECT id, cd_id, inCarNo, inTm, outTm, leaveTm, shouldPay, realPay, payTm, payPcAdr, cashierCode FROM TmpCdInOutInfoTemp
    WHERE payTm BETWEEN rdealTm_less AND rdealTm_most AND (IFNULL(rpcAdr, '') = '' OR payPcAdr = rpcAdr)
    ORDER BY payTm, id;
END$$

CREATE PROCEDURE SRReport_His_ZL(rdealTm_less varchar(30), rdealTm_most varchar(30), rpcAdr varchar(50))
BEGIN
    SELECT id, cd_id, inCarNo, inTm, outTm, leaveTm, shouldPay, realPay, payTm, payPcAdr, cashierCode FROM TmpCdInOutInfoHis
    WHERE payTm BETWEEN rdealTm_less AND rdealTm_most AND (IFNULL(rpcAdr, '') = '' OR payPcAdr = rpcAdr)
    ORDER BY payTm, id;
END$$

-- The charges within the window at the pay desk, by cashier.
CREATE PROCEDURE DSDReport_ZL(rdealTm_less varchar(30), rdealTm_most varchar(30), rpcAdr varchar(50))
BEGIN
    SELECT t.cashierCode, MAX(e.uName) AS uName, COUNT(*) AS dealNum, SUM(t.shouldPay) AS shouldPay, SUM(t.realPay) AS realPay
    FROM TmpCdInOutInfoTemp t LEFT JOIN Employments e ON e.uCode = t.cashierCode
    WHERE t.payTm BETWEEN rdealTm_less AND rdealTm_most AND (IFNULL(rpcAdr, '') = '' OR t.payPcAdr = rpcAdr)
    GROUP BY t.cashierCode ORDER BY t.cashierCode;
END$$

CREATE PROCEDURE DSDReport_His_ZL(rdealTm_less varchar(30), rdealTm_most varchar(30), rpcAdr varchar(50))
BEGIN
    SELECT t.cashierCode, MAX(e.uName) AS uName, COUNT(*) AS dealNum, SUM(t.shouldPay) AS shouldPay, SUM(t.realPay) AS realPay
    FROM TmpCdInOutInfoHis t LEFT JOIN Employments e ON e.uCode = t.cashierCode
    WHERE t.payTm BETWEEN rdealTm_less AND rdealTm_most AND (IFNULL(rpcAdr, '') = '' OR t.payPcAdr = rpcAdr)
    GROUP BY t.cashierCode ORDER BY t.cashierCode;
END$$

-- Entries and exits within the window at the lane, by day.
CREATE PROCEDURE DSEReport_ZL(rdealTm_less varchar(30), rdealTm_most varchar(30), rpcAdr varchar(50))
BEGIN
    SELECT DATE(tm) AS dealDate, SUM(k = 0) AS inNum, SUM(k = 1) AS outNum
    FROM (SELECT 0 AS k, inTm AS tm, inDevAdr AS dev FROM TmpCdInOutInfoTemp UNION ALL SELECT 1, outTm, outDevAdr FROM TmpCdInOutInfoTemp) x
    WHERE tm BETWEEN rdealTm_less AND rdealTm_most AND (IFNULL(rpcAdr, '') = '' OR dev = rpcAdr)
    GROUP BY DATE(tm) ORDER BY dealDate;
END$$

CREATE PROCEDURE DSEReport_His_ZL(rdealTm_less varchar(30), rdealTm_most varchar(30), rpcAdr varchar(50))
BEGIN
    SELECT DATE(tm) AS dealDate, SUM(k = 0) AS inNum, SUM(k = 1) AS outNum
    FROM (SELECT 0 AS k, inTm AS tm, inDevAdr AS dev FROM TmpCdInOutInfoHis UNION ALL SELECT 1, outTm, outDevAdr FROM TmpCdInOutInfoHis) x
    WHERE tm BETWEEN rdealTm_less AND rdealTm_most AND (IFNULL(rpcAdr, '') = '' OR dev = rpcAdr)
    GROUP BY DATE(tm) ORDER BY dealDate;
END$$

-- The cars that left within the window through the lane, one by one.
CREATE PROCEDURE DSExitReport_ZL(rdealTm_less varchar(30), rdealTm_most varchar(30), rpcAdr varchar(50))
BEGIN
    SELECT id, cd_id, inCarNo, inTm, inDevAdr, outTm, outDevAdr, leaveTm, shouldPay, realPay FROM TmpCdInOutInfoTemp
    WHERE outTm BETWEEN rdealTm_less AND rdealTm_most AND (IFNULL(rpcAdr, '') = '' OR outDevAdr = rpcAdr)
    ORDER BY outTm, id;
END$$

CREATE PROCEDURE DSExitReport_His_ZL(rdealTm_less varchar(30), rdealTm_most varchar(30), rpcAdr varchar(50))
BEGIN
    SELECT id, cd_id, inCarNo, inTm, inDevAdr, outTm, outDevAdr, leaveTm, shouldPay, realPay FROM TmpCdInOutInfoHis
    WHERE outTm BETWEEN rdealTm_less AND rdealTm_most AND (IFNULL(rpcAdr, '') = '' OR outDevAdr = rpcAdr)
    ORDER BY outTm, id;
END$$

-- The entries and exits within the window at the lane, as one journal (inOutTag 0 entry, 1 exit) in time order.
CREATE PROCEDURE DSEntryexitReport_ZL(rdealTm_less varchar(30), rdealTm_most varchar(30), rpcAdr varchar(50))
BEGIN
    SELECT * FROM (SELECT 0 AS inOutTag, inTm AS dealTm, inDevAdr AS devAdr, inCarNo AS carNo, cd_id, id FROM TmpCdInOutInfoTemp
          UNION ALL SELECT 1, outTm, outDevAdr, IFNULL(outCarNo, inCarNo), cd_id, id FROM TmpCdInOutInfoTemp) x
    WHERE dealTm BETWEEN rdealTm_less AND rdealTm_most AND (IFNULL(rpcAdr, '') = '' OR devAdr = rpcAdr)
    ORDER BY dealTm, id, inOutTag;
END$$

CREATE PROCEDURE DSEntryexitReport_His_ZL(rdealTm_less varchar(30), rdealTm_most varchar(30), rpcAdr varchar(50))
BEGIN
    SELECT * FROM (SELECT 0 AS inOutTag, inTm AS dealTm, inDevAdr AS devAdr, inCarNo AS carNo, cd_id, id FROM TmpCdInOutInfoHis
          UNION ALL SELECT 1, outTm, outDevAdr, inCarNo, cd_id, id FROM TmpCdInOutInfoHis) x
    WHERE dealTm BETWEEN rdealTm_less AND rdealTm_most AND (IFNULL(rpcAdr, '') = '' OR devAdr = rpcAdr)
    ORDER BY dealTm, id, inOutTag;
END$$

-- The charges within the window by cashier and pay desk, for the cashier rchshier and the pay desk rlane.
CREATE PROCEDURE Counttotal_WBQ(rdealTm_less varchar(30), rdealTm_most varchar(30), rchshier varchar(50), rlane varchar(200))
BEGIN
    SELECT cashierCode, payPcAdr, COUNT(*) AS dealNum, SUM(shouldPay) AS shouldPay, SUM(realPay) AS realPay
    FROM TmpCdInOutInfoTemp
    WHERE payTm BETWEEN rdealTm_less AND rdealTm_most AND (IFNULL(rchshier, '') = '' OR cashierCode = rchshier)
      AND (IFNULL(rlane, '') = '' OR payPcAdr = rlane)
    GROUP BY cashierCode, payPcAdr ORDER BY cashierCode, payPcAdr;
END$$

-- The invoices made within the window, with the payment they were made for, of its cashier and pay station.
CREATE PROCEDURE InvoiceReport_Tao(rdealTm_less varchar(30), rdealTm_most varchar(30), rcashier varchar(50), rlane varchar(50))
BEGIN
    SELECT i.id, i.InvoiceNo, i.UserId, i.UserName, i.PaySerialNum, i.CTime, d.cd_id, d.addMonReal, d.addMonUserCode, d.AddMsg1
    FROM Invoice_UserInfo i LEFT JOIN AddMonToTmpDealTemp d ON d.serialNum = i.PaySerialNum
    WHERE i.CTime BETWEEN rdealTm_less AND rdealTm_most AND (IFNULL(rcashier, '') = '' OR d.addMonUserCode = rcashier)
      AND (IFNULL(rlane, '') = '' OR d.AddMsg1 = rlane)
    ORDER BY i.CTime, i.id;
END$$
DELIMITER ;
