DELIMITER $$
-- Adds and updates give 0 as their status.
CREATE PROCEDURE AddMonCdConsumeInfoPersonalTemp_ADD_YS(rcdId varchar(50), rserialNum varchar(50), rinTm datetime, rinPic varchar(50),
    rinCarNo varchar(20), rinDevAdr varchar(50), rinUserCode varchar(10))
BEGIN
    INSERT INTO AddMonCdConsumeInfoPersonalTemp (cdId, serialNum, inTm, inPic, inCarNo, inDevAdr, inUserCode)
    VALUES (rcdId, rserialNum, rinTm, rinPic, rinCarNo, rinDevAdr, rinUserCode);
    SELECT 0;
END$$

CREATE PROCEDURE AddMonCdConsumeInfoPersonalTemp_Update_YS(rid int, rcdId varchar(50), rserialNum varchar(50), rinTm datetime,
    rinPic varchar(50), rinCarNo varchar(20), rinDevAdr varchar(50), rinUserCode varchar(10), routTm datetime, routPic varchar(50),
    routCarNo varchar(20), routDevAdr varchar(50), routUserCode varchar(10), rleaveTm int, rpayMon decimal(18,2), rrealPay decimal(18,2),
    rremarks varchar(50), rpayPcAdr varchar(50), rdealTag int, rstatTag int, risPerson int)
BEGIN
    UPDATE AddMonCdConsumeInfoPersonalTemp SET cdId = rcdId, serialNum = rserialNum, inTm = rinTm, inPic = rinPic, inCarNo = rinCarNo,
        inDevAdr = rinDevAdr, inUserCode = rinUserCode, outTm = routTm, outPic = routPic, outCarNo = routCarNo, outDevAdr = routDevAdr,
        outUserCode = routUserCode, leaveTm = rleaveTm, payMon = rpayMon, realPay = rrealPay, remarks = rremarks, payPcAdr = rpayPcAdr,
        dealTag = rdealTag, statTag = rstatTag, isPerson = risPerson
    WHERE id = rid;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

-- The newest record of a card, found by its card id or its serial number.
CREATE PROCEDURE AddMonCdConsumeInfoPersonalTemp_GetModel_YS(rcdId_serialNum varchar(50))
BEGIN
    SELECT * FROM AddMonCdConsumeInfoPersonalTemp WHERE cdId = rcdId_serialNum OR serialNum = rcdId_serialNum ORDER BY id DESC LIMIT 1;
END$$
DELIMITER ;
