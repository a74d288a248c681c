DELIMITER $$
-- Adds and updates give the number of rows they wrote as their first cell.
CREATE PROCEDURE NumCdInOutInfoTemp_ADD_TW(rcdId varchar(50), rserialNum varchar(50), rinTm datetime, rinPic varchar(50),
    rinDevAdr varchar(50), rinUserCode varchar(10), routUserCode varchar(10), rinCarNo varchar(20))
BEGIN
    INSERT INTO NumCdInOutInfoTemp (cdId, serialNum, inTm, inPic, inDevAdr, inUserCode, outUserCode, inCarNo)
    VALUES (rcdId, rserialNum, rinTm, rinPic, rinDevAdr, rinUserCode, routUserCode, rinCarNo);
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE NumCdInOutInfoTemp_Update_TW(rid int, rcdId varchar(50), rserialNum varchar(50), rinTm datetime, rinPic varchar(50),
    rinDevAdr varchar(50), rinUserCode varchar(10), routTm datetime, routPic varchar(50), routDevAdr varchar(50), routUserCode varchar(10),
    rleaveTm int, rdealTag int, ris_stat int, rinCarNo varchar(20), routCarNo varchar(20))
BEGIN
    UPDATE NumCdInOutInfoTemp SET cdId = rcdId, serialNum = rserialNum, inTm = rinTm, inPic = rinPic, inDevAdr = rinDevAdr,
        inUserCode = rinUserCode, outTm = routTm, outPic = routPic, outDevAdr = routDevAdr, outUserCode = routUserCode, leaveTm = rleaveTm,
        dealTag = rdealTag, statTag = ris_stat, inCarNo = rinCarNo, outCarNo = routCarNo
    WHERE id = rid;
    SELECT ROW_COUNT();
END$$

-- The card's newest record that has not left yet.
CREATE PROCEDURE NumCdInOutInfoTemp_GetModel_TW(rcdId varchar(50))
BEGIN
    SELECT * FROM NumCdInOutInfoTemp WHERE cdId = rcdId AND dealTag = 0 ORDER BY inTm DESC, id DESC LIMIT 1;
END$$

CREATE PROCEDURE NumCdInOutInfoTemp_GetModelBySerialNum_TW(rserialNum varchar(50))
BEGIN
    SELECT * FROM NumCdInOutInfoTemp WHERE serialNum = rserialNum ORDER BY id DESC LIMIT 1;
END$$
DELIMITER ;
