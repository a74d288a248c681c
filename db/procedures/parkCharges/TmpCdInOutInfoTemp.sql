DELIMITER $$
-- 1 when the coupon was recorded against the transaction's serial number, else 0.
CREATE PROCEDURE TmpCdInInforTemp_ExistCoupon_WBM(rcouponCode varchar(50), rserialNum varchar(50))
BEGIN
    SELECT IF(EXISTS(SELECT 1 FROM CouponBargainInfoTemp WHERE tckCode = rcouponCode AND serialNum = rserialNum), 1, 0);
END$$

-- The newest car still in the park that entered at the device; every kind of lane (rway) is looked up alike.
CREATE PROCEDURE TmpCdInOutInfoTemp_GetModelByIndevice_TY(rinDevAdr varchar(50), rway int)
BEGIN
    SELECT * FROM TmpCdInOutInfoTemp WHERE inDevAdr = rinDevAdr AND dealTag = 0 ORDER BY inTm DESC, id DESC LIMIT 1;
END$$

-- Lane release at an entry device: the newest car in the park that entered there leaves through it; 0 when one
-- did, 1 when there was none.
CREATE PROCEDURE TmpCdInOutInfoTemp_UpdateByInPR2_TY(rinDevAdr varchar(50))
BEGIN
    UPDATE TmpCdInOutInfoTemp SET dealTag = 1, outTm = NOW(), outDevAdr = rinDevAdr
    WHERE inDevAdr = rinDevAdr AND dealTag = 0 ORDER BY inTm DESC, id DESC LIMIT 1;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

-- Lane release at an exit device: the car waiting there (its exit device set, not out yet) leaves; 0 or 1 as above.
CREATE PROCEDURE TmpCdInOutInfoTemp_UpdateByOutPR2_TY(rOutDevAdr varchar(50))
BEGIN
    UPDATE TmpCdInOutInfoTemp SET dealTag = 1, outTm = NOW()
    WHERE outDevAdr = rOutDevAdr AND dealTag = 0 ORDER BY inTm DESC, id DESC LIMIT 1;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

-- A car that takes a quick-release card at a lane leaves through that device, whether it entered or waits there.
CREATE PROCEDURE TmpCdInOutInfoTemp_UpdateByOutPR4_Tao(rOutDevAdr varchar(50))
BEGIN
    UPDATE TmpCdInOutInfoTemp SET dealTag = 1, outTm = NOW(), outDevAdr = rOutDevAdr
    WHERE (inDevAdr = rOutDevAdr OR outDevAdr = rOutDevAdr) AND dealTag = 0 ORDER BY inTm DESC, id DESC LIMIT 1;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

-- The card's newest record in the park given (any park when empty); the second car park reads it the same way.
CREATE PROCEDURE TmpCdInOutInfoTemp_GetModel_C_WJ(rcd_id varchar(50), rparkId varchar(45))
BEGIN
    SELECT * FROM TmpCdInOutInfoTemp WHERE cd_id = rcd_id AND (IFNULL(rparkId, '') = '' OR ParkID = rparkId)
    ORDER BY id DESC LIMIT 1;
END$$

-- The card's newest record still in the park.
CREATE PROCEDURE TmpCdInOutInfoTemp_GetModelByCode_TY(rcd_id varchar(50))
BEGIN
    SELECT * FROM TmpCdInOutInfoTemp WHERE cd_id = rcd_id AND dealTag = 0 ORDER BY inTm DESC, id DESC LIMIT 1;
END$$

CREATE PROCEDURE TmpCdInOutInfoTemp_GetModel_Tao(rcd_id varchar(50))
BEGIN
    SELECT * FROM TmpCdInOutInfoTemp WHERE cd_id = rcd_id AND dealTag = 0 ORDER BY inTm DESC, id DESC LIMIT 1;
END$$

-- The card's newest record still inside an embedded (inner) barrier.
CREATE PROCEDURE TmpCdInOutInfoTemp_GetModelInArea_Tao(rcd_id varchar(50))
BEGIN
    SELECT * FROM TmpCdInOutInAreaInfoTemp WHERE cd_id = rcd_id AND dealTag = 0 ORDER BY inTm DESC, id DESC LIMIT 1;
END$$

-- A monthly car's record by serial number, with the key named as the temporary records name it.
CREATE PROCEDURE MonCdInOutInfoTemp_GetModelBySerialNum_C_WJ(rserialNum varchar(50))
BEGIN
    SELECT m.*, m.cdId AS cd_id FROM MonCdInOutInfoTemp m WHERE serialNum = rserialNum ORDER BY id DESC LIMIT 1;
END$$

CREATE PROCEDURE TmpCdInOutInfoTemp_GetModelBySerialNum_YS(rserialNum varchar(50))
BEGIN
    SELECT * FROM TmpCdInOutInfoTemp WHERE serialNum = rserialNum ORDER BY id DESC LIMIT 1;
END$$

-- 1 when the inner temporary record was updated, 0 when there is none.
CREATE PROCEDURE TmpCdInOutInforTemp_Update_Ma(rid int, rcd_id varchar(50), rserialNum varchar(50), rinTm datetime,
    rinPic varchar(255), rinCarNo varchar(20), rinDevAdr varchar(50), rinUserCode varchar(50), routTm datetime,
    routPic varchar(255), routCarNo varchar(20), routDevAdr varchar(50), routUserCode varchar(50), rleaveTm int,
    rshouldPay decimal(18,2), rrealPay decimal(18,2), rcashierCode varchar(10), rpayTm datetime, rremarks varchar(200),
    rdealTag int, rstatTag int, rpayPcAdr varchar(50), rpayTag int, rdeadline datetime)
BEGIN
    UPDATE TmpCdInOutInforTemp SET cd_id = rcd_id, serialNum = rserialNum, inTm = rinTm, inPic = rinPic, inCarNo = rinCarNo,
        inDevAdr = rinDevAdr, inUserCode = rinUserCode, outTm = routTm, outPic = routPic, outCarNo = routCarNo,
        outDevAdr = routDevAdr, outUserCode = routUserCode, leaveTm = rleaveTm, shouldPay = IFNULL(rshouldPay, 0),
        realPay = IFNULL(rrealPay, 0), cashierCode = rcashierCode, payTm = rpayTm, remarks = rremarks, dealTag = rdealTag,
        statTag = rstatTag, payPcAdr = rpayPcAdr, payTag = rpayTag, deadline = rdeadline
    WHERE Id = rid;
    SELECT IF(ROW_COUNT() > 0, 1, 0);
END$$

-- Status 0 when the record was updated, 1 when there is none.
CREATE PROCEDURE TmpCdInOutInfoTemp_Update_ParkID_Tao(rid int, rcd_id varchar(50), rserialNum varchar(50), rinTm datetime,
    rinPic varchar(255), rinCarNo varchar(20), rinDevAdr varchar(50), rinUserCode varchar(50), routTm datetime,
    routPic varchar(255), routCarNo varchar(20), routDevAdr varchar(50), routUserCode varchar(50), rleaveTm int,
    rshouldPay decimal(18,2), rrealPay decimal(18,2), rcashierCode varchar(50), rpayTm datetime, rremarks varchar(200),
    rdealTag int, rstatTag int, rpayPcAdr varchar(50), rabnormal int, rpayTag int, rrateId int, rdeadline datetime,
    rdeposit decimal(18,2), rptickets decimal(18,2), rdiscost decimal(18,2), rother decimal(18,2), rHouseHolds varchar(50),
    rParkId varchar(50))
BEGIN
    UPDATE TmpCdInOutInfoTemp SET cd_id = rcd_id, serialNum = rserialNum, inTm = rinTm, inPic = rinPic, inCarNo = rinCarNo,
        inDevAdr = rinDevAdr, inUserCode = rinUserCode, outTm = routTm, outPic = routPic, outCarNo = routCarNo,
        outDevAdr = routDevAdr, outUserCode = routUserCode, leaveTm = rleaveTm, shouldPay = rshouldPay, realPay = rrealPay,
        cashierCode = rcashierCode, payTm = rpayTm, remarks = rremarks, dealTag = rdealTag, statTag = rstatTag,
        payPcAdr = rpayPcAdr, abnormal = rabnormal, payTag = rpayTag, rateId = rrateId, deadline = rdeadline,
        deposit = rdeposit, ptickets = rptickets, discost = rdiscost, other = rother, HouseHolds = rHouseHolds,
        ParkID = rParkId
    WHERE id = rid;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

-- From the other car park: the car (still in this park) has paid there until the deadline; 0 or 1 as above.
CREATE PROCEDURE TmpCdInOutInfoTemp_Update_ByOtherServer_ZJD(rinCarNo varchar(50), rpayTag int, rdeadline datetime)
BEGIN
    UPDATE TmpCdInOutInfoTemp SET payTag = rpayTag, deadline = rdeadline WHERE inCarNo = rinCarNo AND dealTag = 0;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

-- The card's stays in this car park that began at or after the given time and have ended.
CREATE PROCEDURE TmpCdInOutInfoTemp_GetListAfterEntrySec_Tao(rcd_id varchar(50), rinTm datetime)
BEGIN
    SELECT inTm, outTm FROM TmpCdInOutInfoTemp WHERE cd_id = rcd_id AND inTm >= rinTm AND outTm IS NOT NULL ORDER BY inTm;
END$$

-- A car still in the park let out by hand (the lane kind rway and the entry time are not kept); 0 or 1 as above.
CREATE PROCEDURE TmpCdInOutInfoTemp_UpdateById_TY(rid int, rcd_id varchar(50), rinTm datetime, routUserCode varchar(16),
    rway int)
BEGIN
    UPDATE TmpCdInOutInfoTemp SET dealTag = 1, outTm = NOW(), outUserCode = routUserCode
    WHERE id = rid AND cd_id = rcd_id AND dealTag = 0;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

-- Status 0 when the embedded barrier's record was updated, 1 when there is none.
CREATE PROCEDURE TmpCdInOutInfoTemp_UpdateInArea_Tao(rid int, rcd_id varchar(50), rserialNum varchar(50), rinTm datetime,
    rinPic varchar(255), rinCarNo varchar(20), rinDevAdr varchar(50), rinUserCode varchar(50), routTm datetime,
    routPic varchar(255), routCarNo varchar(20), routDevAdr varchar(50), routUserCode varchar(50), rleaveTm int,
    rshouldPay decimal(18,2), rrealPay decimal(18,2), rcashierCode varchar(50), rpayTm datetime, rremarks varchar(200),
    rdealTag int, rstatTag int, rpayPcAdr varchar(50), rabnormal int, rpayTag int, rrateId int, rdeadline datetime,
    rdeposit decimal(18,2), rptickets decimal(18,2), rdiscost decimal(18,2), rother decimal(18,2), rHouseHolds varchar(50))
BEGIN
    UPDATE TmpCdInOutInAreaInfoTemp SET cd_id = rcd_id, serialNum = rserialNum, inTm = rinTm, inPic = rinPic,
        inCarNo = rinCarNo, inDevAdr = rinDevAdr, inUserCode = rinUserCode, outTm = routTm, outPic = routPic,
        outCarNo = routCarNo, outDevAdr = routDevAdr, outUserCode = routUserCode, leaveTm = rleaveTm,
        shouldPay = rshouldPay, realPay = rrealPay, cashierCode = rcashierCode, payTm = rpayTm, remarks = rremarks,
        dealTag = rdealTag, statTag = rstatTag, payPcAdr = rpayPcAdr, abnormal = rabnormal, payTag = rpayTag,
        rateId = rrateId, deadline = rdeadline, deposit = rdeposit, ptickets = rptickets, discost = rdiscost,
        other = rother, HouseHolds = rHouseHolds
    WHERE id = rid;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

-- An entry; status 0.
CREATE PROCEDURE TmpCdInOutInfoTemp_ADD_C_WJ(rcd_id varchar(50), rserialNum varchar(50), rinTm datetime,
    rinPic varchar(255), rphone varchar(20), rinCarNo varchar(20), rinDevAdr varchar(50), rinUserCode varchar(50),
    rdeposit decimal(18,2), rHouseHolds varchar(50), rdepositTag int, rabnormal int, rremarks varchar(100),
    rparkId varchar(50))
BEGIN
    INSERT INTO TmpCdInOutInfoTemp (cd_id, serialNum, inTm, inPic, phone, inCarNo, inDevAdr, inUserCode, deposit,
        HouseHolds, depositTag, abnormal, remarks, ParkID)
    VALUES (rcd_id, rserialNum, rinTm, rinPic, rphone, rinCarNo, rinDevAdr, rinUserCode, rdeposit, rHouseHolds,
        rdepositTag, IFNULL(rabnormal, 0), rremarks, rparkId);
    SELECT 0;
END$$

-- An entry at an embedded (inner) barrier; status 0.
CREATE PROCEDURE TmpCdInOutInfoTemp_ADDInArea_C_WJ(rcd_id varchar(50), rserialNum varchar(50), rinTm datetime,
    rinPic varchar(255), rphone varchar(20), rinCarNo varchar(20), rinDevAdr varchar(50), rinUserCode varchar(50),
    rdeposit decimal(18,2), rHouseHolds varchar(50), rparkId varchar(45))
BEGIN
    INSERT INTO TmpCdInOutInAreaInfoTemp (cd_id, serialNum, inTm, inPic, phone, inCarNo, inDevAdr, inUserCode, deposit,
        HouseHolds, ParkID)
    VALUES (rcd_id, rserialNum, rinTm, rinPic, rphone, rinCarNo, rinDevAdr, rinUserCode, rdeposit, rHouseHolds, rparkId);
    SELECT 0;
END$$

-- An inner temporary entry; status 0.
CREATE PROCEDURE TmpCdInOutInforTemp_Add_Ma(rcd_id varchar(50), rserialNum varchar(50), rinTm datetime, rinPic varchar(255),
    rphone varchar(20), rinCarNo varchar(20), rinDevAdr varchar(50), rinUserCode varchar(50))
BEGIN
    INSERT INTO TmpCdInOutInforTemp (cd_id, serialNum, inTm, inPic, phone, inCarNo, inDevAdr, inUserCode)
    VALUES (rcd_id, rserialNum, rinTm, rinPic, rphone, rinCarNo, rinDevAdr, rinUserCode);
    SELECT 0;
END$$

-- The card's newest inner temporary record in the park given (any park when empty).
CREATE PROCEDURE TmpCdInOutInforTemp_GetModel_C_WJ(rcd_id varchar(50), rparkId varchar(45))
BEGIN
    SELECT * FROM TmpCdInOutInforTemp WHERE cd_id = rcd_id AND (IFNULL(rparkId, '') = '' OR ParkID = rparkId)
    ORDER BY Id DESC LIMIT 1;
END$$

-- The card's inner temporary record that entered at the given time.
CREATE PROCEDURE TmpCdInOutInforTemp_GetModelByInTm_Ma(rcd_id varchar(50), rinTm datetime)
BEGIN
    SELECT * FROM TmpCdInOutInforTemp WHERE cd_id = rcd_id AND inTm = rinTm ORDER BY Id DESC LIMIT 1;
END$$

-- The card's record that entered at the given time.
CREATE PROCEDURE TmpCdInOutInfoTemp_GetModelByInTm_Tao(rcd_id varchar(50), rinTm datetime)
BEGIN
    SELECT * FROM TmpCdInOutInfoTemp WHERE cd_id = rcd_id AND inTm = rinTm ORDER BY id DESC LIMIT 1;
END$$

-- The card's record that left at the given time.
CREATE PROCEDURE TmpCdInOutInfoTemp_GetModelByOutTm_Tao(rcd_id varchar(50), routTm datetime)
BEGIN
    SELECT * FROM TmpCdInOutInfoTemp WHERE cd_id = rcd_id AND outTm = routTm ORDER BY id DESC LIMIT 1;
END$$

-- The newest record whose entry or exit picture is at the given address.
CREATE PROCEDURE TmpCdInOutInfoTemp_GetModelByUrl_Tao(rurl varchar(255))
BEGIN
    SELECT * FROM TmpCdInOutInfoTemp WHERE inPic = rurl OR outPic = rurl ORDER BY id DESC LIMIT 1;
END$$

-- Removes the card's records still in the park; 1 when there were some, else 0.
CREATE PROCEDURE TmpCdInInfoTemp_DeleteIn_Tao(rcdCode varchar(50))
BEGIN
    DELETE FROM TmpCdInOutInfoTemp WHERE cd_id = rcdCode AND dealTag = 0;
    SELECT IF(ROW_COUNT() > 0, 1, 0);
END$$

-- Cars in the park that entered in the time window, by entry device name and part of the plate (empty: any).
CREATE PROCEDURE TmpCdNoCheckInInPhotoInfoTemp_GetList_Tao(rinDevName varchar(50), rinTmBgTm datetime, rinTmEndTm datetime,
    rinCarNo varchar(20))
BEGIN
    SELECT t.id, t.cd_id, t.inCarNo, t.inTm, t.inPic, t.inDevAdr, d.devName AS inDevName
    FROM TmpCdInOutInfoTemp t LEFT JOIN DevConnDevInfo d ON d.devAdr = t.inDevAdr
    WHERE t.dealTag = 0 AND t.inTm BETWEEN rinTmBgTm AND rinTmEndTm
      AND (IFNULL(rinDevName, '') = '' OR d.devName = rinDevName)
      AND (IFNULL(rinCarNo, '') = '' OR t.inCarNo LIKE CONCAT('%', rinCarNo, '%'))
    ORDER BY t.inTm DESC;
END$$

-- Cars in the park without a read plate (their plate holds the given no-plate mark) that entered in the window.
CREATE PROCEDURE TmpCdInInfoTemp_GetList_NoPlate_Tao(rinTMBgTm datetime, rinTmEndTm datetime, rcarNo varchar(20))
BEGIN
    SELECT id, cd_id, serialNum, inCarNo, inTm, inPic, inDevAdr FROM TmpCdInOutInfoTemp
    WHERE dealTag = 0 AND inTm BETWEEN rinTMBgTm AND rinTmEndTm AND inCarNo LIKE CONCAT('%', IFNULL(rcarNo, ''), '%')
    ORDER BY inTm DESC;
END$$

-- A payment into the account of the car in the park with the given serial number: its amount is added to what
-- it paid. The first cell is the number of records paid into (1, or 0 when there is none).
CREATE PROCEDURE Tmpcdinoutinfotemp_DragonAccount_ZL(rnumber varchar(50), ramount decimal(18,2))
BEGIN
    UPDATE TmpCdInOutInfoTemp SET realPay = IFNULL(realPay, 0) + ramount, payTm = NOW() WHERE serialNum = rnumber AND dealTag = 0;
    SELECT ROW_COUNT();
END$$

-- Arrears: the stays that left in the window and paid less than they should have.
CREATE PROCEDURE TmpCdInOutInfoHis_GetReport_QF_Tao(routTmBgTm datetime, routTmEndTm datetime)
BEGIN
    SELECT inCarNo, inTm, outTm, shouldPay, realPay, shouldPay - IFNULL(realPay, 0) AS qfMon FROM TmpCdInOutInfoHis
    WHERE outTm BETWEEN routTmBgTm AND routTmEndTm AND shouldPay > IFNULL(realPay, 0) ORDER BY outTm;
END$$

-- A changed exit: its time, picture, plate, device, operator and charge, and the stay's minutes; status 0 or 1.
CREATE PROCEDURE TmpCdInOutInfoTemp_UpdateOutInfo_Tao(rid int, routTm datetime, routPic varchar(255), routCarNo varchar(20),
    routDevAdr varchar(50), routUserCode varchar(50), rshouldPay decimal(18,2))
BEGIN
    UPDATE TmpCdInOutInfoTemp SET outTm = routTm, outPic = routPic, outCarNo = routCarNo, outDevAdr = routDevAdr,
        outUserCode = routUserCode, shouldPay = rshouldPay, leaveTm = TIMESTAMPDIFF(MINUTE, inTm, routTm)
    WHERE id = rid;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

-- The plate's newest record still in the park.
CREATE PROCEDURE TmpCdInOutInfoTemp_GetModel_Exit_Tao(rcd_id varchar(50))
BEGIN
    SELECT * FROM TmpCdInOutInfoTemp WHERE inCarNo = rcd_id AND dealTag = 0 ORDER BY inTm DESC, id DESC LIMIT 1;
END$$

CREATE PROCEDURE TmpCdInOutInfoTemp_GetModel_Exit_ParkID_Tao(rcd_id varchar(50), rparkId varchar(50))
BEGIN
    SELECT * FROM TmpCdInOutInfoTemp WHERE inCarNo = rcd_id AND dealTag = 0 AND (IFNULL(rparkId, '') = '' OR ParkID = rparkId)
    ORDER BY inTm DESC, id DESC LIMIT 1;
END$$

-- The plate's newest monthly record still in the park, with the key named as the temporary records name it.
CREATE PROCEDURE MonCdInOutInfoTemp_GetModel_Exit_ParkID_Tao(rcd_id varchar(50), rparkId varchar(50))
BEGIN
    SELECT m.*, m.cdId AS cd_id FROM MonCdInOutInfoTemp m
    WHERE inCarNo = rcd_id AND dealTag = 0 AND (IFNULL(rparkId, '') = '' OR ParkID = rparkId)
    ORDER BY inTm DESC, id DESC LIMIT 1;
END$$

-- At the exit: what the car in the park must pay (charge, coupon, minutes, time, device, operator); the way it
-- will pay (rdealMode) is not kept. Status 0 when the car was found, 1 when not.
CREATE PROCEDURE TmpCdInOutInfoTemp_AddWaitPayInfo_Exit_Tao(rcarNo varchar(20), rserialNum varchar(50), rpayTm datetime,
    rpayMon decimal(18,2), routDevAdr varchar(50), rcouponMon decimal(18,2), rremark varchar(100), rleaveTm int,
    routUserCode varchar(50), rdealMode int)
BEGIN
    UPDATE TmpCdInOutInfoTemp SET shouldPay = rpayMon, ptickets = rcouponMon, payTm = rpayTm, outDevAdr = routDevAdr,
        leaveTm = rleaveTm, outUserCode = routUserCode, remarks = rremark
    WHERE serialNum = rserialNum AND inCarNo = rcarNo AND dealTag = 0;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

CREATE PROCEDURE TmpCdLastPayRecord_GetModel_Tao(rcd_id varchar(50))
BEGIN
    SELECT * FROM TmpCdLastPayRecord WHERE carNo = rcd_id;
END$$

-- An ETC payment of a stay; 1 when stored.
CREATE PROCEDURE AddCarParkConsumptionReq_Tao(rId varchar(100), rUploadDate varchar(100), rStation varchar(100),
    rSubStation varchar(100), rExitLine varchar(100), rEnterTime varchar(100), rExitTime varchar(100),
    rFee varchar(100), rrealFee varchar(100), rPreBalance varchar(100), rPostBalance varchar(100),
    rParkTime varchar(100), rDiscountType varchar(100), rCardId varchar(100), rObuId varchar(100),
    rVehicleNumber varchar(100), rVehicleColor varchar(100), rVehicleType varchar(100), rVehicleClass varchar(100),
    rTransNo varchar(100), rTerminalTransNo varchar(100), rTac varchar(100), rIssuerId varchar(100),
    rObuIssuerId varchar(100), rObuSign varchar(100), rTransType varchar(100), rTerminalNo varchar(100),
    rServiceType varchar(100), rAlgorithmIdentifier varchar(100), rDescription varchar(100),
    rVehicleSignImage varchar(100), rVehicleSignTailImage varchar(100), rVehicleSignId varchar(100),
    roperatorId varchar(100), rsac2 varchar(100), rdiscountSpecial varchar(100), rserialNum varchar(100))
BEGIN
    INSERT INTO CarParkConsumptionReq (Id, UploadDate, Station, SubStation, ExitLine, EnterTime, ExitTime, Fee,
        realFee, PreBalance, PostBalance, ParkTime, DiscountType, CardId, ObuId, VehicleNumber, VehicleColor,
        VehicleType, VehicleClass, TransNo, TerminalTransNo, Tac, IssuerId, ObuIssuerId, ObuSign, TransType,
        TerminalNo, ServiceType, AlgorithmIdentifier, Description, VehicleSignImage, VehicleSignTailImage,
        VehicleSignId, operatorId, sac2, discountSpecial, serialNum)
    VALUES (rId, rUploadDate, rStation, rSubStation, rExitLine, rEnterTime, rExitTime, rFee, rrealFee, rPreBalance,
        rPostBalance, rParkTime, rDiscountType, rCardId, rObuId, rVehicleNumber, rVehicleColor, rVehicleType,
        rVehicleClass, rTransNo, rTerminalTransNo, rTac, rIssuerId, rObuIssuerId, rObuSign, rTransType, rTerminalNo,
        rServiceType, rAlgorithmIdentifier, rDescription, rVehicleSignImage, rVehicleSignTailImage, rVehicleSignId,
        roperatorId, rsac2, rdiscountSpecial, rserialNum);
    SELECT 1;
END$$

-- The stay's ETC payment not uploaded yet.
CREATE PROCEDURE AddCarParkConsumptionReq_GetModel_Tao(rserialNum varchar(50))
BEGIN
    SELECT * FROM CarParkConsumptionReq WHERE serialNum = rserialNum AND isUpload = 0 LIMIT 1;
END$$

-- Marks the ETC payment uploaded or not; status 0 when it exists, 1 when not.
CREATE PROCEDURE AddCarParkConsumptionReq_Update_Tao(rId varchar(50), risUpload int)
BEGIN
    UPDATE CarParkConsumptionReq SET isUpload = risUpload WHERE Id = rId;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

-- The plate's ETC payments not uploaded yet.
CREATE PROCEDURE AddCarParkConsumptionReq_GetModelNoUpload_Tao(rcarNo varchar(50))
BEGIN
    SELECT * FROM CarParkConsumptionReq WHERE VehicleNumber = rcarNo AND isUpload = 0;
END$$

CREATE PROCEDURE AddCarParkConsumptionReq_GetListNoUpload_Tao(risUpload int)
BEGIN
    SELECT * FROM CarParkConsumptionReq WHERE isUpload = risUpload;
END$$

-- The car being checked at an exit device: its exit device set, not out yet.
CREATE PROCEDURE TmpCdInOutInfoTemp_IsExistTempCdNoExit_Tao(rdevAdr varchar(50))
BEGIN
    SELECT * FROM TmpCdInOutInfoTemp WHERE outDevAdr = rdevAdr AND dealTag = 0 ORDER BY inTm DESC, id DESC LIMIT 1;
END$$

CREATE PROCEDURE TmpCdInOutInfoTemp_GetModelByOutDeviceNoExit_Tao(rdevAdr varchar(50), rstrplateno varchar(50))
BEGIN
    SELECT * FROM TmpCdInOutInfoTemp WHERE outDevAdr = rdevAdr AND inCarNo = rstrplateno AND dealTag = 0
    ORDER BY inTm DESC, id DESC LIMIT 1;
END$$

-- The newest car in the park whose plate contains the given text.
CREATE PROCEDURE TmpCdInOutInfoTemp_GetModelByLike_Tao(rcd_id varchar(50), rparkId varchar(50))
BEGIN
    SELECT * FROM TmpCdInOutInfoTemp
    WHERE inCarNo LIKE CONCAT('%', rcd_id, '%') AND dealTag = 0 AND (IFNULL(rparkId, '') = '' OR ParkID = rparkId)
    ORDER BY inTm DESC, id DESC LIMIT 1;
END$$

-- 1 when the ticket is in the history, else 0.
CREATE PROCEDURE TckBargainInfoHis_Exists_YS(rtckCode varchar(50))
BEGIN
    SELECT IF(EXISTS(SELECT 1 FROM TckBargainInfoHis WHERE tckCode = rtckCode), 1, 0);
END$$

-- A ticket from the history, its columns named as the temporary car records name them.
CREATE PROCEDURE TckBargainInfoTemp_GetModelHis_Tao(rtckCode varchar(50))
BEGIN
    SELECT id, tckCode AS cd_id, serialNum, inTm, inPic, inCarNo, inDevAdr, inUserCode, outTm, outPic, outCarNo, outDevAdr,
        outUserCode, tmSum AS leaveTm, shouldPay, realPay, NULL AS cashierCode, payTm, payPcAdr, remarks, payTag, dealTag,
        statTag, rate1_id AS rateId, deadline
    FROM TckBargainInfoHis WHERE tckCode = rtckCode ORDER BY id DESC LIMIT 1;
END$$

-- A ticket, its columns named as the temporary car records name them.
CREATE PROCEDURE TckBargainInfoTemp_GetModel_YS(rtckCode varchar(50))
BEGIN
    SELECT id, tckCode AS cd_id, serialNum, inTm, inPic, inCarNo, inDevAdr, inUserCode, outTm, outPic, outCarNo, outDevAdr,
        outUserCode, tmSum AS leaveTm, shouldPay, realPay, payTm, payPcAdr, remarks, payTag, dealTag, statTag,
        rate1_id AS rateId, deadline
    FROM TckBargainInfoTemp WHERE tckCode = rtckCode ORDER BY id DESC LIMIT 1;
END$$

-- The newest ticket of a car without a read plate, by the plate it was given.
CREATE PROCEDURE TckBargainInfoTemp_GetModelByLPN_Tao(rLPN varchar(50))
BEGIN
    SELECT id, tckCode AS cd_id, serialNum, inTm, inPic, inCarNo, inDevAdr, inUserCode, outTm, outPic, outCarNo, outDevAdr,
        outUserCode, tmSum AS leaveTm, shouldPay, realPay, payTm, payPcAdr, remarks, payTag, dealTag, statTag,
        rate1_id AS rateId, deadline
    FROM TckBargainInfoTemp WHERE inCarNo = rLPN ORDER BY id DESC LIMIT 1;
END$$

-- Payment and exit of a ticket; status 0 when the ticket was found, 1 when not.
CREATE PROCEDURE tckBargainTemp_Update_LK(rpayPcAdr varchar(50), rpayTag int, rpayTm datetime, rshouldPay decimal(18,2),
    rrealPay decimal(18,2), rtmSum int, rtckCode varchar(50), routTm datetime, rdealTag int, routUserCode varchar(50),
    routDevAdr varchar(50), rinTime datetime)
BEGIN
    UPDATE TckBargainInfoTemp SET payPcAdr = rpayPcAdr, payTag = rpayTag, payTm = rpayTm, shouldPay = rshouldPay,
        realPay = rrealPay, tmSum = rtmSum, outTm = routTm, dealTag = rdealTag, outUserCode = routUserCode,
        outDevAdr = routDevAdr
    WHERE tckCode = rtckCode AND inTm = rinTime;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

-- The entry rate of a ticket; status 0 or 1 as above.
CREATE PROCEDURE TckBargainInfoTemp_Rate1ID_LK(rrate1_id varchar(50), rtckCode varchar(50), rserNum varchar(50))
BEGIN
    UPDATE TckBargainInfoTemp SET rate1_id = rrate1_id WHERE tckCode = rtckCode AND serialNum = rserNum;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$
DELIMITER ;
