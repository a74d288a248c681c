DELIMITER $$
-- Pay station (APM) cash reports: the records of user ruName (empty = all) at device rpcAdr (empty = all) between
-- rstartTm and rendTm, from the current table (_tmp) or the history (_his), with their amount.

-- The notes the note validator took in, as counted when its box was cleared.
CREATE PROCEDURE clear_cash_in_dev_info_tmp_GetReport_Tao(ruName varchar(50), rstartTm datetime, rendTm datetime,
    rpcAdr varchar(50))
BEGIN
    SELECT id, uCode, devAdr, dealTm, yuan_1, yuan_5, yuan_10, yuan_20, yuan_50, yuan_100, yuan_500,
        yuan_1 + 5 * yuan_5 + 10 * yuan_10 + 20 * yuan_20 + 50 * yuan_50 + 100 * yuan_100 + 500 * yuan_500 AS amount
    FROM clear_cash_dev_info_tmp
    WHERE dealTm BETWEEN rstartTm AND rendTm AND (IFNULL(ruName, '') = '' OR uCode = ruName)
      AND (IFNULL(rpcAdr, '') = '' OR devAdr = rpcAdr)
    ORDER BY dealTm, id;
END$$

CREATE PROCEDURE clear_cash_in_dev_info_His_GetReport_ZL(ruName varchar(50), rstartTm datetime, rendTm datetime,
    rpcAdr varchar(50))
BEGIN
    SELECT id, uCode, devAdr, dealTm, yuan_1, yuan_5, yuan_10, yuan_20, yuan_50, yuan_100, yuan_500,
        yuan_1 + 5 * yuan_5 + 10 * yuan_10 + 20 * yuan_20 + 50 * yuan_50 + 100 * yuan_100 + 500 * yuan_500 AS amount
    FROM clear_cash_dev_info_his
    WHERE dealTm BETWEEN rstartTm AND rendTm AND (IFNULL(ruName, '') = '' OR uCode = ruName)
      AND (IFNULL(rpcAdr, '') = '' OR devAdr = rpcAdr)
    ORDER BY dealTm, id;
END$$

-- The change notes left in the note dispenser when it was cleared.
CREATE PROCEDURE clear_cash_out_dev_info_tmp_GetReport_WBQ(ruName varchar(50), rstartTm datetime, rendTm datetime,
    rpcAdr varchar(50))
BEGIN
    SELECT id, uCode, devAdr, dealTm, yuanOut_5, yuanOut_10, yuanOut_20,
        5 * yuanOut_5 + 10 * yuanOut_10 + 20 * yuanOut_20 AS amount
    FROM clear_cash_dev_info_tmp
    WHERE dealTm BETWEEN rstartTm AND rendTm AND (IFNULL(ruName, '') = '' OR uCode = ruName)
      AND (IFNULL(rpcAdr, '') = '' OR devAdr = rpcAdr)
    ORDER BY dealTm, id;
END$$

CREATE PROCEDURE clear_cash_out_dev_info_his_GetReport_ZL(ruName varchar(50), rstartTm datetime, rendTm datetime,
    rpcAdr varchar(50))
BEGIN
    SELECT id, uCode, devAdr, dealTm, yuanOut_5, yuanOut_10, yuanOut_20,
        5 * yuanOut_5 + 10 * yuanOut_10 + 20 * yuanOut_20 AS amount
    FROM clear_cash_dev_info_his
    WHERE dealTm BETWEEN rstartTm AND rendTm AND (IFNULL(ruName, '') = '' OR uCode = ruName)
      AND (IFNULL(rpcAdr, '') = '' OR devAdr = rpcAdr)
    ORDER BY dealTm, id;
END$$

-- The coins the coin box took in, as counted when it was cleared.
CREATE PROCEDURE clear_coin_in_dev_info_tmp_GetReport_Tao(ruName varchar(50), rstartTm datetime, rendTm datetime,
    rpcAdr varchar(50))
BEGIN
    SELECT id, uCode, devAdr, dealTm, jiao_5, yuan_1, 0.5 * jiao_5 + yuan_1 AS amount
    FROM clear_coin_dev_info_tmp
    WHERE dealTm BETWEEN rstartTm AND rendTm AND (IFNULL(ruName, '') = '' OR uCode = ruName)
      AND (IFNULL(rpcAdr, '') = '' OR devAdr = rpcAdr)
    ORDER BY dealTm, id;
END$$

CREATE PROCEDURE clear_coin_in_dev_info_his_GetReport_ZL(ruName varchar(50), rstartTm datetime, rendTm datetime,
    rpcAdr varchar(50))
BEGIN
    SELECT id, uCode, devAdr, dealTm, jiao_5, yuan_1, 0.5 * jiao_5 + yuan_1 AS amount
    FROM clear_coin_dev_info_his
    WHERE dealTm BETWEEN rstartTm AND rendTm AND (IFNULL(ruName, '') = '' OR uCode = ruName)
      AND (IFNULL(rpcAdr, '') = '' OR devAdr = rpcAdr)
    ORDER BY dealTm, id;
END$$

-- The change coins left in the coin hopper when it was cleared.
CREATE PROCEDURE clear_coin_dev_info_tmp_GetReport_Tao(ruName varchar(50), rstartTm datetime, rendTm datetime,
    rpcAdr varchar(50))
BEGIN
    SELECT id, uCode, devAdr, dealTm, jiaoOut_5, yuanOut_1, 0.5 * jiaoOut_5 + yuanOut_1 AS amount
    FROM clear_coin_dev_info_tmp
    WHERE dealTm BETWEEN rstartTm AND rendTm AND (IFNULL(ruName, '') = '' OR uCode = ruName)
      AND (IFNULL(rpcAdr, '') = '' OR devAdr = rpcAdr)
    ORDER BY dealTm, id;
END$$

CREATE PROCEDURE clear_coin_dev_info_tmp_GetReport_His_ZL(ruName varchar(50), rstartTm datetime, rendTm datetime,
    rpcAdr varchar(50))
BEGIN
    SELECT id, uCode, devAdr, dealTm, jiaoOut_5, yuanOut_1, 0.5 * jiaoOut_5 + yuanOut_1 AS amount
    FROM clear_coin_dev_info_his
    WHERE dealTm BETWEEN rstartTm AND rendTm AND (IFNULL(ruName, '') = '' OR uCode = ruName)
      AND (IFNULL(rpcAdr, '') = '' OR devAdr = rpcAdr)
    ORDER BY dealTm, id;
END$$

-- The coins put into the coin hopper for change.
CREATE PROCEDURE add_mon_to_coin_dev_info_tmp_GetReport_WBQ(ruName varchar(50), rstartTm datetime, rendTm datetime,
    rpcAdr varchar(50))
BEGIN
    SELECT id, uCode, devAdr, dealTm, jiao_5, yuan_1, dealMon AS amount
    FROM add_coin_dev_info_tmp
    WHERE dealTm BETWEEN rstartTm AND rendTm AND (IFNULL(ruName, '') = '' OR uCode = ruName)
      AND (IFNULL(rpcAdr, '') = '' OR devAdr = rpcAdr)
    ORDER BY dealTm, id;
END$$

CREATE PROCEDURE add_mon_to_coin_dev_info_his_GetReport_ZL(ruName varchar(50), rstartTm datetime, rendTm datetime,
    rpcAdr varchar(50))
BEGIN
    SELECT id, uCode, devAdr, dealTm, jiao_5, yuan_1, dealMon AS amount
    FROM add_coin_dev_info_his
    WHERE dealTm BETWEEN rstartTm AND rendTm AND (IFNULL(ruName, '') = '' OR uCode = ruName)
      AND (IFNULL(rpcAdr, '') = '' OR devAdr = rpcAdr)
    ORDER BY dealTm, id;
END$$

-- The notes put into the note dispenser for change.
CREATE PROCEDURE add_mon_to_cash_out_dev_info_tmp_GetReport_WBQ(ruName varchar(50), rstartTm datetime,
    rendTm datetime, rpcAdr varchar(50))
BEGIN
    SELECT id, uCode, devAdr, dealTm, yuan_1, yuan_5, yuan_10, yuan_20, yuan_50, yuan_100, dealMon AS amount
    FROM add_mon_to_cash_out_dev_info_tmp
    WHERE dealTm BETWEEN rstartTm AND rendTm AND (IFNULL(ruName, '') = '' OR uCode = ruName)
      AND (IFNULL(rpcAdr, '') = '' OR devAdr = rpcAdr)
    ORDER BY dealTm, id;
END$$

CREATE PROCEDURE add_mon_to_cash_out_dev_info_his_GetReport_ZL(ruName varchar(50), rstartTm datetime,
    rendTm datetime, rpcAdr varchar(50))
BEGIN
    SELECT id, uCode, devAdr, dealTm, yuan_1, yuan_5, yuan_10, yuan_20, yuan_50, yuan_100, dealMon AS amount
    FROM add_mon_to_cash_out_dev_info_his
    WHERE dealTm BETWEEN rstartTm AND rendTm AND (IFNULL(ruName, '') = '' OR uCode = ruName)
      AND (IFNULL(rpcAdr, '') = '' OR devAdr = rpcAdr)
    ORDER BY dealTm, id;
END$$

-- The takings of each pay station (APM) and user over the cashier shifts that ended between the two times.
CREATE PROCEDURE ChgeUserInfo_GetReportByAPM_Tao(rstartTm datetime, rendTm datetime, ruName varchar(50),
    rpcAdr varchar(50))
BEGIN
    SELECT pcAdr, userCode, COUNT(*) AS shiftNum, SUM(tckDealNum + tmpCdDealNum) AS dealNum,
        SUM(tckShouldMon + tmpCdShouldMon) AS shouldMon, SUM(tckRealMon + tmpCdRealMon) AS realMon
    FROM ChgeUserInfo
    WHERE chgeTm BETWEEN rstartTm AND rendTm AND (IFNULL(ruName, '') = '' OR userCode = ruName)
      AND (IFNULL(rpcAdr, '') = '' OR pcAdr = rpcAdr)
    GROUP BY pcAdr, userCode ORDER BY pcAdr, userCode;
END$$

-- The faults between the two times at device rpcAdr, dealt with by rUserCode (either empty = all); rIsAPM 1 keeps
-- the pay stations' faults only.
CREATE PROCEDURE FaultMsg_GetReport_Tao(rBeginTm datetime, rEndTm datetime, rUserCode varchar(50), rpcAdr varchar(50),
    rIsAPM int)
BEGIN
    SELECT id, DevAdr, DevName, FaultType, FaultName, FaultInfo, FaultTm, DealUser FROM FaultMsg
    WHERE FaultTm BETWEEN rBeginTm AND rEndTm AND (IFNULL(rUserCode, '') = '' OR DealUser = rUserCode)
      AND (IFNULL(rpcAdr, '') = '' OR DevAdr = rpcAdr)
      AND (IFNULL(rIsAPM, 0) <> 1 OR DevAdr IN (SELECT PayStationID FROM PayStation))
    ORDER BY FaultTm, id;
END$$

-- FaultMsg_GetReport_Tao on the history.
CREATE PROCEDURE FaultMsg_His_GetReport_ZL(rBeginTm datetime, rEndTm datetime, rUserCode varchar(50),
    rpcAdr varchar(50),
    rIsAPM int)
BEGIN
    SELECT id, DevAdr, DevName, FaultType, FaultName, FaultInfo, FaultTm, DealUser FROM FaultMsgHis
    WHERE FaultTm BETWEEN rBeginTm AND rEndTm AND (IFNULL(rUserCode, '') = '' OR DealUser = rUserCode)
      AND (IFNULL(rpcAdr, '') = '' OR DevAdr = rpcAdr)
      AND (IFNULL(rIsAPM, 0) <> 1 OR DevAdr IN (SELECT PayStationID FROM PayStation))
    ORDER BY FaultTm, id;
END$$
DELIMITER ;
