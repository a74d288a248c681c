DELIMITER $$
-- Financial statistics (ReportsSqlHandle), continued: inner-area records, pay-station cash, daily deals, flow counts.

-- The inner-area temporary records (now, TmpCdInOutInforTemp) that entered within the window, of the cashier ruCode,
-- with the plate containing rcarNo, of the card kind named rCdKdName (the kind of the temporary card); rFlag 0 takes
-- the cars still inside, 1 those out (dealTag), any other value both.
CREATE PROCEDURE TmpCdInOutInforTemp_Report_WBQ(ruCode varchar(10), rinoutStTm varchar(30), rinoutEdTm varchar(30),
    rcarNo varchar(50), rFlag int, rCdKdName varchar(10))
BEGIN
    SELECT t.*, k.name AS CdKdName
    FROM TmpCdInOutInforTemp t LEFT JOIN TmpCdBscInfo b ON b.cdId = t.cd_id LEFT JOIN TmpCdKdInfo k ON k.id = b.kd_id
    WHERE t.inTm BETWEEN rinoutStTm AND rinoutEdTm AND (IFNULL(ruCode, '') = '' OR t.cashierCode = ruCode)
      AND IFNULL(t.inCarNo, '') LIKE CONCAT('%', IFNULL(rcarNo, ''), '%') AND (rFlag NOT IN (0, 1) OR t.dealTag = rFlag)
      AND (IFNULL(rCdKdName, '') = '' OR k.name = rCdKdName)
    ORDER BY t.inTm, t.Id;
END$$

-- The same of the records settled (TmpCdInOutInforHis), also by who settled them (rstatCode) and when.
CREATE PROCEDURE TmpCdInOutInforHis_Report_WBQ(ruCode varchar(10), rinoutStTm varchar(30), rinoutEdTm varchar(30),
    rcarNo varchar(50), rFlag int, rCdKdName varchar(10), rstatStTm varchar(30), rstatEdTm varchar(30), rstatCode varchar(10))
BEGIN
    SELECT t.*, k.name AS CdKdName
    FROM TmpCdInOutInforHis t LEFT JOIN TmpCdBscInfo b ON b.cdId = t.cd_id LEFT JOIN TmpCdKdInfo k ON k.id = b.kd_id
    WHERE t.inTm BETWEEN rinoutStTm AND rinoutEdTm AND (IFNULL(ruCode, '') = '' OR t.cashierCode = ruCode)
      AND IFNULL(t.inCarNo, '') LIKE CONCAT('%', IFNULL(rcarNo, ''), '%') AND (rFlag NOT IN (0, 1) OR t.dealTag = rFlag)
      AND (IFNULL(rCdKdName, '') = '' OR k.name = rCdKdName) AND t.statTm BETWEEN rstatStTm AND rstatEdTm
      AND (IFNULL(rstatCode, '') = '' OR t.statCode = rstatCode)
    ORDER BY t.inTm, t.Id;
END$$

-- The inner-area records, now and settled, that entered within the window, by month: count, due and paid.
CREATE PROCEDURE TmpCdInOutInforYear_Report_WBQ(ruCode varchar(10), rinoutStTm varchar(30), rinoutEdTm varchar(30),
    rcarNo varchar(50), rCdKdName varchar(10))
BEGIN
    SELECT DATE_FORMAT(t.inTm, '%Y-%m') AS dealMonth, COUNT(*) AS dealNum, SUM(t.shouldPay) AS shouldPay, SUM(t.realPay) AS realPay
    FROM (SELECT cd_id, inTm, inCarNo, cashierCode, shouldPay, realPay FROM TmpCdInOutInforTemp
          UNION ALL SELECT cd_id, inTm, inCarNo, cashierCode, shouldPay, realPay FROM TmpCdInOutInforHis) t
        LEFT JOIN TmpCdBscInfo b ON b.cdId = t.cd_id LEFT JOIN TmpCdKdInfo k ON k.id = b.kd_id
    WHERE t.inTm BETWEEN rinoutStTm AND rinoutEdTm AND (IFNULL(ruCode, '') = '' OR t.cashierCode = ruCode)
      AND IFNULL(t.inCarNo, '') LIKE CONCAT('%', IFNULL(rcarNo, ''), '%') AND (IFNULL(rCdKdName, '') = '' OR k.name = rCdKdName)
    GROUP BY DATE_FORMAT(t.inTm, '%Y-%m') ORDER BY dealMonth;
END$$

-- Settles the inner-area records that TmpCdInOutInforTemp_Report_WBQ lists for the same filters: they move to
-- TmpCdInOutInforHis, marked with the settling operator rPayUcode and the time. The first cell is 0.
CREATE PROCEDURE AccountTempToHis_WBQ(rPayUcode varchar(10), ruCode varchar(10), rinoutStTm varchar(30),
    rinoutEdTm varchar(30), rcarNo varchar(50), rFlag int, rCdKdName varchar(10))
BEGIN
    INSERT INTO TmpCdInOutInforHis (Id, cd_id, serialNum, inTm, inPic, phone, inCarNo, inDevAdr, inUserCode, outTm, outPic,
        outCarNo, outDevAdr, outUserCode, leaveTm, shouldPay, realPay, ptickets, discost, other, cashierCode, payTm, payPcAdr,
        remarks, payTag, dealTag, statTag, deadline, depositTag, ParkID, accountTag, payAccount, payMon, statCode, statTm)
    SELECT t.Id, t.cd_id, t.serialNum, t.inTm, t.inPic, t.phone, t.inCarNo, t.inDevAdr, t.inUserCode, t.outTm, t.outPic,
        t.outCarNo, t.outDevAdr, t.outUserCode, t.leaveTm, t.shouldPay, t.realPay, t.ptickets, t.discost, t.other,
        t.cashierCode, t.payTm, t.payPcAdr, t.remarks, t.payTag, t.dealTag, t.statTag, t.deadline, t.depositTag, t.ParkID,
        t.accountTag, t.payAccount, t.payMon, rPayUcode, NOW()
    FROM TmpCdInOutInforTemp t LEFT JOIN TmpCdBscInfo b ON b.cdId = t.cd_id LEFT JOIN TmpCdKdInfo k ON k.id = b.kd_id
    WHERE t.inTm BETWEEN rinoutStTm AND rinoutEdTm AND (IFNULL(ruCode, '') = '' OR t.cashierCode = ruCode)
      AND IFNULL(t.inCarNo, '') LIKE CONCAT('%', IFNULL(rcarNo, ''), '%') AND (rFlag NOT IN (0, 1) OR t.dealTag = rFlag)
      AND (IFNULL(rCdKdName, '') = '' OR k.name = rCdKdName);
    DELETE FROM TmpCdInOutInforTemp WHERE Id IN (SELECT Id FROM TmpCdInOutInforHis);
    SELECT 0;
END$$

-- Marks the inner-area record of the serial number as paid into the account; the first cell is the number marked.
CREATE PROCEDURE TmpCdInOutInforTemp_UpdateAccountTag_Tao(rPayAccount varchar(50), rPayMon decimal(18,2), rSerialNum varchar(50))
BEGIN
    UPDATE TmpCdInOutInforTemp SET accountTag = 1, payAccount = rPayAccount, payMon = rPayMon WHERE serialNum = rSerialNum;
    SELECT ROW_COUNT();
END$$

-- The pay stations' cash records of the table rtable (one of the eight below) within the window, of the operator
-- rucode and the pay station rpaystationid. Called by the *_dev_info_*_report_ZL procedures below.
CREATE PROCEDURE dev_info_report_Get_ZL(rtable varchar(30), rucode varchar(20), startTm varchar(30), endTm varchar(30),
    rpaystationid varchar(20))
BEGIN
    SET @sql = CONCAT('SELECT * FROM ', rtable, ' WHERE dealTm BETWEEN ? AND ? AND (? = '''' OR uCode = ?)',
        ' AND (? = '''' OR devAdr = ?) ORDER BY dealTm, id');
    SET @b = startTm, @e = endTm, @u = IFNULL(rucode, ''), @p = IFNULL(rpaystationid, '');
    PREPARE st FROM @sql;
    EXECUTE st USING @b, @e, @u, @u, @p, @p;
    DEALLOCATE PREPARE st;
END$$

CREATE PROCEDURE add_coin_dev_info_tmp_report_ZL(rucode varchar(20), startTm varchar(30), endTm varchar(30), rpaystationid varchar(20))
BEGIN
    CALL dev_info_report_Get_ZL('add_coin_dev_info_tmp', rucode, startTm, endTm, rpaystationid);
END$$

CREATE PROCEDURE add_coin_dev_info_his_report_ZL(rucode varchar(20), startTm varchar(30), endTm varchar(30), rpaystationid varchar(20))
BEGIN
    CALL dev_info_report_Get_ZL('add_coin_dev_info_his', rucode, startTm, endTm, rpaystationid);
END$$

CREATE PROCEDURE add_cash_dev_info_tmp_report_ZL(rucode varchar(20), startTm varchar(30), endTm varchar(30), rpaystationid varchar(20))
BEGIN
    CALL dev_info_report_Get_ZL('add_cash_dev_info_tmp', rucode, startTm, endTm, rpaystationid);
END$$

CREATE PROCEDURE add_cash_dev_info_his_report_ZL(rucode varchar(20), startTm varchar(30), endTm varchar(30), rpaystationid varchar(20))
BEGIN
    CALL dev_info_report_Get_ZL('add_cash_dev_info_his', rucode, startTm, endTm, rpaystationid);
END$$

CREATE PROCEDURE clear_cash_dev_info_tmp_report_ZL(rucode varchar(20), startTm varchar(30), endTm varchar(30), rpaystationid varchar(20))
BEGIN
    CALL dev_info_report_Get_ZL('clear_cash_dev_info_tmp', rucode, startTm, endTm, rpaystationid);
END$$

CREATE PROCEDURE clear_cash_dev_info_his_report_ZL(rucode varchar(20), startTm varchar(30), endTm varchar(30), rpaystationid varchar(20))
BEGIN
    CALL dev_info_report_Get_ZL('clear_cash_dev_info_his', rucode, startTm, endTm, rpaystationid);
END$$

CREATE PROCEDURE clear_coin_dev_info_tmp_report_ZL(rucode varchar(20), startTm varchar(30), endTm varchar(30), rpaystationid varchar(20))
BEGIN
    CALL dev_info_report_Get_ZL('clear_coin_dev_info_tmp', rucode, startTm, endTm, rpaystationid);
END$$

CREATE PROCEDURE clear_coin_dev_info_his_report_ZL(rucode varchar(20), startTm varchar(30), endTm varchar(30), rpaystationid varchar(20))
BEGIN
    CALL dev_info_report_Get_ZL('clear_coin_dev_info_his', rucode, startTm, endTm, rpaystationid);
END$$

-- The change and the takings the pay station holds now (every pay station when payname is empty).
CREATE PROCEDURE paystation_now_changecash_report_ZL(payname varchar(20))
BEGIN
    SELECT * FROM paystation_now_changecash WHERE IFNULL(payname, '') = '' OR PayStationID = payname ORDER BY PayStationID;
END$$

CREATE PROCEDURE paystation_now_receivecash_report_ZL(payname varchar(20))
BEGIN
    SELECT * FROM paystation_now_receivecash WHERE IFNULL(payname, '') = '' OR PayStationID = payname ORDER BY PayStationID;
END$$

-- The payments (pay mode Remark other than 0 not paid and -1) within the window by day and pay mode, now and moved.
CREATE PROCEDURE AddMonToTmpDealTemp_Report_Day_ZL(rpaystatm varchar(30), rpayendtm varchar(30))
BEGIN
    SELECT DATE(AddMsg) AS dater, Remark, COUNT(*) AS dealNum, SUM(addMonLater) AS shouldMon, SUM(addMonReal) AS realMon
    FROM AddMonToTmpDealTemp WHERE AddMsg BETWEEN rpaystatm AND rpayendtm AND Remark NOT IN ('0', '-1')
    GROUP BY DATE(AddMsg), Remark ORDER BY dater, Remark;
END$$

CREATE PROCEDURE AddMonToTmpDealHis_Report_Day_ZL(rpaystatm varchar(30), rpayendtm varchar(30))
BEGIN
    SELECT DATE(AddMsg) AS dater, Remark, COUNT(*) AS dealNum, SUM(addMonLater) AS shouldMon, SUM(addMonReal) AS realMon
    FROM AddMonToTmpDealHis WHERE AddMsg BETWEEN rpaystatm AND rpayendtm AND Remark NOT IN ('0', '-1')
    GROUP BY DATE(AddMsg), Remark ORDER BY dater, Remark;
END$$

-- The payments of the card rcdid within the window, one by one.
CREATE PROCEDURE AddMonToTmpDealTemp_Report_Details_ZL(rpaystatm varchar(30), rpayendtm varchar(30), rcdid varchar(20))
BEGIN
    SELECT * FROM AddMonToTmpDealTemp
    WHERE AddMsg BETWEEN rpaystatm AND rpayendtm AND Remark NOT IN ('0', '-1') AND (IFNULL(rcdid, '') = '' OR cd_id = rcdid)
    ORDER BY AddMsg, id;
END$$

-- Copies the day's payments (now and moved) into addmontotmpdealtempreport, again if it was built; the first cell is
-- the number copied.
CREATE PROCEDURE addmontotmpdealtempreport_add_ZL(yesterday varchar(20))
BEGIN
    DECLARE d date DEFAULT DATE(yesterday);
    DELETE FROM addmontotmpdealtempreport WHERE dater = d;
    INSERT INTO addmontotmpdealtempreport (id, dater, serialNum, cd_id, addMonLater, addMonReal, addMonUserCode, Remark, AddMsg,
        AddMsg1, ParkID)
    SELECT id, d, serialNum, cd_id, addMonLater, addMonReal, addMonUserCode, Remark, AddMsg, AddMsg1, ParkID FROM AddMonToTmpDealTemp
    WHERE AddMsg >= d AND AddMsg < d + INTERVAL 1 DAY AND Remark NOT IN ('0', '-1')
    UNION ALL
    SELECT id, d, serialNum, cd_id, addMonLater, addMonReal, addMonUserCode, Remark, AddMsg, AddMsg1, ParkID FROM AddMonToTmpDealHis
    WHERE AddMsg >= d AND AddMsg < d + INTERVAL 1 DAY AND Remark NOT IN ('0', '-1');
    SELECT ROW_COUNT();
END$$

-- The copied payments of the card rcdid within the window.
CREATE PROCEDURE addmontotmpdealtempreport_GetList_ZL(rpaystatm varchar(30), rpayendtm varchar(30), rcdid varchar(20))
BEGIN
    SELECT * FROM addmontotmpdealtempreport
    WHERE AddMsg BETWEEN rpaystatm AND rpayendtm AND (IFNULL(rcdid, '') = '' OR cd_id = rcdid)
    ORDER BY AddMsg, id;
END$$

-- Sums the day's payments (now and moved) by pay mode into addmontotmpdealdayreport, again if it was built; the first
-- cell is the number of pay modes written.
CREATE PROCEDURE addmontotmpdealdayreport_add_ZL(rdate varchar(20))
BEGIN
    DECLARE d date DEFAULT DATE(rdate);
    DELETE FROM addmontotmpdealdayreport WHERE dater = d;
    INSERT INTO addmontotmpdealdayreport (dater, Remark, dealNum, shouldMon, realMon)
    SELECT d, IFNULL(Remark, ''), COUNT(*), SUM(addMonLater), SUM(addMonReal)
    FROM (SELECT Remark, addMonLater, addMonReal, AddMsg FROM AddMonToTmpDealTemp
          UNION ALL SELECT Remark, addMonLater, addMonReal, AddMsg FROM AddMonToTmpDealHis) x
    WHERE AddMsg >= d AND AddMsg < d + INTERVAL 1 DAY AND Remark NOT IN ('0', '-1')
    GROUP BY IFNULL(Remark, '');
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE addmontotmpdealdayreport_Report_GetList_ZL(rpaystatm varchar(30), rpayendtm varchar(30))
BEGIN
    SELECT * FROM addmontotmpdealdayreport WHERE dater BETWEEN DATE(rpaystatm) AND DATE(rpayendtm) ORDER BY dater, Remark;
END$$

-- Counts the day's entries (stateTag 0) and exits (stateTag 1) of temporary and monthly cars (now and moved) by hour
-- into entranceexit, unless the day is counted already; the first cell is the number of hours written.
CREATE PROCEDURE entranceexit_add_ZL(Yesterday varchar(20))
BEGIN
    DECLARE d date DEFAULT DATE(Yesterday);
    IF EXISTS(SELECT 1 FROM entranceexit WHERE dater = d) THEN
        SELECT 0;
    ELSE
        INSERT INTO entranceexit (dater, stateTag, hours, num)
        SELECT d, k, HOUR(tm), COUNT(*)
        FROM (SELECT 0 AS k, inTm AS tm FROM TmpCdInOutInfoTemp UNION ALL SELECT 1, outTm FROM TmpCdInOutInfoTemp
              UNION ALL SELECT 0, inTm FROM TmpCdInOutInfoHis UNION ALL SELECT 1, outTm FROM TmpCdInOutInfoHis
              UNION ALL SELECT 0, inTm FROM MonCdInOutInfoTemp UNION ALL SELECT 1, outTm FROM MonCdInOutInfoTemp
              UNION ALL SELECT 0, inTm FROM MonCdInOutInfoHis UNION ALL SELECT 1, outTm FROM MonCdInOutInfoHis) x
        WHERE tm >= d AND tm < d + INTERVAL 1 DAY
        GROUP BY k, HOUR(tm);
        SELECT ROW_COUNT();
    END IF;
END$$

-- Counts the day again.
CREATE PROCEDURE entranceexit_addForce_ZL(Yesterday varchar(20))
BEGIN
    DELETE FROM entranceexit WHERE dater = DATE(Yesterday);
    CALL entranceexit_add_ZL(Yesterday);
END$$

-- 1 when the day is counted, else 0.
CREATE PROCEDURE entranceexit_exit_ZL(dater varchar(30))
BEGIN
    SELECT IF(EXISTS(SELECT 1 FROM entranceexit e WHERE e.dater = DATE(dater)), 1, 0);
END$$

-- The day's counts by hour, of entries (rstateTag 0) or exits (1).
CREATE PROCEDURE GetEntry_Exit_Number_Tao(rstateTag int, rdate varchar(30))
BEGIN
    SELECT hours, num FROM entranceexit WHERE dater = DATE(rdate) AND stateTag = rstateTag ORDER BY hours;
END$$

-- The cashiers' handovers within the window (of the cashier rucode), with the cashier's name.
CREATE PROCEDURE ChgeUserInfo_GetList_Report_ZL(rstartTm varchar(30), rendTm varchar(30), rucode varchar(20))
BEGIN
    SELECT c.*, e.uName FROM ChgeUserInfo c LEFT JOIN Employments e ON e.uCode = c.userCode
    WHERE c.chgeTm BETWEEN rstartTm AND rendTm AND (IFNULL(rucode, '') = '' OR c.userCode = rucode)
    ORDER BY c.chgeTm, c.id;
END$$

-- The temporary cards (now and moved) that entered between startcount and endcount times within the window.
CREATE PROCEDURE tmpcdinout_report_ZL(rcdId varchar(20), startTm varchar(30), endTm varchar(30), startcount int, endcount int)
BEGIN
    SELECT cd_id, MAX(inCarNo) AS inCarNo, COUNT(*) AS inNum, SUM(realPay) AS realPay
    FROM (SELECT cd_id, inCarNo, inTm, realPay FROM TmpCdInOutInfoTemp UNION ALL SELECT cd_id, inCarNo, inTm, realPay FROM TmpCdInOutInfoHis) x
    WHERE inTm BETWEEN startTm AND endTm AND (IFNULL(rcdId, '') = '' OR cd_id = rcdId)
    GROUP BY cd_id HAVING COUNT(*) BETWEEN startcount AND endcount
    ORDER BY inNum DESC, cd_id;
END$$
DELIMITER ;
