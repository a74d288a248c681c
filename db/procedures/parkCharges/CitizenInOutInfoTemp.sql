DELIMITER $$
CREATE PROCEDURE UP_CitizenInOutInfoTemp_Exists(rid int)
BEGIN
    SELECT EXISTS(SELECT 1 FROM CitizenInOutInfoTemp WHERE id = rid);
END$$

-- An entry: the exit columns are filled by the update.
CREATE PROCEDURE CitizenInOutInfoTemp_ADD_Ma(rcd_id varchar(50), rserialNum varchar(50), rinTm datetime, rinPic varchar(50),
    rphone varchar(20), rinCarNo varchar(20), rinDevAdr varchar(50), rinUserCode varchar(50))
BEGIN
    INSERT INTO CitizenInOutInfoTemp (cd_id, serialNum, inTm, inPic, phone, inCarNo, inDevAdr, inUserCode)
    VALUES (rcd_id, rserialNum, rinTm, rinPic, rphone, rinCarNo, rinDevAdr, rinUserCode);
END$$

CREATE PROCEDURE CitizenInOutInfoTemp_Update_Ma(rid int, rcd_id varchar(50), rserialNum varchar(50), rinTm datetime, rinPic varchar(50),
    rphone varchar(20), rinCarNo varchar(20), rinDevAdr varchar(50), rinUserCode varchar(50), routTm datetime, routPic varchar(50),
    routCarNo varchar(20), routDevAdr varchar(50), routUserCode varchar(50), rleaveTm int, rshouldPay decimal(18,2), rrealPay decimal(18,2),
    rcashierCode varchar(50), rpayTm datetime, rpayPcAdr varchar(50), rremarks varchar(20), rdealTag int, rstatTag int)
BEGIN
    UPDATE CitizenInOutInfoTemp SET cd_id = rcd_id, serialNum = rserialNum, inTm = rinTm, inPic = rinPic, phone = rphone, inCarNo = rinCarNo,
        inDevAdr = rinDevAdr, inUserCode = rinUserCode, outTm = routTm, outPic = routPic, outCarNo = routCarNo, outDevAdr = routDevAdr,
        outUserCode = routUserCode, leaveTm = rleaveTm, shouldPay = rshouldPay, realPay = rrealPay, cashierCode = rcashierCode,
        payTm = rpayTm, payPcAdr = rpayPcAdr, remarks = rremarks, dealTag = rdealTag, statTag = rstatTag
    WHERE id = rid;
END$$

CREATE PROCEDURE UP_CitizenInOutInfoTemp_Delete(rid int)
BEGIN
    DELETE FROM CitizenInOutInfoTemp WHERE id = rid;
END$$

-- The card's record of that entry time.
CREATE PROCEDURE CitizenInOutInfoTemp_GetModel_Ma(rcd_id varchar(50), rinTm datetime)
BEGIN
    SELECT * FROM CitizenInOutInfoTemp WHERE cd_id = rcd_id AND inTm = rinTm ORDER BY id DESC LIMIT 1;
END$$
DELIMITER ;
