DELIMITER $$
-- Monthly-card entry and exit records. Every status procedure gives 0 in the first cell on success.
CREATE PROCEDURE MonCdInOutInfoTemp_ADD_C_WJ(rcdId varchar(50), rserialNum varchar(50), rinTm datetime, rinPic varchar(255),
    rinDevAdr varchar(50), rinUserCode varchar(10), rinCarNo varchar(20), rPaytmType int, rSpaces int, rparkId varchar(45))
BEGIN
    INSERT INTO MonCdInOutInfoTemp (cdId, serialNum, inTm, inPic, inDevAdr, inUserCode, inCarNo, PaytmType, Spaces, ParkID)
    VALUES (rcdId, rserialNum, rinTm, rinPic, rinDevAdr, rinUserCode, rinCarNo, rPaytmType, rSpaces, rparkId);
    SELECT 0;
END$$

-- The exit (or any later change) of the record rid; 1 when there is no such record.
CREATE PROCEDURE MonCdInOutInfoTemp_Update_C_WJ(rid int, rcdId varchar(50), rserialNum varchar(50), rinTm datetime,
    rinPic varchar(255), rinDevAdr varchar(50), rinUserCode varchar(10), routTm datetime, routPic varchar(255),
    routDevAdr varchar(50), routUserCode varchar(10), rleaveTm int, rdealTag int, ris_stat int, rinCarNo varchar(20),
    routCarNo varchar(20), rshouldPay decimal(18,2), rrealPay decimal(18,2), rremarks varchar(200), rpaytag int,
    rparkId varchar(45))
BEGIN
    IF EXISTS (SELECT 1 FROM MonCdInOutInfoTemp WHERE id = rid) THEN
        UPDATE MonCdInOutInfoTemp SET cdId = rcdId, serialNum = rserialNum, inTm = rinTm, inPic = rinPic, inDevAdr = rinDevAdr,
            inUserCode = rinUserCode, outTm = routTm, outPic = routPic, outDevAdr = routDevAdr, outUserCode = routUserCode,
            leaveTm = rleaveTm, dealTag = rdealTag, statTag = ris_stat, inCarNo = rinCarNo, outCarNo = routCarNo,
            shouldPay = IFNULL(rshouldPay, 0), realPay = IFNULL(rrealPay, 0), remarks = rremarks, payTag = rpaytag,
            ParkID = rparkId
        WHERE id = rid;
        SELECT 0;
    ELSE
        SELECT 1;
    END IF;
END$$

-- Every column of the record rid, payment and deadline included; 1 when there is no such record.
CREATE PROCEDURE MonCdInOutInfoTemp_Update_TY(rid int, rcdId varchar(50), rserialNum varchar(50), rinTm datetime,
    rinPic varchar(255), rinDevAdr varchar(50), rinUserCode varchar(10), routTm datetime, routPic varchar(255),
    routDevAdr varchar(50), routUserCode varchar(10), rleaveTm int, rdealTag int, ris_stat int, rinCarNo varchar(20),
    routCarNo varchar(20), rshouldPay decimal(18,2), rrealPay decimal(18,2), rremarks varchar(200), rpayTag int, rrateId int,
    rdeadline datetime, rpayPcAdr varchar(50), rcashierCode varchar(10), rpayTm datetime)
BEGIN
    IF EXISTS (SELECT 1 FROM MonCdInOutInfoTemp WHERE id = rid) THEN
        UPDATE MonCdInOutInfoTemp SET cdId = rcdId, serialNum = rserialNum, inTm = rinTm, inPic = rinPic, inDevAdr = rinDevAdr,
            inUserCode = rinUserCode, outTm = routTm, outPic = routPic, outDevAdr = routDevAdr, outUserCode = routUserCode,
            leaveTm = rleaveTm, dealTag = rdealTag, statTag = ris_stat, inCarNo = rinCarNo, outCarNo = routCarNo,
            shouldPay = IFNULL(rshouldPay, 0), realPay = IFNULL(rrealPay, 0), remarks = rremarks, payTag = rpayTag,
            rateId = rrateId, deadline = rdeadline, payPcAdr = rpayPcAdr, cashierCode = rcashierCode, payTm = rpayTm
        WHERE id = rid;
        SELECT 0;
    ELSE
        SELECT 1;
    END IF;
END$$

-- The card's newest record.
CREATE PROCEDURE MonCdInOutInfoTemp_GetModel_TY(rcdId varchar(50))
BEGIN
    SELECT * FROM MonCdInOutInfoTemp WHERE cdId = rcdId ORDER BY id DESC LIMIT 1;
END$$

-- The card's newest record that is still in the car park (not yet out).
CREATE PROCEDURE MonCdInOutInfoTemp_GetModel_Tao(rcdId varchar(50))
BEGIN
    SELECT * FROM MonCdInOutInfoTemp WHERE cdId = rcdId AND dealTag = 0 ORDER BY id DESC LIMIT 1;
END$$

-- The card's newest record in the car park rparkId (any park when rparkId is empty).
CREATE PROCEDURE MonCdInOutInfoTemp_GetModel_C_WJ(rcdId varchar(50), rparkId varchar(45))
BEGIN
    SELECT * FROM MonCdInOutInfoTemp WHERE cdId = rcdId AND (IFNULL(rparkId, '') = '' OR ParkID = rparkId)
    ORDER BY id DESC LIMIT 1;
END$$

-- The newest record of a lane device: its entries when rway is 0, its exits otherwise.
CREATE PROCEDURE MonCdInOutInfoTemp_GetModelByIndevice_TY(rdevAdr varchar(50), rway int)
BEGIN
    IF rway = 0 THEN
        SELECT * FROM MonCdInOutInfoTemp WHERE inDevAdr = rdevAdr ORDER BY inTm DESC, id DESC LIMIT 1;
    ELSE
        SELECT * FROM MonCdInOutInfoTemp WHERE outDevAdr = rdevAdr AND outTm IS NOT NULL ORDER BY outTm DESC, id DESC LIMIT 1;
    END IF;
END$$

CREATE PROCEDURE MonCdInOutInfoTemp_GetModelByInTm_Tao(rcdId varchar(50), rinTm datetime)
BEGIN
    SELECT * FROM MonCdInOutInfoTemp WHERE cdId = rcdId AND inTm = rinTm ORDER BY id DESC LIMIT 1;
END$$

CREATE PROCEDURE MonCdInOutInfoTemp_GetModelByNotInTm_Tao(rcdId varchar(50), rinTm datetime)
BEGIN
    SELECT * FROM MonCdInOutInfoTemp WHERE cdId = rcdId AND inTm <> rinTm ORDER BY id DESC LIMIT 1;
END$$

-- The card's newest record that went out at routTm.
CREATE PROCEDURE MonCdInOutInfoTemp_GetModelByOutTm_Tao(rcdId varchar(50), routTm datetime)
BEGIN
    SELECT * FROM MonCdInOutInfoTemp WHERE cdId = rcdId AND outTm = routTm ORDER BY id DESC LIMIT 1;
END$$

-- The newest record whose entry or exit picture is rurl.
CREATE PROCEDURE MonCdInOutInfoTemp_GetModelByUrl_Tao(rurl varchar(255))
BEGIN
    SELECT * FROM MonCdInOutInfoTemp WHERE inPic = rurl OR outPic = rurl ORDER BY id DESC LIMIT 1;
END$$

CREATE PROCEDURE MonCdInOutInfoTemp_GetModelBySerialNum_YS(rserialNum varchar(50))
BEGIN
    SELECT * FROM MonCdInOutInfoTemp WHERE serialNum = rserialNum ORDER BY id DESC LIMIT 1;
END$$

-- The newest record of the plate rcdId that came in on the day rDate, in the car park rparkId (any when empty).
CREATE PROCEDURE MonCdInOutInfoTemp_GetModel_NowDate_C_WJ(rcdId varchar(50), rDate varchar(50), rparkId varchar(45))
BEGIN
    SELECT * FROM MonCdInOutInfoTemp
    WHERE inCarNo = rcdId AND DATE(inTm) = DATE(rDate) AND (IFNULL(rparkId, '') = '' OR ParkID = rparkId)
    ORDER BY id DESC LIMIT 1;
END$$

-- A second exit of the same plate within 5 minutes of the last one (of a card of the order rorderId, when given)
-- is the same exit: the earlier record takes the new exit time, and its card comes back beside the status 0.
-- Status 1 and an empty card when there is no such exit.
CREATE PROCEDURE MonCdBscInfo_UpdateMorethanSpaces_Tao(rorderId varchar(30), rstrplateno varchar(20), routTm datetime,
    rserialNum varchar(50))
BEGIN
    DECLARE vid int DEFAULT NULL;
    DECLARE vcdId varchar(50) DEFAULT '';
    SELECT id, cdId INTO vid, vcdId FROM MonCdInOutInfoTemp
    WHERE rstrplateno IN (inCarNo, outCarNo) AND dealTag = 1 AND outTm BETWEEN routTm - INTERVAL 5 MINUTE AND routTm
      AND IFNULL(serialNum, '') <> IFNULL(rserialNum, '')
      AND (IFNULL(rorderId, '') = '' OR cdId IN (SELECT cdId FROM MonCdBscInfo WHERE orderId = rorderId))
    ORDER BY outTm DESC LIMIT 1;
    IF vid IS NULL THEN
        SELECT 1, '' AS cdId;
    ELSE
        UPDATE MonCdInOutInfoTemp SET outTm = routTm WHERE id = vid;
        SELECT 0, vcdId AS cdId;
    END IF;
END$$

CREATE PROCEDURE MonCdInOutInfoTemp_Transfer_ADD_YS(rcdId varchar(50), rserialNum varchar(50), rinTm datetime,
    rdeadline datetime, rpayTag int)
BEGIN
    INSERT INTO MonCdInOutInfoTemp_Transfer (cdId, serialNum, inTm, deadline, payTag)
    VALUES (rcdId, rserialNum, rinTm, rdeadline, rpayTag);
    SELECT 0;
END$$

CREATE PROCEDURE MonCdInOutInfoTemp_Transfer_GetModel_Tao(rserialNum varchar(50))
BEGIN
    SELECT * FROM MonCdInOutInfoTemp_Transfer WHERE serialNum = rserialNum ORDER BY id DESC LIMIT 1;
END$$
DELIMITER ;
