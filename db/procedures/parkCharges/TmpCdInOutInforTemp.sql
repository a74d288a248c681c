DELIMITER $$
-- Temporary-card records of the inner area. Every status procedure gives 0 in the first cell on success.
CREATE PROCEDURE TmpCdInOutInforTemp_Add_C_WJ(rcd_id varchar(50), rserialNum varchar(50), rinTm datetime, rinPic varchar(255),
    rphone varchar(20), rinCarNo varchar(20), rinDevAdr varchar(50), rinUserCode varchar(50), rparkId varchar(45))
BEGIN
    INSERT INTO TmpCdInOutInforTemp (cd_id, serialNum, inTm, inPic, phone, inCarNo, inDevAdr, inUserCode, ParkID)
    VALUES (rcd_id, rserialNum, rinTm, rinPic, rphone, rinCarNo, rinDevAdr, rinUserCode, rparkId);
    SELECT 0;
END$$

-- The exit and payment of the record rId; 1 when there is no such record.
CREATE PROCEDURE TmpCdInOutInforTemp_Update_Tao(rId int, rcd_id varchar(50), rserialNum varchar(50), rinTm datetime,
    rinPic varchar(255), rphone varchar(20), rinCarNo varchar(20), rinDevAdr varchar(50), rinUserCode varchar(50),
    routTm datetime, routPic varchar(255), routCarNo varchar(20), routDevAdr varchar(50), routUserCode varchar(50),
    rleaveTm int, rshouldPay decimal(18,2), rcashierCode varchar(10), rpayTm datetime, rpayPcAdr varchar(50),
    rremarks varchar(200), rpayTag int, rdealTag int, rptickets decimal(18,2), rrealPay decimal(18,2), rdeadline datetime)
BEGIN
    IF EXISTS (SELECT 1 FROM TmpCdInOutInforTemp WHERE Id = rId) THEN
        UPDATE TmpCdInOutInforTemp SET cd_id = rcd_id, serialNum = rserialNum, inTm = rinTm, inPic = rinPic, phone = rphone,
            inCarNo = rinCarNo, inDevAdr = rinDevAdr, inUserCode = rinUserCode, outTm = routTm, outPic = routPic,
            outCarNo = routCarNo, outDevAdr = routDevAdr, outUserCode = routUserCode, leaveTm = rleaveTm,
            shouldPay = IFNULL(rshouldPay, 0), cashierCode = rcashierCode, payTm = rpayTm, payPcAdr = rpayPcAdr,
            remarks = rremarks, payTag = rpayTag, dealTag = rdealTag, ptickets = IFNULL(rptickets, 0),
            realPay = IFNULL(rrealPay, 0), deadline = rdeadline
        WHERE Id = rId;
        SELECT 0;
    ELSE
        SELECT 1;
    END IF;
END$$

CREATE PROCEDURE TmpCdInOutInforTemp_UpdateInArea_C_WJ(rId int, rcd_id varchar(50), rserialNum varchar(50), rinTm datetime,
    rinPic varchar(255), rphone varchar(20), rinCarNo varchar(20), rinDevAdr varchar(50), rinUserCode varchar(50),
    routTm datetime, routPic varchar(255), routCarNo varchar(20), routDevAdr varchar(50), routUserCode varchar(50),
    rleaveTm int, rshouldPay decimal(18,2), rrealPay decimal(18,2), rptickets decimal(18,2), rdiscost decimal(18,2),
    rother decimal(18,2), rcashierCode varchar(10), rpayTm datetime, rpayPcAdr varchar(50), rremarks varchar(200),
    rpayTag int, rdealTag int, rparkId varchar(45))
BEGIN
    IF EXISTS (SELECT 1 FROM TmpCdInOutInforTemp WHERE Id = rId) THEN
        UPDATE TmpCdInOutInforTemp SET cd_id = rcd_id, serialNum = rserialNum, inTm = rinTm, inPic = rinPic, phone = rphone,
            inCarNo = rinCarNo, inDevAdr = rinDevAdr, inUserCode = rinUserCode, outTm = routTm, outPic = routPic,
            outCarNo = routCarNo, outDevAdr = routDevAdr, outUserCode = routUserCode, leaveTm = rleaveTm,
            shouldPay = IFNULL(rshouldPay, 0), realPay = IFNULL(rrealPay, 0), ptickets = IFNULL(rptickets, 0),
            discost = IFNULL(rdiscost, 0), other = IFNULL(rother, 0), cashierCode = rcashierCode, payTm = rpayTm,
            payPcAdr = rpayPcAdr, remarks = rremarks, payTag = rpayTag, dealTag = rdealTag, ParkID = rparkId
        WHERE Id = rId;
        SELECT 0;
    ELSE
        SELECT 1;
    END IF;
END$$

-- The card's newest record.
CREATE PROCEDURE TmpCdInOutInforTemp_GetModel_Ma(rcd_id varchar(50))
BEGIN
    SELECT * FROM TmpCdInOutInforTemp WHERE cd_id = rcd_id ORDER BY Id DESC LIMIT 1;
END$$

-- The card's newest record that is still in the inner area (not yet out).
CREATE PROCEDURE TmpCdInOutInforTemp_GetModelInArea_TY(rcd_id varchar(50))
BEGIN
    SELECT * FROM TmpCdInOutInforTemp WHERE cd_id = rcd_id AND dealTag = 0 ORDER BY Id DESC LIMIT 1;
END$$

-- 1 (full) when the card already holds its space in the inner area, 0 when the space is free.
CREATE PROCEDURE TmpCdInInforTemp_FreeRentCarIsFull_Tao(rcd_id varchar(50))
BEGIN
    SELECT IF(COUNT(*) > 0, 1, 0) FROM TmpCdInOutInforTemp WHERE cd_id = rcd_id AND dealTag = 0;
END$$

-- The ticket rtckCode that came in at rinTime, with the columns of a temporary-card record (a ticket keeps no
-- phone, cashier, paper tickets or car park).
CREATE PROCEDURE TckBargainInfoTemp_GetModel_TckCodeAndInTime(rtckCode varchar(50), rinTime datetime)
BEGIN
    SELECT id, tckCode AS cd_id, serialNum, inTm, inPic, NULL AS phone, inCarNo, inDevAdr, inUserCode, outTm, outPic,
        outCarNo, outDevAdr, outUserCode, tmSum AS leaveTm, shouldPay, realPay, NULL AS cashierCode, payTm, payPcAdr,
        remarks, payTag, dealTag, statTag, rate1_id AS rateId, deadline, NULL AS ptickets, NULL AS ParkID
    FROM TckBargainInfoTemp WHERE tckCode = rtckCode AND inTm = rinTime ORDER BY id DESC LIMIT 1;
END$$
DELIMITER ;
