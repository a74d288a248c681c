DELIMITER $$
-- The day summary of one cashier, as DayEndGetInfo gave it; the first cell is the number of rows written (1).
CREATE PROCEDURE DayStatInfo_ADD_YS(rempCode varchar(10), rtckDealNum int, rtckParkTm int,
    rtckShouldMon decimal(18,2), rtckRealMon decimal(18,2), rtmpCdDealNum int, rtmpCdParkTm int,
    rtmpCdShouldMon decimal(18,2), rtmpCdRealMon decimal(18,2), rmonCdDealNum int, rmonCdParkTm int,
    rmonCdNewNum int, rmonCdNewShouldMon decimal(18,2), rmonCdNewRealMon decimal(18,2),
    rmonCdOldShouldMon decimal(18,2), rmonCdOldRealMon decimal(18,2), raddMonCdDealNum int, raddMonCdParkTm int,
    raddMonCdDealMon decimal(18,2), raddMonCdNewNum int, raddMonCdOldMon decimal(18,2),
    raddMonShouldMon decimal(18,2), raddMonRealMon decimal(18,2), rnumCdDealNum int, rnumCdParkTm int,
    rnumCdNewNum int, rnumCdNewShouldMon decimal(18,2), rnumCdNewRealMon decimal(18,2),
    rnumCdOldShouldMon decimal(18,2), rnumCdOldRealMon decimal(18,2), rmonCdShouldMon decimal(18,2),
    rmonCdRealMon decimal(18,2), rVIPCdDealNum int, rVIPCdParkTm int, rVIPCdIntegral int,
    rVIPCdShouldMon decimal(18,2), rVIPCdRealMon decimal(18,2), rtmpCdDeposit decimal(18,2), rcityCdDealNum int,
    rcityCdParkTm int, rcityCdShouldMon decimal(18,2), rcityCdRealMon decimal(18,2), rroomCdShouldPay decimal(18,2),
    rroomCdRealPay decimal(18,2), rroomDeposit decimal(18,2), rRoomTmpCdShouldMon decimal(18,2),
    rRoomTmpCdLeftMon decimal(18,2), rRoomCdChangeMon decimal(18,2), rroomCdDealNum decimal(18,2))
BEGIN
    INSERT INTO DayStatInfo (statTm, empCode, tckDealNum, tckParkTm, tckShouldMon, tckRealMon, tmpCdDealNum,
        tmpCdParkTm, tmpCdShouldMon, tmpCdRealMon, monCdDealNum, monCdParkTm, monCdNewNum, monCdNewShouldMon,
        monCdNewRealMon, monCdOldShouldMon, monCdOldRealMon, addMonCdDealNum, addMonCdParkTm, addMonCdDealMon,
        addMonCdNewNum, addMonCdOldMon, addMonShouldMon, addMonRealMon, numCdDealNum, numCdParkTm, numCdNewNum,
        numCdNewShouldMon, numCdNewRealMon, numCdOldShouldMon, numCdOldRealMon, monCdShouldMon, monCdRealMon,
        VIPCdDealNum, VIPCdParkTm, VIPCdIntegral, VIPCdShouldMon, VIPCdRealMon, tmpCdDeposit, cityCdDealNum,
        cityCdParkTm, cityCdShouldMon, cityCdRealMon, roomCdShouldPay, roomCdRealPay, roomDeposit,
        RoomTmpCdShouldMon, RoomTmpCdLeftMon, RoomCdChangeMon, roomCdDealNum)
    VALUES (NOW(), rempCode, rtckDealNum, rtckParkTm, rtckShouldMon, rtckRealMon, rtmpCdDealNum, rtmpCdParkTm,
        rtmpCdShouldMon, rtmpCdRealMon, rmonCdDealNum, rmonCdParkTm, rmonCdNewNum, rmonCdNewShouldMon,
        rmonCdNewRealMon, rmonCdOldShouldMon, rmonCdOldRealMon, raddMonCdDealNum, raddMonCdParkTm, raddMonCdDealMon,
        raddMonCdNewNum, raddMonCdOldMon, raddMonShouldMon, raddMonRealMon, rnumCdDealNum, rnumCdParkTm,
        rnumCdNewNum, rnumCdNewShouldMon, rnumCdNewRealMon, rnumCdOldShouldMon, rnumCdOldRealMon, rmonCdShouldMon,
        rmonCdRealMon, rVIPCdDealNum, rVIPCdParkTm, rVIPCdIntegral, rVIPCdShouldMon, rVIPCdRealMon, rtmpCdDeposit,
        rcityCdDealNum, rcityCdParkTm, rcityCdShouldMon, rcityCdRealMon, rroomCdShouldPay, rroomCdRealPay,
        rroomDeposit, rRoomTmpCdShouldMon, rRoomTmpCdLeftMon, rRoomCdChangeMon, rroomCdDealNum);
    SELECT ROW_COUNT();
END$$

-- The totals that the day end is about to settle: records gone out of the car park (dealTag 1) and payments made
-- (pay mode other than 0 and -1), none settled yet (statTag 0). Card kinds that have no table give 0; the Alipay,
-- WeChat and UnionPay takings are the payments of pay mode 100, 101 and 3 (no pay mode is kept for long pay).
CREATE PROCEDURE DayEndGetInfo_YS()
BEGIN
    SELECT t.*, c.*, 0 AS tmpCdDeposit, 0 AS roomCdShouldPay, 0 AS roomCdRealPay, 0 AS roomDeposit, m.*,
        0 AS monCdNewNum, 0 AS monCdNewShouldMon, 0 AS monCdNewRealMon, 0 AS monCdOldShouldMon, 0 AS monCdOldRealMon,
        a.*, 0 AS addMonCdNewNum, 0 AS addMonCdOldMon, a.addMonCdDealMon AS addMonShouldMon,
        a.addMonCdDealRealMon AS addMonRealMon, 0 AS longPayRealMon,
        0 AS numCdDealNum, 0 AS numCdParkTm, 0 AS numCdNewNum, 0 AS numCdNewShouldMon, 0 AS numCdNewRealMon,
        0 AS numCdOldShouldMon, 0 AS numCdOldRealMon, 0 AS VIPCdDealNum, 0 AS VIPCdParkTm, 0 AS VIPCdIntegral,
        0 AS VIPCdShouldMon, 0 AS VIPCdRealMon, 0 AS cityCdDealNum, 0 AS cityCdParkTm, 0 AS cityCdShouldMon,
        0 AS cityCdRealMon
    FROM (SELECT COUNT(*) AS tckDealNum, IFNULL(SUM(tmSum), 0) AS tckParkTm, IFNULL(SUM(shouldPay), 0) AS tckShouldMon,
              IFNULL(SUM(realPay), 0) AS tckRealMon
          FROM TckBargainInfoTemp WHERE dealTag = 1 AND statTag = 0) t,
         (SELECT COUNT(*) AS tmpCdDealNum, IFNULL(SUM(leaveTm), 0) AS tmpCdParkTm,
              IFNULL(SUM(shouldPay), 0) AS tmpCdShouldMon, IFNULL(SUM(realPay), 0) AS tmpCdRealMon
          FROM TmpCdInOutInfoTemp WHERE dealTag = 1 AND statTag = 0) c,
         (SELECT COUNT(*) AS monCdDealNum, IFNULL(SUM(leaveTm), 0) AS monCdParkTm,
              IFNULL(SUM(shouldPay), 0) AS monCdShouldMon, IFNULL(SUM(realPay), 0) AS monCdRealMon
          FROM MonCdInOutInfoTemp WHERE dealTag = 1 AND statTag = 0) m,
         (SELECT COUNT(*) AS addMonCdDealNum, IFNULL(SUM(addMonTm), 0) AS addMonCdParkTm,
              IFNULL(SUM(addMonLater), 0) AS addMonCdDealMon, IFNULL(SUM(addMonReal), 0) AS addMonCdDealRealMon,
              IFNULL(SUM(IF(Remark = '100', addMonReal, 0)), 0) AS alipayrealMon,
              IFNULL(SUM(IF(Remark = '101', addMonReal, 0)), 0) AS wechatPayrealMon,
              IFNULL(SUM(IF(Remark = '3', addMonReal, 0)), 0) AS UnionPay
          FROM AddMonToTmpDealTemp WHERE StatTag = 0 AND Remark NOT IN ('0', '-1')) a;
END$$

-- The day-end steps below settle what DayEndGetInfo_YS counts (statTag 1) or move the settled records to history
-- (the temporary cards' history numbers its own rows; the others keep the record's id). Each gives 0 on success; on
-- an error it writes the error to DayEndErrorInfo and gives 1.
CREATE PROCEDURE DayEndOperate_YS()
BEGIN
    DECLARE verr varchar(512);
    DECLARE EXIT HANDLER FOR SQLEXCEPTION
    BEGIN
        GET DIAGNOSTICS CONDITION 1 verr = MESSAGE_TEXT;
        INSERT INTO DayEndErrorInfo (errTm, procName, errMsg) VALUES (NOW(), 'DayEndOperate_YS', verr);
        SELECT 1;
    END;
    UPDATE TckBargainInfoTemp SET statTag = 1 WHERE dealTag = 1 AND statTag = 0;
    SELECT 0;
END$$

CREATE PROCEDURE DayEndOperate_Tmp_Tao()
BEGIN
    DECLARE verr varchar(512);
    DECLARE EXIT HANDLER FOR SQLEXCEPTION
    BEGIN
        GET DIAGNOSTICS CONDITION 1 verr = MESSAGE_TEXT;
        INSERT INTO DayEndErrorInfo (errTm, procName, errMsg) VALUES (NOW(), 'DayEndOperate_Tmp_Tao', verr);
        SELECT 1;
    END;
    UPDATE TmpCdInOutInfoTemp SET statTag = 1 WHERE dealTag = 1 AND statTag = 0;
    SELECT 0;
END$$

CREATE PROCEDURE DayEndOperate_Mon_Tao()
BEGIN
    DECLARE verr varchar(512);
    DECLARE EXIT HANDLER FOR SQLEXCEPTION
    BEGIN
        GET DIAGNOSTICS CONDITION 1 verr = MESSAGE_TEXT;
        INSERT INTO DayEndErrorInfo (errTm, procName, errMsg) VALUES (NOW(), 'DayEndOperate_Mon_Tao', verr);
        SELECT 1;
    END;
    UPDATE MonCdInOutInfoTemp SET statTag = 1 WHERE dealTag = 1 AND statTag = 0;
    SELECT 0;
END$$

CREATE PROCEDURE DayEndOperate_Pay_Tao()
BEGIN
    DECLARE verr varchar(512);
    DECLARE EXIT HANDLER FOR SQLEXCEPTION
    BEGIN
        GET DIAGNOSTICS CONDITION 1 verr = MESSAGE_TEXT;
        INSERT INTO DayEndErrorInfo (errTm, procName, errMsg) VALUES (NOW(), 'DayEndOperate_Pay_Tao', verr);
        SELECT 1;
    END;
    UPDATE AddMonToTmpDealTemp SET StatTag = 1 WHERE StatTag = 0 AND Remark NOT IN ('0', '-1');
    SELECT 0;
END$$

CREATE PROCEDURE DayEndOperate_Coupon_Tao()
BEGIN
    DECLARE verr varchar(512);
    DECLARE EXIT HANDLER FOR SQLEXCEPTION
    BEGIN
        GET DIAGNOSTICS CONDITION 1 verr = MESSAGE_TEXT;
        INSERT INTO DayEndErrorInfo (errTm, procName, errMsg) VALUES (NOW(), 'DayEndOperate_Coupon_Tao', verr);
        SELECT 1;
    END;
    UPDATE T_Trade_CouponInfo SET stattag = 1 WHERE stattag = 0;
    SELECT 0;
END$$

CREATE PROCEDURE DayEndOperateToHis_Tmp_Tao()
BEGIN
    DECLARE verr varchar(512);
    DECLARE EXIT HANDLER FOR SQLEXCEPTION
    BEGIN
        GET DIAGNOSTICS CONDITION 1 verr = MESSAGE_TEXT;
        INSERT INTO DayEndErrorInfo (errTm, procName, errMsg) VALUES (NOW(), 'DayEndOperateToHis_Tmp_Tao', verr);
        SELECT 1;
    END;
    INSERT INTO TmpCdInOutInfoHis (cd_id, serialNum, inTm, inPic, phone, inCarNo, inDevAdr, inUserCode, outTm, outPic,
        outCarNo, outDevAdr, outUserCode, leaveTm, shouldPay, realPay, cashierCode, payTm, payPcAdr, remarks, payTag,
        dealTag, statTag, rateId, deadline, ParkID, statDate)
    SELECT cd_id, serialNum, inTm, inPic, phone, inCarNo, inDevAdr, inUserCode, outTm, outPic, outCarNo, outDevAdr,
        outUserCode, leaveTm, shouldPay, realPay, cashierCode, payTm, payPcAdr, remarks, payTag, dealTag, statTag, rateId,
        deadline, ParkID, NOW()
    FROM TmpCdInOutInfoTemp WHERE statTag = 1;
    DELETE FROM TmpCdInOutInfoTemp WHERE statTag = 1;
    SELECT 0;
END$$

CREATE PROCEDURE DayEndOperateToHis_Mon_Tao()
BEGIN
    DECLARE verr varchar(512);
    DECLARE EXIT HANDLER FOR SQLEXCEPTION
    BEGIN
        GET DIAGNOSTICS CONDITION 1 verr = MESSAGE_TEXT;
        INSERT INTO DayEndErrorInfo (errTm, procName, errMsg) VALUES (NOW(), 'DayEndOperateToHis_Mon_Tao', verr);
        SELECT 1;
    END;
    INSERT INTO MonCdInOutInfoHis (id, cdId, serialNum, inTm, inPic, inDevAdr, inUserCode, inCarNo, outTm, outPic,
        outDevAdr, outUserCode, outCarNo, leaveTm, dealTag, statTag, shouldPay, realPay, remarks, payTag, rateId, deadline,
        payPcAdr, cashierCode, payTm, ParkID, statDate)
    SELECT id, cdId, serialNum, inTm, inPic, inDevAdr, inUserCode, inCarNo, outTm, outPic, outDevAdr, outUserCode,
        outCarNo, leaveTm, dealTag, statTag, shouldPay, realPay, remarks, payTag, rateId, deadline, payPcAdr, cashierCode,
        payTm, ParkID, NOW()
    FROM MonCdInOutInfoTemp WHERE statTag = 1;
    DELETE FROM MonCdInOutInfoTemp WHERE statTag = 1;
    SELECT 0;
END$$

CREATE PROCEDURE DayEndOperateToHis_Pay_Tao()
BEGIN
    DECLARE verr varchar(512);
    DECLARE EXIT HANDLER FOR SQLEXCEPTION
    BEGIN
        GET DIAGNOSTICS CONDITION 1 verr = MESSAGE_TEXT;
        INSERT INTO DayEndErrorInfo (errTm, procName, errMsg) VALUES (NOW(), 'DayEndOperateToHis_Pay_Tao', verr);
        SELECT 1;
    END;
    INSERT INTO AddMonToTmpDealHis (id, serialNum, cd_id, addMonLater, addMonReal, AddMonChange, addMonUserCode, addMonTm,
        StatTag, Remark, AddMsg, ptickets, discost, other, AddMsg1, AddMsg2, AddMsg3, AddMsg4, AddMsg5, AddMonId, rateId,
        ParkID)
    SELECT id, serialNum, cd_id, addMonLater, addMonReal, AddMonChange, addMonUserCode, addMonTm, StatTag, Remark, AddMsg,
        ptickets, discost, other, AddMsg1, AddMsg2, AddMsg3, AddMsg4, AddMsg5, AddMonId, rateId, ParkID
    FROM AddMonToTmpDealTemp WHERE StatTag = 1;
    DELETE FROM AddMonToTmpDealTemp WHERE StatTag = 1;
    SELECT 0;
END$$

CREATE PROCEDURE DayEndOperateToHis_Coupon_Tao()
BEGIN
    DECLARE verr varchar(512);
    DECLARE EXIT HANDLER FOR SQLEXCEPTION
    BEGIN
        GET DIAGNOSTICS CONDITION 1 verr = MESSAGE_TEXT;
        INSERT INTO DayEndErrorInfo (errTm, procName, errMsg) VALUES (NOW(), 'DayEndOperateToHis_Coupon_Tao', verr);
        SELECT 1;
    END;
    INSERT INTO T_Trade_CouponInfoHis (id, serialNum, trans_serialNum, parkId, car_no, coupon_amount, coupon_time,
        coupon_discount, status, actual_coupon_amount, actual_coupon_time, actual_coupon_discount, use_time, addmonId,
        coupon_rateId, DiscountType, DisTimeType, CanUseTmForFree, MerchantName, DiscountTypeName, EmploymentsName,
        RelieveTm, stattag, c_time)
    SELECT id, serialNum, trans_serialNum, parkId, car_no, coupon_amount, coupon_time, coupon_discount, status,
        actual_coupon_amount, actual_coupon_time, actual_coupon_discount, use_time, addmonId, coupon_rateId, DiscountType,
        DisTimeType, CanUseTmForFree, MerchantName, DiscountTypeName, EmploymentsName, RelieveTm, stattag, c_time
    FROM T_Trade_CouponInfo WHERE stattag = 1;
    DELETE FROM T_Trade_CouponInfo WHERE stattag = 1;
    SELECT 0;
END$$

CREATE PROCEDURE DayEndGetErrorInfo_Tao()
BEGIN
    SELECT * FROM DayEndErrorInfo ORDER BY id DESC;
END$$

-- The coupons used per merchant and kind: those not settled yet when rFlag is 0, all of them otherwise.
CREATE PROCEDURE CouponInfo_Report_WBQ(ruCode varchar(50), rFlag int)
BEGIN
    SELECT MerchantName, DiscountTypeName, COUNT(*) AS couponNum, IFNULL(SUM(actual_coupon_amount), 0) AS couponAmount,
        IFNULL(SUM(actual_coupon_time), 0) AS couponTime
    FROM T_Trade_CouponInfo WHERE rFlag <> 0 OR stattag = 0
    GROUP BY MerchantName, DiscountTypeName ORDER BY MerchantName, DiscountTypeName;
END$$
DELIMITER ;
