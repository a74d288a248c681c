DELIMITER $$
-- 1 when the workstation has a handover at or after the given time, else 0.
CREATE PROCEDURE ChgeUserInfo_Exist_LK(rpcAdr varchar(50), rchgeTime datetime)
BEGIN
    SELECT IF(EXISTS(SELECT 1 FROM ChgeUserInfo WHERE pcAdr = rpcAdr AND chgeTm >= rchgeTime), 1, 0);
END$$

-- Records a handover summary (handed over now); rid and the first cell are the new id.
CREATE PROCEDURE ChgeUserInfo_ADD_YSByParkID_ZZW(OUT rid int, rloginTm datetime, ruserCode varchar(50),
    rtckDealNum int, rtckParkTm int, rtckShouldMon decimal(18,2), rtckRealMon decimal(18,2), rtmpCdInNum int,
    rtmpCdDealNum int, rtmpCdParkTm int, rtmpCdShouldMon decimal(18,2), rtmpCdRealMon decimal(18,2),
    rmonCdDealNum int, rmonCdParkTm int, rmonCdNewNum int, rmonCdNewShouldMon decimal(18,2),
    rmonCdNewRealMon decimal(18,2), rmonCdOldShouldMon decimal(18,2), rmonCdOldRealMon decimal(18,2),
    raddMonCdDealNum int, raddMonCdParkTm int, raddMonCdDealMon decimal(18,2), raddMonCdNewNum int,
    raddMonCdOldMon decimal(18,2), raddMonShouldMon decimal(18,2), raddMonRealMon decimal(18,2), rnumCdDealNum int,
    rnumCdParkTm int, rnumCdNewNum int, rnumCdNewShouldMon decimal(18,2), rnumCdNewRealMon decimal(18,2),
    rnumCdOldShouldMon decimal(18,2), rnumCdOldRealMon decimal(18,2), rmonCdShouldMon decimal(18,2),
    rmonCdRealMon decimal(18,2), rVIPCdDealNum int, rVIPCdParkTm int, rVIPCdIntegral int,
    rVIPCdShouldMon decimal(18,2), rVIPCdRealMon decimal(18,2), rcityCdDealNum int, rcityCdParkTm int,
    rcityCdShouldMon decimal(18,2), rcityCdRealMon decimal(18,2), rroomCdShouldPay decimal(18,2),
    rroomCdRealPay decimal(18,2), rroomDeposit decimal(18,2), ropengate int, rRoomTmpCdShouldMon decimal(18,2),
    rRoomTmpCdLeftMon decimal(18,2), rRoomCdChangeMon decimal(18,2), rParkID varchar(50))
BEGIN
    INSERT INTO ChgeUserInfo (loginTm, userCode, tckDealNum, tckParkTm, tckShouldMon, tckRealMon, tmpCdInNum,
        tmpCdDealNum, tmpCdParkTm, tmpCdShouldMon, tmpCdRealMon, monCdDealNum, monCdParkTm, monCdNewNum,
        monCdNewShouldMon, monCdNewRealMon, monCdOldShouldMon, monCdOldRealMon, addMonCdDealNum, addMonCdParkTm,
        addMonCdDealMon, addMonCdNewNum, addMonCdOldMon, addMonShouldMon, addMonRealMon, numCdDealNum, numCdParkTm,
        numCdNewNum, numCdNewShouldMon, numCdNewRealMon, numCdOldShouldMon, numCdOldRealMon, monCdShouldMon,
        monCdRealMon, VIPCdDealNum, VIPCdParkTm, VIPCdIntegral, VIPCdShouldMon, VIPCdRealMon, cityCdDealNum,
        cityCdParkTm, cityCdShouldMon, cityCdRealMon, roomCdShouldPay, roomCdRealPay, roomDeposit, opengate,
        RoomTmpCdShouldMon, RoomTmpCdLeftMon, RoomCdChangeMon, ParkID, chgeTm)
    VALUES (rloginTm, ruserCode, rtckDealNum, rtckParkTm, rtckShouldMon, rtckRealMon, rtmpCdInNum, rtmpCdDealNum,
        rtmpCdParkTm, rtmpCdShouldMon, rtmpCdRealMon, rmonCdDealNum, rmonCdParkTm, rmonCdNewNum, rmonCdNewShouldMon,
        rmonCdNewRealMon, rmonCdOldShouldMon, rmonCdOldRealMon, raddMonCdDealNum, raddMonCdParkTm, raddMonCdDealMon,
        raddMonCdNewNum, raddMonCdOldMon, raddMonShouldMon, raddMonRealMon, rnumCdDealNum, rnumCdParkTm, rnumCdNewNum,
        rnumCdNewShouldMon, rnumCdNewRealMon, rnumCdOldShouldMon, rnumCdOldRealMon, rmonCdShouldMon, rmonCdRealMon,
        rVIPCdDealNum, rVIPCdParkTm, rVIPCdIntegral, rVIPCdShouldMon, rVIPCdRealMon, rcityCdDealNum, rcityCdParkTm,
        rcityCdShouldMon, rcityCdRealMon, rroomCdShouldPay, rroomCdRealPay, rroomDeposit, ropengate,
        rRoomTmpCdShouldMon, rRoomTmpCdLeftMon, rRoomCdChangeMon, rParkID, NOW());
    SET rid = LAST_INSERT_ID();
    SELECT rid;
END$$

-- Records a handover summary with its kind, workstation and time; rid and the first cell are the new id.
CREATE PROCEDURE ChgeUserInfo_ADD_TY(OUT rid int, rloginTm datetime, ruserCode varchar(50), rtckDealNum int,
    rtckParkTm int, rtckShouldMon decimal(18,2), rtckRealMon decimal(18,2), rtmpCdInNum int, rtmpCdDealNum int,
    rtmpCdParkTm int, rtmpCdShouldMon decimal(18,2), rtmpCdRealMon decimal(18,2), rmonCdDealNum int, rmonCdParkTm int,
    rmonCdNewNum int, rmonCdNewShouldMon decimal(18,2), rmonCdNewRealMon decimal(18,2),
    rmonCdOldShouldMon decimal(18,2), rmonCdOldRealMon decimal(18,2), raddMonCdDealNum int, raddMonCdParkTm int,
    raddMonCdDealMon decimal(18,2), raddMonCdNewNum int, raddMonCdOldMon decimal(18,2),
    raddMonShouldMon decimal(18,2), raddMonRealMon decimal(18,2), rnumCdDealNum int, rnumCdParkTm int,
    rnumCdNewNum int, rnumCdNewShouldMon decimal(18,2), rnumCdNewRealMon decimal(18,2),
    rnumCdOldShouldMon decimal(18,2), rnumCdOldRealMon decimal(18,2), rmonCdShouldMon decimal(18,2),
    rmonCdRealMon decimal(18,2), rVIPCdDealNum int, rVIPCdParkTm int, rVIPCdIntegral int,
    rVIPCdShouldMon decimal(18,2), rVIPCdRealMon decimal(18,2), rcityCdDealNum int, rcityCdParkTm int,
    rcityCdShouldMon decimal(18,2), rcityCdRealMon decimal(18,2), rroomCdShouldPay decimal(18,2),
    rroomCdRealPay decimal(18,2), rroomDeposit decimal(18,2), ropengate int, rRoomTmpCdShouldMon decimal(18,2),
    rRoomTmpCdLeftMon decimal(18,2), rRoomCdChangeMon decimal(18,2), rchangeType int, rroomCdDealNum decimal(18,2),
    rpcAdr varchar(50), rParkID varchar(50), rallTaxrateRealMon decimal(18,2), rchgeTm datetime,
    rExtraPaymentShouldMon decimal(18,2))
BEGIN
    INSERT INTO ChgeUserInfo (loginTm, userCode, tckDealNum, tckParkTm, tckShouldMon, tckRealMon, tmpCdInNum,
        tmpCdDealNum, tmpCdParkTm, tmpCdShouldMon, tmpCdRealMon, monCdDealNum, monCdParkTm, monCdNewNum,
        monCdNewShouldMon, monCdNewRealMon, monCdOldShouldMon, monCdOldRealMon, addMonCdDealNum, addMonCdParkTm,
        addMonCdDealMon, addMonCdNewNum, addMonCdOldMon, addMonShouldMon, addMonRealMon, numCdDealNum, numCdParkTm,
        numCdNewNum, numCdNewShouldMon, numCdNewRealMon, numCdOldShouldMon, numCdOldRealMon, monCdShouldMon,
        monCdRealMon, VIPCdDealNum, VIPCdParkTm, VIPCdIntegral, VIPCdShouldMon, VIPCdRealMon, cityCdDealNum,
        cityCdParkTm, cityCdShouldMon, cityCdRealMon, roomCdShouldPay, roomCdRealPay, roomDeposit, opengate,
        RoomTmpCdShouldMon, RoomTmpCdLeftMon, RoomCdChangeMon, changeType, roomCdDealNum, pcAdr, ParkID,
        allTaxrateRealMon, chgeTm, ExtraPaymentShouldMon)
    VALUES (rloginTm, ruserCode, rtckDealNum, rtckParkTm, rtckShouldMon, rtckRealMon, rtmpCdInNum, rtmpCdDealNum,
        rtmpCdParkTm, rtmpCdShouldMon, rtmpCdRealMon, rmonCdDealNum, rmonCdParkTm, rmonCdNewNum, rmonCdNewShouldMon,
        rmonCdNewRealMon, rmonCdOldShouldMon, rmonCdOldRealMon, raddMonCdDealNum, raddMonCdParkTm, raddMonCdDealMon,
        raddMonCdNewNum, raddMonCdOldMon, raddMonShouldMon, raddMonRealMon, rnumCdDealNum, rnumCdParkTm, rnumCdNewNum,
        rnumCdNewShouldMon, rnumCdNewRealMon, rnumCdOldShouldMon, rnumCdOldRealMon, rmonCdShouldMon, rmonCdRealMon,
        rVIPCdDealNum, rVIPCdParkTm, rVIPCdIntegral, rVIPCdShouldMon, rVIPCdRealMon, rcityCdDealNum, rcityCdParkTm,
        rcityCdShouldMon, rcityCdRealMon, rroomCdShouldPay, rroomCdRealPay, rroomDeposit, ropengate,
        rRoomTmpCdShouldMon, rRoomTmpCdLeftMon, rRoomCdChangeMon, rchangeType, rroomCdDealNum, rpcAdr, rParkID,
        rallTaxrateRealMon, rchgeTm, rExtraPaymentShouldMon);
    SET rid = LAST_INSERT_ID();
    SELECT rid;
END$$

-- The figures of a cashier's shift, one row: the temporary car records, tickets and monthly car records the
-- cashier settled and has not handed over yet (statTag 0); rkind 0 takes them all, 1 the cash ones (payTag 1), 2 the
-- others. The shift began at the cashier's last handover. Figures of other card kinds are kept by other tables and
-- read as 0 here.
-- Called by the ChangeUserGet*Info procedures below.
CREATE PROCEDURE ChgeUserInfo_GetFigures_Tao(ruserCode varchar(50), rkind int)
BEGIN
    DECLARE login datetime;
    DECLARE tckNum, tckTm int;
    DECLARE tckShould, tckReal decimal(18,2);
    DECLARE monNum, monTm int;
    DECLARE monShould, monReal decimal(18,2);
    SELECT MAX(chgeTm) INTO login FROM ChgeUserInfo WHERE userCode = ruserCode;
    SELECT IFNULL(login, (SELECT MIN(payTm) FROM TmpCdInOutInfoTemp WHERE cashierCode = ruserCode AND statTag = 0)) INTO login;
    SET login = IFNULL(login, NOW());
    SELECT COUNT(*), IFNULL(SUM(tmSum), 0), IFNULL(SUM(shouldPay), 0), IFNULL(SUM(realPay), 0)
    INTO tckNum, tckTm, tckShould, tckReal FROM TckBargainInfoTemp
    WHERE outUserCode = ruserCode AND statTag = 0 AND (rkind = 0 OR (rkind = 1) = (payTag = 1));
    SELECT COUNT(*), IFNULL(SUM(leaveTm), 0), IFNULL(SUM(shouldPay), 0), IFNULL(SUM(realPay), 0)
    INTO monNum, monTm, monShould, monReal FROM MonCdInOutInfoTemp
    WHERE cashierCode = ruserCode AND statTag = 0 AND (rkind = 0 OR (rkind = 1) = (payTag = 1));
    SELECT login AS loginTm, NOW() AS endTm, CAST(TIMEDIFF(NOW(), login) AS char) AS TmDuration,
        (SELECT uName FROM Employments WHERE uCode = ruserCode LIMIT 1) AS uName, 0 AS opengate,
        (SELECT COUNT(*) FROM TmpCdInOutInfoTemp WHERE inUserCode = ruserCode AND inTm >= login) AS tmpCdInNum,
        COUNT(*) AS tmpCdDealNum, IFNULL(SUM(leaveTm), 0) AS tmpCdParkTm, IFNULL(SUM(shouldPay), 0) AS tmpCdShouldMon,
        IFNULL(SUM(realPay), 0) AS tmpCdRealMon, IFNULL(SUM(IF(abnormal <> 0, realPay, 0)), 0) AS ErrorPay,
        tckNum AS tckDealNum, tckTm AS tckParkTm, tckShould AS tckShouldMon, tckReal AS tckRealMon,
        0 AS roomCdShouldPay, 0 AS roomCdRealPay, 0 AS roomDeposit, monNum AS monCdDealNum, monTm AS monCdParkTm,
        0 AS monCdNewNum, 0 AS monCdNewShouldMon, 0 AS monCdNewRealMon, 0 AS monCdOldShouldMon, 0 AS monCdOldRealMon,
        monShould AS monCdShouldMon, monReal AS monCdRealMon, 0 AS addMonCdDealNum, 0 AS addMonCdParkTm, 0 AS addMonCdDealMon,
        0 AS addMonCdDealRealMon, 0 AS addMonCdNewNum, 0 AS addMonCdOldMon, 0 AS addMonShouldMon, 0 AS addMonRealMon,
        0 AS alipayrealMon, 0 AS wechatPayrealMon, 0 AS longPayRealMon, 0 AS cardPayrealMon, 0 AS numCdDealNum,
        0 AS numCdParkTm, 0 AS numCdNewNum, 0 AS numCdNewShouldMon, 0 AS numCdNewRealMon, 0 AS numCdOldShouldMon,
        0 AS numCdOldRealMon, 0 AS VIPCdDealNum, 0 AS VIPCdParkTm, 0 AS VIPCdIntegral, 0 AS VIPCdShouldMon,
        0 AS VIPCdRealMon, 0 AS cityCdDealNum, 0 AS cityCdParkTm, 0 AS cityCdShouldMon, 0 AS cityCdRealMon
    FROM TmpCdInOutInfoTemp
    WHERE cashierCode = ruserCode AND statTag = 0 AND (rkind = 0 OR (rkind = 1) = (payTag = 1));
END$$

CREATE PROCEDURE ChangeUserGetInfo_YS(ruserCode varchar(50))
BEGIN
    CALL ChgeUserInfo_GetFigures_Tao(ruserCode, 0);
END$$

CREATE PROCEDURE ChangeUserGetInfo_TY(ruserCode varchar(50))
BEGIN
    CALL ChgeUserInfo_GetFigures_Tao(ruserCode, 0);
END$$

CREATE PROCEDURE ChangeUserGetCashInfo_TY(ruserCode varchar(50))
BEGIN
    CALL ChgeUserInfo_GetFigures_Tao(ruserCode, 1);
END$$

CREATE PROCEDURE ChangeUserGetNotCashInfo_TY(ruserCode varchar(50))
BEGIN
    CALL ChgeUserInfo_GetFigures_Tao(ruserCode, 2);
END$$

-- Marks the records that a handover of the given kind (see ChgeUserInfo_GetFigures_Tao) counts as handed
-- over; status 0. Called by the ChangeUser*Operate procedures below.
CREATE PROCEDURE ChgeUserInfo_HandOver_Tao(ruserCode varchar(50), rkind int)
BEGIN
    UPDATE TmpCdInOutInfoTemp SET statTag = 1
    WHERE cashierCode = ruserCode AND statTag = 0 AND (rkind = 0 OR (rkind = 1) = (payTag = 1));
    UPDATE TckBargainInfoTemp SET statTag = 1
    WHERE outUserCode = ruserCode AND statTag = 0 AND (rkind = 0 OR (rkind = 1) = (payTag = 1));
    UPDATE MonCdInOutInfoTemp SET statTag = 1
    WHERE cashierCode = ruserCode AND statTag = 0 AND (rkind = 0 OR (rkind = 1) = (payTag = 1));
    SELECT 0;
END$$

CREATE PROCEDURE ChangeUserOperate_YS(ruserCode varchar(50))
BEGIN
    CALL ChgeUserInfo_HandOver_Tao(ruserCode, 0);
END$$

CREATE PROCEDURE ChangeUserCashOperate_TY(ruserCode varchar(50))
BEGIN
    CALL ChgeUserInfo_HandOver_Tao(ruserCode, 1);
END$$

CREATE PROCEDURE ChangeUserNotCashOperate_TY(ruserCode varchar(50))
BEGIN
    CALL ChgeUserInfo_HandOver_Tao(ruserCode, 2);
END$$

-- The coupon deductions on the records the cashier settled since the shift began.
CREATE PROCEDURE ChangeUserGetCouponInfoByTime_Tao(ruserCode varchar(50), rShiftTime datetime)
BEGIN
    SELECT serialNum, inCarNo, payTm, ptickets FROM TmpCdInOutInfoTemp
    WHERE cashierCode = ruserCode AND payTm >= rShiftTime AND ptickets > 0 ORDER BY payTm;
END$$

-- The abnormal records the cashier settled since the shift began.
CREATE PROCEDURE ChangeUserGetErrorInfoByTime_Tao(ruserCode varchar(50), rShiftTime datetime)
BEGIN
    SELECT serialNum, inCarNo, inTm, outTm, shouldPay, realPay, abnormal, remarks FROM TmpCdInOutInfoTemp
    WHERE cashierCode = ruserCode AND abnormal <> 0 AND IFNULL(payTm, outTm) >= rShiftTime ORDER BY inTm;
END$$

-- The abnormal records the cashier settled and has not handed over yet.
CREATE PROCEDURE ChangeUserGetErrorInfo_Tao(ruserCode varchar(50))
BEGIN
    SELECT serialNum, inCarNo, inTm, outTm, shouldPay, realPay, abnormal, remarks FROM TmpCdInOutInfoTemp
    WHERE cashierCode = ruserCode AND abnormal <> 0 AND statTag = 0 ORDER BY inTm;
END$$

-- Stored-value (deposit) cards: the cashier's records not handed over yet, one row a card kind (rate).
CREATE PROCEDURE TmpChangeUserGetInfo_Tao(ruserCode varchar(50))
BEGIN
    SELECT rateId AS tmpKd, COUNT(*) AS tmpDealNum, IFNULL(SUM(leaveTm), 0) AS tmpParkTm, SUM(deposit) AS tmpDeposit,
        IFNULL(SUM(realPay), 0) AS tmpRealpay
    FROM TmpCdInOutInfoTemp WHERE cashierCode = ruserCode AND statTag = 0 AND deposit > 0 GROUP BY rateId ORDER BY rateId;
END$$

-- How many records used the stored-value card kind.
CREATE PROCEDURE TmpInnerCarsByType_Tao(rtmpKd varchar(50))
BEGIN
    SELECT COUNT(*) AS useNum FROM TmpCdInOutInfoTemp WHERE rateId = rtmpKd AND deposit > 0;
END$$

-- Hands over the cashier's stored-value card records; 1 when done.
CREATE PROCEDURE TmpChangeUserOperate_Tao(ruserCode varchar(50))
BEGIN
    UPDATE TmpCdInOutInfoTemp SET statTag = 1 WHERE cashierCode = ruserCode AND statTag = 0 AND deposit > 0;
    SELECT 1;
END$$

-- Records one stored-value card kind of a handover; rid is the new id.
CREATE PROCEDURE ChgeTmpUserInfo_ADD(OUT rid int, rloginTm datetime, rchgeTm datetime, ruserCode varchar(50),
    rAllRealPay decimal(18,2), rtmpKd varchar(50), rtmpDealNum int, rtmpParkTm int, rtmpDeposit decimal(18,2),
    rtmpRealpay decimal(18,2), rtmpAddmsg varchar(50), rtmpAddmsg1 int)
BEGIN
    INSERT INTO ChgeTmpUserInfo (loginTm, chgeTm, userCode, AllRealPay, tmpKd, tmpDealNum, tmpParkTm, tmpDeposit, tmpRealpay,
        tmpAddmsg, tmpAddmsg1)
    VALUES (rloginTm, rchgeTm, ruserCode, rAllRealPay, rtmpKd, rtmpDealNum, rtmpParkTm, rtmpDeposit, rtmpRealpay, rtmpAddmsg,
        rtmpAddmsg1);
    SET rid = LAST_INSERT_ID();
    SELECT rid;
END$$
DELIMITER ;
