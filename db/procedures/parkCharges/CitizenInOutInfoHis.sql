DELIMITER $$
CREATE PROCEDURE UP_CitizenInOutInfoHis_Exists(rid int)
BEGIN
    SELECT EXISTS(SELECT 1 FROM CitizenInOutInfoHis WHERE id = rid);
END$$

-- A record moved from the temp table keeps its id; an id of 0 takes a new one.
CREATE PROCEDURE UP_CitizenInOutInfoHis_ADD(rid int, rcd_id varchar(50), rserialNum varchar(50), rinTm datetime, rinPic varchar(50),
    rphone varchar(20), rinCarNo varchar(20), rinDevAdr varchar(50), rinUserCode varchar(50), routTm datetime, routPic varchar(50),
    routCarNo varchar(20), routDevAdr varchar(50), routUserCode varchar(50), rleaveTm int, rshouldPay decimal(18,2), rrealPay decimal(18,2),
    rcashierCode varchar(50), rpayTm datetime, rpayPcAdr varchar(50), rremarks varchar(20), rstatDate datetime)
BEGIN
    INSERT INTO CitizenInOutInfoHis (id, cd_id, serialNum, inTm, inPic, phone, inCarNo, inDevAdr, inUserCode, outTm, outPic, outCarNo,
        outDevAdr, outUserCode, leaveTm, shouldPay, realPay, cashierCode, payTm, payPcAdr, remarks, statDate)
    VALUES (NULLIF(rid, 0), rcd_id, rserialNum, rinTm, rinPic, rphone, rinCarNo, rinDevAdr, rinUserCode, routTm, routPic, routCarNo,
        routDevAdr, routUserCode, rleaveTm, rshouldPay, rrealPay, rcashierCode, rpayTm, rpayPcAdr, rremarks, rstatDate);
END$$

CREATE PROCEDURE UP_CitizenInOutInfoHis_Update(rid int, rcd_id varchar(50), rserialNum varchar(50), rinTm datetime, rinPic varchar(50),
    rphone varchar(20), rinCarNo varchar(20), rinDevAdr varchar(50), rinUserCode varchar(50), routTm datetime, routPic varchar(50),
    routCarNo varchar(20), routDevAdr varchar(50), routUserCode varchar(50), rleaveTm int, rshouldPay decimal(18,2), rrealPay decimal(18,2),
    rcashierCode varchar(50), rpayTm datetime, rpayPcAdr varchar(50), rremarks varchar(20), rstatDate datetime)
BEGIN
    UPDATE CitizenInOutInfoHis SET cd_id = rcd_id, serialNum = rserialNum, inTm = rinTm, inPic = rinPic, phone = rphone, inCarNo = rinCarNo,
        inDevAdr = rinDevAdr, inUserCode = rinUserCode, outTm = routTm, outPic = routPic, outCarNo = routCarNo, outDevAdr = routDevAdr,
        outUserCode = routUserCode, leaveTm = rleaveTm, shouldPay = rshouldPay, realPay = rrealPay, cashierCode = rcashierCode,
        payTm = rpayTm, payPcAdr = rpayPcAdr, remarks = rremarks, statDate = rstatDate
    WHERE id = rid;
END$$

CREATE PROCEDURE UP_CitizenInOutInfoHis_Delete(rid int)
BEGIN
    DELETE FROM CitizenInOutInfoHis WHERE id = rid;
END$$

CREATE PROCEDURE UP_CitizenInOutInfoHis_GetModel(rid int)
BEGIN
    SELECT * FROM CitizenInOutInfoHis WHERE id = rid;
END$$
DELIMITER ;
