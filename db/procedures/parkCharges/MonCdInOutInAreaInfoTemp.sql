DELIMITER $$
-- A monthly card enters the inner area. 0.
CREATE PROCEDURE MonCdInOutInAreaInfoTemp_ADD_C_WJ(rcdId varchar(50), rserialNum varchar(50), rinTm datetime, rinPic varchar(50),
    rinDevAdr varchar(50), rinUserCode varchar(10), rinCarNo varchar(20), rparkId varchar(10))
BEGIN
    INSERT INTO MonCdInOutInAreaInfoTemp (cdId, serialNum, inTm, inPic, inDevAdr, inUserCode, inCarNo, ParkID)
    VALUES (rcdId, rserialNum, rinTm, rinPic, rinDevAdr, rinUserCode, rinCarNo, rparkId);
    SELECT 0;
END$$

-- 0 when the record was found, 1 when there is none of that id.
CREATE PROCEDURE MonCdInOutInAreaInfoTemp_Update_C_WJ(rid int, rcdId varchar(50), rserialNum varchar(50), rinTm datetime,
    rinPic varchar(50), rinDevAdr varchar(50), rinUserCode varchar(10), routTm datetime, routPic varchar(50), routDevAdr varchar(50),
    routUserCode varchar(10), rleaveTm int, rdealTag int, ris_stat int, rinCarNo varchar(20), routCarNo varchar(20), rparkId varchar(10))
BEGIN
    UPDATE MonCdInOutInAreaInfoTemp SET cdId = rcdId, serialNum = rserialNum, inTm = rinTm, inPic = rinPic, inDevAdr = rinDevAdr,
        inUserCode = rinUserCode, outTm = routTm, outPic = routPic, outDevAdr = routDevAdr, outUserCode = routUserCode,
        leaveTm = rleaveTm, dealTag = rdealTag, statTag = ris_stat, inCarNo = rinCarNo, outCarNo = routCarNo, ParkID = rparkId
    WHERE id = rid;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

-- The card's newest record in the inner area that has not left it yet.
CREATE PROCEDURE MonCdInOutInAreaInfoTemp_GetModel_C_WJ(rcdId varchar(50))
BEGIN
    SELECT * FROM MonCdInOutInAreaInfoTemp WHERE cdId = rcdId AND dealTag = 0 ORDER BY inTm DESC, id DESC LIMIT 1;
END$$

-- The card's newest record, whether it has left or not.
CREATE PROCEDURE MonCdInOutInAreaInfoTemp_GetModel_TY(rcdId varchar(50))
BEGIN
    SELECT * FROM MonCdInOutInAreaInfoTemp WHERE cdId = rcdId ORDER BY id DESC LIMIT 1;
END$$

-- The card's record of that entry time.
CREATE PROCEDURE MonCdInOutInAreaInfoTemp_GetModel_Tao(rcdId varchar(50), rinTm datetime)
BEGIN
    SELECT * FROM MonCdInOutInAreaInfoTemp WHERE cdId = rcdId AND inTm = rinTm ORDER BY id DESC LIMIT 1;
END$$

-- The card's records from that entry time on that still carry a plate, oldest first.
CREATE PROCEDURE MonCdInOutInAreaInfoTemp_GetModelNewTable_Tao(rcdId varchar(50), rinTm datetime)
BEGIN
    SELECT * FROM MonCdInOutInAreaInfoTemp WHERE cdId = rcdId AND inTm >= rinTm AND IFNULL(inCarNo, '') <> '' ORDER BY inTm, id;
END$$
DELIMITER ;
