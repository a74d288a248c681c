DELIMITER $$
-- The records of the cars now in the car park (the *Temp tables), as NowCdDealSqlHandle lists, pages and exports them.
-- Throughout: a text filter that is empty or NULL matches every record; a card code matches the record's card id; a lane
-- given by name (r...DevName) matches the records of the devices of that name (DevConnDevInfo); the holder's name,
-- address, card kind and car type come from the card's basic record. rchargeError (or an abnormal flag standing in its
-- place) 1 keeps only the records charged other than due, any other value keeps all; rdealTag, rpayTag below 0 keep all.
-- Pages count from 1; a paged list gives back the page, then the total of the records that match.

-- Writes the rows of rquery (a SELECT that reads its filters from user variables) to the file rpath on the database
-- host; with rshow 1 it gives the rows back as well. Used by every export of nowParkMsg, whose only rows affected are
-- the rows written.
CREATE PROCEDURE NowParkMsg_Export(rquery text, rpath varchar(255), rshow int)
BEGIN
    SET @nowParkMsgSql = CONCAT(rquery, ' INTO OUTFILE ', QUOTE(rpath));
    PREPARE nowParkMsgStmt FROM @nowParkMsgSql;
    EXECUTE nowParkMsgStmt;
    DEALLOCATE PREPARE nowParkMsgStmt;
    IF rshow = 1 THEN
        SET @nowParkMsgSql = rquery;
        PREPARE nowParkMsgStmt FROM @nowParkMsgSql;
        EXECUTE nowParkMsgStmt;
        DEALLOCATE PREPARE nowParkMsgStmt;
    END IF;
END$$

-- Monthly cards' exits from the current table, newest first; rCarNo is the plate at the exit.
CREATE PROCEDURE MonCdOutInfoTemp_GetList_Li(rcdCode varchar(50), routDevName varchar(10), rinDevName varchar(10),
    rUserName varchar(20), rCarNo varchar(20), rHoseNo varchar(100), routTMBgTm datetime, routTmEndTm datetime,
    rcdTypes varchar(10), rchargeError int, rcarType varchar(50), rPageIndex int, rPageSize int, rParkID varchar(20),
    rdealTag int)
BEGIN
    DECLARE skip int DEFAULT GREATEST(IFNULL(rPageIndex, 1) - 1, 0) * rPageSize;
    SELECT SQL_CALC_FOUND_ROWS m.*, b.name, b.uAddr, b.carType, k.name AS kdName FROM MonCdInOutInfoTemp m
    LEFT JOIN MonCdBscInfo b ON b.cdId = m.cdId LEFT JOIN MonCdKdInfo k ON k.id = b.kd_id
    WHERE m.outTm BETWEEN routTMBgTm AND routTmEndTm AND (IFNULL(rcdCode, '') = '' OR m.cdId = rcdCode)
      AND (IFNULL(routDevName, '') = '' OR m.outDevAdr IN (SELECT devAdr FROM DevConnDevInfo WHERE devName = routDevName))
      AND (IFNULL(rinDevName, '') = '' OR m.inDevAdr IN (SELECT devAdr FROM DevConnDevInfo WHERE devName = rinDevName))
      AND (IFNULL(rUserName, '') = '' OR b.name = rUserName) AND (IFNULL(rCarNo, '') = '' OR m.outCarNo = rCarNo)
      AND (IFNULL(rHoseNo, '') = '' OR b.uAddr = rHoseNo) AND (IFNULL(rcdTypes, '') = '' OR k.name = rcdTypes)
      AND (IFNULL(rchargeError, 0) <> 1 OR m.realPay <> m.shouldPay) AND (IFNULL(rcarType, '') = '' OR b.carType = rcarType)
      AND (IFNULL(rParkID, '') = '' OR m.ParkID = rParkID) AND (IFNULL(rdealTag, -1) < 0 OR m.dealTag = rdealTag)
    ORDER BY m.outTm DESC, m.id DESC LIMIT skip, rPageSize;
    SELECT FOUND_ROWS();
END$$

-- All the exits that match, for an export made by the caller.
CREATE PROCEDURE MonCdOutInfoTemp_GetList_MA(rcdCode varchar(50), routDevName varchar(10), rinDevName varchar(10),
    rUserName varchar(20), rCarNo varchar(20), rHoseNo varchar(100), routTMBgTm datetime, routTmEndTm datetime,
    rcdTypes varchar(10))
BEGIN
    CALL MonCdOutInfoTemp_GetList_Li(rcdCode, routDevName, rinDevName, rUserName, rCarNo, rHoseNo, routTMBgTm, routTmEndTm,
        rcdTypes, 0, '', 1, 2147483647, '', -1);
END$$

-- Writes the exits that match to rpath; rows affected: the exits written.
CREATE PROCEDURE MonCdOutInfoTemp_Export_Tao(rcdCode varchar(50), routDevName varchar(10), rinDevName varchar(10),
    rUserName varchar(20), rCarNo varchar(20), rHoseNo varchar(100), routTMBgTm datetime, routTmEndTm datetime,
    rcdTypes varchar(10), rpath varchar(255), rchargeError int, rcarType varchar(50))
BEGIN
    SET @cdCode = NULLIF(rcdCode, ''), @outDev = NULLIF(routDevName, ''), @inDev = NULLIF(rinDevName, ''),
        @userName = NULLIF(rUserName, ''), @carNo = NULLIF(rCarNo, ''), @addr = NULLIF(rHoseNo, ''),
        @kind = NULLIF(rcdTypes, ''), @carType = NULLIF(rcarType, ''), @chargeError = rchargeError,
        @bgn = routTMBgTm, @end = routTmEndTm;
    CALL NowParkMsg_Export(CONCAT('SELECT m.*, b.name, b.uAddr, b.carType, k.name AS kdName FROM MonCdInOutInfoTemp m ',
        'LEFT JOIN MonCdBscInfo b ON b.cdId = m.cdId LEFT JOIN MonCdKdInfo k ON k.id = b.kd_id ',
        'WHERE m.outTm BETWEEN @bgn AND @end AND (@cdCode IS NULL OR m.cdId = @cdCode) ',
        'AND (@outDev IS NULL OR m.outDevAdr IN (SELECT devAdr FROM DevConnDevInfo WHERE devName = @outDev)) ',
        'AND (@inDev IS NULL OR m.inDevAdr IN (SELECT devAdr FROM DevConnDevInfo WHERE devName = @inDev)) ',
        'AND (@userName IS NULL OR b.name = @userName) AND (@carNo IS NULL OR m.outCarNo = @carNo) ',
        'AND (@addr IS NULL OR b.uAddr = @addr) AND (@kind IS NULL OR k.name = @kind) ',
        'AND (IFNULL(@chargeError, 0) <> 1 OR m.realPay <> m.shouldPay) AND (@carType IS NULL OR b.carType = @carType) ',
        'ORDER BY m.outTm DESC, m.id DESC'), rpath, 0);
END$$

-- Monthly cards' exits from the embedded (inner area) barriers, newest first.
CREATE PROCEDURE MonCdOutInAreaInfoTemp_GetList_Tao(rcdCode varchar(50), routDevName varchar(10), rinDevName varchar(10),
    rUserName varchar(20), rCarNo varchar(20), rHoseNo varchar(100), routTMBgTm datetime, routTmEndTm datetime,
    rcdTypes varchar(10), rchargeError int, rcarType varchar(50), rPageIndex int, rPageSize int)
BEGIN
    DECLARE skip int DEFAULT GREATEST(IFNULL(rPageIndex, 1) - 1, 0) * rPageSize;
    SELECT SQL_CALC_FOUND_ROWS m.*, b.name, b.uAddr, b.carType, k.name AS kdName FROM MonCdInOutInAreaInfoTemp m
    LEFT JOIN MonCdBscInfo b ON b.cdId = m.cdId LEFT JOIN MonCdKdInfo k ON k.id = b.kd_id
    WHERE m.outTm BETWEEN routTMBgTm AND routTmEndTm AND (IFNULL(rcdCode, '') = '' OR m.cdId = rcdCode)
      AND (IFNULL(routDevName, '') = '' OR m.outDevAdr IN (SELECT devAdr FROM DevConnDevInfo WHERE devName = routDevName))
      AND (IFNULL(rinDevName, '') = '' OR m.inDevAdr IN (SELECT devAdr FROM DevConnDevInfo WHERE devName = rinDevName))
      AND (IFNULL(rUserName, '') = '' OR b.name = rUserName) AND (IFNULL(rCarNo, '') = '' OR m.outCarNo = rCarNo)
      AND (IFNULL(rHoseNo, '') = '' OR b.uAddr = rHoseNo) AND (IFNULL(rcdTypes, '') = '' OR k.name = rcdTypes)
      AND (IFNULL(rchargeError, 0) <> 1 OR m.realPay <> m.shouldPay) AND (IFNULL(rcarType, '') = '' OR b.carType = rcarType)
    ORDER BY m.outTm DESC, m.id DESC LIMIT skip, rPageSize;
    SELECT FOUND_ROWS();
END$$

-- Writes the inner-area exits that match to rpath; rows affected: the exits written.
CREATE PROCEDURE MonCdOutInAreaInfoTemp_Export_Tao(rcdCode varchar(50), routDevName varchar(10), rinDevName varchar(10),
    rUserName varchar(20), rCarNo varchar(20), rHoseNo varchar(100), routTMBgTm datetime, routTmEndTm datetime,
    rcdTypes varchar(10), rpath varchar(255), rchargeError int, rcarType varchar(50))
BEGIN
    SET @cdCode = NULLIF(rcdCode, ''), @outDev = NULLIF(routDevName, ''), @inDev = NULLIF(rinDevName, ''),
        @userName = NULLIF(rUserName, ''), @carNo = NULLIF(rCarNo, ''), @addr = NULLIF(rHoseNo, ''),
        @kind = NULLIF(rcdTypes, ''), @carType = NULLIF(rcarType, ''), @chargeError = rchargeError,
        @bgn = routTMBgTm, @end = routTmEndTm;
    CALL NowParkMsg_Export(CONCAT('SELECT m.*, b.name, b.uAddr, b.carType, k.name AS kdName FROM MonCdInOutInAreaInfoTemp m ',
        'LEFT JOIN MonCdBscInfo b ON b.cdId = m.cdId LEFT JOIN MonCdKdInfo k ON k.id = b.kd_id ',
        'WHERE m.outTm BETWEEN @bgn AND @end AND (@cdCode IS NULL OR m.cdId = @cdCode) ',
        'AND (@outDev IS NULL OR m.outDevAdr IN (SELECT devAdr FROM DevConnDevInfo WHERE devName = @outDev)) ',
        'AND (@inDev IS NULL OR m.inDevAdr IN (SELECT devAdr FROM DevConnDevInfo WHERE devName = @inDev)) ',
        'AND (@userName IS NULL OR b.name = @userName) AND (@carNo IS NULL OR m.outCarNo = @carNo) ',
        'AND (@addr IS NULL OR b.uAddr = @addr) AND (@kind IS NULL OR k.name = @kind) ',
        'AND (IFNULL(@chargeError, 0) <> 1 OR m.realPay <> m.shouldPay) AND (@carType IS NULL OR b.carType = @carType) ',
        'ORDER BY m.outTm DESC, m.id DESC'), rpath, 0);
END$$

-- Monthly cards' entries in the current table of one car park (any when rParkID is empty), newest first; rinUName is
-- the entry operator, rCarNo the plate at the entry.
CREATE PROCEDURE MonCdInInfoTemp_GetListByParkID_ZZW(rcdCode varchar(50), rinDevName varchar(10), rinUName varchar(10),
    rUserName varchar(20), rADdr varchar(100), rCarNo varchar(20), rinTMBgTm datetime, rinTmEndTm datetime,
    rcdTypes varchar(10), rcarType varchar(10), rPageIndex int, rPageSize int, rParkID varchar(50))
BEGIN
    DECLARE skip int DEFAULT GREATEST(IFNULL(rPageIndex, 1) - 1, 0) * rPageSize;
    SELECT SQL_CALC_FOUND_ROWS m.*, b.name, b.uAddr, b.carType, k.name AS kdName FROM MonCdInOutInfoTemp m
    LEFT JOIN MonCdBscInfo b ON b.cdId = m.cdId LEFT JOIN MonCdKdInfo k ON k.id = b.kd_id
    WHERE m.inTm BETWEEN rinTMBgTm AND rinTmEndTm AND (IFNULL(rcdCode, '') = '' OR m.cdId = rcdCode)
      AND (IFNULL(rinDevName, '') = '' OR m.inDevAdr IN (SELECT devAdr FROM DevConnDevInfo WHERE devName = rinDevName))
      AND (IFNULL(rinUName, '') = '' OR m.inUserCode = rinUName) AND (IFNULL(rUserName, '') = '' OR b.name = rUserName)
      AND (IFNULL(rADdr, '') = '' OR b.uAddr = rADdr) AND (IFNULL(rCarNo, '') = '' OR m.inCarNo = rCarNo)
      AND (IFNULL(rcdTypes, '') = '' OR k.name = rcdTypes) AND (IFNULL(rcarType, '') = '' OR b.carType = rcarType)
      AND (IFNULL(rParkID, '') = '' OR m.ParkID = rParkID)
    ORDER BY m.inTm DESC, m.id DESC LIMIT skip, rPageSize;
    SELECT FOUND_ROWS();
END$$

-- As MonCdInInfoTemp_GetListByParkID_ZZW, from the history table.
CREATE PROCEDURE MonCdInInfoTemp_GetListByParkID_ZZW_His(rcdCode varchar(50), rinDevName varchar(10), rinUName varchar(10),
    rUserName varchar(20), rADdr varchar(100), rCarNo varchar(20), rinTMBgTm datetime, rinTmEndTm datetime,
    rcdTypes varchar(10), rcarType varchar(10), rPageIndex int, rPageSize int, rParkID varchar(50))
BEGIN
    DECLARE skip int DEFAULT GREATEST(IFNULL(rPageIndex, 1) - 1, 0) * rPageSize;
    SELECT SQL_CALC_FOUND_ROWS m.*, b.name, b.uAddr, b.carType, k.name AS kdName FROM MonCdInOutInfoHis m
    LEFT JOIN MonCdBscInfo b ON b.cdId = m.cdId LEFT JOIN MonCdKdInfo k ON k.id = b.kd_id
    WHERE m.inTm BETWEEN rinTMBgTm AND rinTmEndTm AND (IFNULL(rcdCode, '') = '' OR m.cdId = rcdCode)
      AND (IFNULL(rinDevName, '') = '' OR m.inDevAdr IN (SELECT devAdr FROM DevConnDevInfo WHERE devName = rinDevName))
      AND (IFNULL(rinUName, '') = '' OR m.inUserCode = rinUName) AND (IFNULL(rUserName, '') = '' OR b.name = rUserName)
      AND (IFNULL(rADdr, '') = '' OR b.uAddr = rADdr) AND (IFNULL(rCarNo, '') = '' OR m.inCarNo = rCarNo)
      AND (IFNULL(rcdTypes, '') = '' OR k.name = rcdTypes) AND (IFNULL(rcarType, '') = '' OR b.carType = rcarType)
      AND (IFNULL(rParkID, '') = '' OR m.ParkID = rParkID)
    ORDER BY m.inTm DESC, m.id DESC LIMIT skip, rPageSize;
    SELECT FOUND_ROWS();
END$$

-- The entries of every car park.
CREATE PROCEDURE MonCdInInfoTemp_GetList_Li(rcdCode varchar(50), rinDevName varchar(10), rinUName varchar(10),
    rUserName varchar(20), rADdr varchar(100), rCarNo varchar(20), rinTMBgTm datetime, rinTmEndTm datetime,
    rcdTypes varchar(10), rcarType varchar(10), rPageIndex int, rPageSize int)
BEGIN
    CALL MonCdInInfoTemp_GetListByParkID_ZZW(rcdCode, rinDevName, rinUName, rUserName, rADdr, rCarNo, rinTMBgTm,
        rinTmEndTm, rcdTypes, rcarType, rPageIndex, rPageSize, NULL);
END$$

-- All the entries that match, for an export made by the caller.
CREATE PROCEDURE MonCdInInfoTemp_GetList_MA(rcdCode varchar(50), rinDevName varchar(10), rinUName varchar(10),
    rUserName varchar(20), rADdr varchar(100), rCarNo varchar(20), rinTMBgTm datetime, rinTmEndTm datetime,
    rcdTypes varchar(10))
BEGIN
    CALL MonCdInInfoTemp_GetListByParkID_ZZW(rcdCode, rinDevName, rinUName, rUserName, rADdr, rCarNo, rinTMBgTm,
        rinTmEndTm, rcdTypes, NULL, 1, 2147483647, NULL);
END$$

-- Writes the entries that match to rpath; rows affected: the entries written.
CREATE PROCEDURE MonCdInInfoTemp_Export_Tao(rcdCode varchar(50), rinDevName varchar(10), rinUName varchar(10),
    rUserName varchar(20), rADdr varchar(100), rCarNo varchar(20), rinTMBgTm datetime, rinTmEndTm datetime,
    rcdTypes varchar(10), rpath varchar(255), rcarType varchar(50))
BEGIN
    SET @cdCode = NULLIF(rcdCode, ''), @inDev = NULLIF(rinDevName, ''), @inUser = NULLIF(rinUName, ''),
        @userName = NULLIF(rUserName, ''), @addr = NULLIF(rADdr, ''), @carNo = NULLIF(rCarNo, ''),
        @kind = NULLIF(rcdTypes, ''), @carType = NULLIF(rcarType, ''), @bgn = rinTMBgTm, @end = rinTmEndTm;
    CALL NowParkMsg_Export(CONCAT('SELECT m.*, b.name, b.uAddr, b.carType, k.name AS kdName FROM MonCdInOutInfoTemp m ',
        'LEFT JOIN MonCdBscInfo b ON b.cdId = m.cdId LEFT JOIN MonCdKdInfo k ON k.id = b.kd_id ',
        'WHERE m.inTm BETWEEN @bgn AND @end AND (@cdCode IS NULL OR m.cdId = @cdCode) ',
        'AND (@inDev IS NULL OR m.inDevAdr IN (SELECT devAdr FROM DevConnDevInfo WHERE devName = @inDev)) ',
        'AND (@inUser IS NULL OR m.inUserCode = @inUser) AND (@userName IS NULL OR b.name = @userName) ',
        'AND (@addr IS NULL OR b.uAddr = @addr) AND (@carNo IS NULL OR m.inCarNo = @carNo) ',
        'AND (@kind IS NULL OR k.name = @kind) AND (@carType IS NULL OR b.carType = @carType) ',
        'ORDER BY m.inTm DESC, m.id DESC'), rpath, 0);
END$$

-- Monthly cards' entries at the embedded (inner area) barriers, newest first.
CREATE PROCEDURE MonCdInOutInAreaInfoTemp_GetList_Tao(rcdCode varchar(50), rinDevName varchar(10), rinUName varchar(10),
    rUserName varchar(20), rADdr varchar(100), rCarNo varchar(20), rinTMBgTm datetime, rinTmEndTm datetime,
    rcdTypes varchar(10), rcarType varchar(10), rPageIndex int, rPageSize int)
BEGIN
    DECLARE skip int DEFAULT GREATEST(IFNULL(rPageIndex, 1) - 1, 0) * rPageSize;
    SELECT SQL_CALC_FOUND_ROWS m.*, b.name, b.uAddr, b.carType, k.name AS kdName FROM MonCdInOutInAreaInfoTemp m
    LEFT JOIN MonCdBscInfo b ON b.cdId = m.cdId LEFT JOIN MonCdKdInfo k ON k.id = b.kd_id
    WHERE m.inTm BETWEEN rinTMBgTm AND rinTmEndTm AND (IFNULL(rcdCode, '') = '' OR m.cdId = rcdCode)
      AND (IFNULL(rinDevName, '') = '' OR m.inDevAdr IN (SELECT devAdr FROM DevConnDevInfo WHERE devName = rinDevName))
      AND (IFNULL(rinUName, '') = '' OR m.inUserCode = rinUName) AND (IFNULL(rUserName, '') = '' OR b.name = rUserName)
      AND (IFNULL(rADdr, '') = '' OR b.uAddr = rADdr) AND (IFNULL(rCarNo, '') = '' OR m.inCarNo = rCarNo)
      AND (IFNULL(rcdTypes, '') = '' OR k.name = rcdTypes) AND (IFNULL(rcarType, '') = '' OR b.carType = rcarType)
    ORDER BY m.inTm DESC, m.id DESC LIMIT skip, rPageSize;
    SELECT FOUND_ROWS();
END$$

-- Writes the inner-area entries that match to rpath; rows affected: the entries written.
CREATE PROCEDURE MonCdInInAreaInfoTemp_Export_Tao(rcdCode varchar(50), rinDevName varchar(10), rinUName varchar(10),
    rUserName varchar(20), rADdr varchar(100), rCarNo varchar(20), rinTMBgTm datetime, rinTmEndTm datetime,
    rcdTypes varchar(10), rpath varchar(255), rcarType varchar(50))
BEGIN
    SET @cdCode = NULLIF(rcdCode, ''), @inDev = NULLIF(rinDevName, ''), @inUser = NULLIF(rinUName, ''),
        @userName = NULLIF(rUserName, ''), @addr = NULLIF(rADdr, ''), @carNo = NULLIF(rCarNo, ''),
        @kind = NULLIF(rcdTypes, ''), @carType = NULLIF(rcarType, ''), @bgn = rinTMBgTm, @end = rinTmEndTm;
    CALL NowParkMsg_Export(CONCAT('SELECT m.*, b.name, b.uAddr, b.carType, k.name AS kdName FROM MonCdInOutInAreaInfoTemp m ',
        'LEFT JOIN MonCdBscInfo b ON b.cdId = m.cdId LEFT JOIN MonCdKdInfo k ON k.id = b.kd_id ',
        'WHERE m.inTm BETWEEN @bgn AND @end AND (@cdCode IS NULL OR m.cdId = @cdCode) ',
        'AND (@inDev IS NULL OR m.inDevAdr IN (SELECT devAdr FROM DevConnDevInfo WHERE devName = @inDev)) ',
        'AND (@inUser IS NULL OR m.inUserCode = @inUser) AND (@userName IS NULL OR b.name = @userName) ',
        'AND (@addr IS NULL OR b.uAddr = @addr) AND (@carNo IS NULL OR m.inCarNo = @carNo) ',
        'AND (@kind IS NULL OR k.name = @kind) AND (@carType IS NULL OR b.carType = @carType) ',
        'ORDER BY m.inTm DESC, m.id DESC'), rpath, 0);
END$$

-- Monthly cards' top-ups by top-up time, newest first: rcashierName is the cashier, rCarNum the card's plate, and
-- rvalidBgn / rvalidEnd (each when given) bound the validity the top-up bought. The code reads no column that differs
-- by language, so the _EN list gives the same rows.
CREATE PROCEDURE MonCdAddMonInfoTemp_GetList_Li_CH(rcdCode varchar(50), rcashierName varchar(10), rKindName varchar(10),
    ruserName varchar(10), ruserAddress varchar(50), rCarNum varchar(10), rvalidBgn datetime, rvalidEnd datetime,
    rdoTMBgTm datetime, rdoTmEndTm datetime, rcarType varchar(50), rPageIndex int, rPageSize int)
BEGIN
    DECLARE skip int DEFAULT GREATEST(IFNULL(rPageIndex, 1) - 1, 0) * rPageSize;
    SELECT SQL_CALC_FOUND_ROWS a.*, b.name, b.uAddr, b.carNum, b.carType, k.name AS kdName FROM MonCdAddMonInfoTemp a
    LEFT JOIN MonCdBscInfo b ON b.cdId = a.cdId LEFT JOIN MonCdKdInfo k ON k.id = b.kd_id
    WHERE a.doTm BETWEEN rdoTMBgTm AND rdoTmEndTm AND (IFNULL(rcdCode, '') = '' OR a.cdId = rcdCode)
      AND (IFNULL(rcashierName, '') = '' OR a.cashierCode = rcashierName) AND (IFNULL(rKindName, '') = '' OR k.name = rKindName)
      AND (IFNULL(ruserName, '') = '' OR b.name = ruserName) AND (IFNULL(ruserAddress, '') = '' OR b.uAddr = ruserAddress)
      AND (IFNULL(rCarNum, '') = '' OR b.carNum = rCarNum) AND (rvalidBgn IS NULL OR a.st_tm >= rvalidBgn)
      AND (rvalidEnd IS NULL OR a.ov_tm <= rvalidEnd) AND (IFNULL(rcarType, '') = '' OR b.carType = rcarType)
    ORDER BY a.doTm DESC, a.id DESC LIMIT skip, rPageSize;
    SELECT FOUND_ROWS();
END$$

CREATE PROCEDURE MonCdAddMonInfoTemp_GetList_Li_EN(rcdCode varchar(50), rcashierName varchar(10), rKindName varchar(10),
    ruserName varchar(10), ruserAddress varchar(50), rCarNum varchar(10), rvalidBgn datetime, rvalidEnd datetime,
    rdoTMBgTm datetime, rdoTmEndTm datetime, rcarType varchar(50), rPageIndex int, rPageSize int)
BEGIN
    CALL MonCdAddMonInfoTemp_GetList_Li_CH(rcdCode, rcashierName, rKindName, ruserName, ruserAddress, rCarNum, rvalidBgn,
        rvalidEnd, rdoTMBgTm, rdoTmEndTm, rcarType, rPageIndex, rPageSize);
END$$

-- All the top-ups of a card (any when empty) by a cashier (any when empty) in the time range.
CREATE PROCEDURE MonCdAddMonInfoTemp_GetList_Li(rcdCode varchar(50), rcashierName varchar(10), rdoTMBgTm datetime,
    rdoTmEndTm datetime)
BEGIN
    CALL MonCdAddMonInfoTemp_GetList_Li_CH(rcdCode, rcashierName, NULL, NULL, NULL, NULL, NULL, NULL, rdoTMBgTm, rdoTmEndTm,
        NULL, 1, 2147483647);
END$$

-- Writes the top-ups that match to rpath and gives them back.
CREATE PROCEDURE MonCdAddMonInfoTemp_Export_Tao_CH(rcdCode varchar(50), rcashierName varchar(10), rKindName varchar(10),
    ruserName varchar(10), ruserAddress varchar(50), rCarNum varchar(10), rvalidBgn datetime, rvalidEnd datetime,
    rdoTMBgTm datetime, rdoTmEndTm datetime, rpath varchar(255), rcarType varchar(50))
BEGIN
    SET @cdCode = NULLIF(rcdCode, ''), @cashier = NULLIF(rcashierName, ''), @kind = NULLIF(rKindName, ''),
        @userName = NULLIF(ruserName, ''), @addr = NULLIF(ruserAddress, ''), @carNo = NULLIF(rCarNum, ''),
        @validBgn = rvalidBgn, @validEnd = rvalidEnd, @carType = NULLIF(rcarType, ''), @bgn = rdoTMBgTm, @end = rdoTmEndTm;
    CALL NowParkMsg_Export(CONCAT('SELECT a.*, b.name, b.uAddr, b.carNum, b.carType, k.name AS kdName FROM MonCdAddMonInfoTemp a ',
        'LEFT JOIN MonCdBscInfo b ON b.cdId = a.cdId LEFT JOIN MonCdKdInfo k ON k.id = b.kd_id ',
        'WHERE a.doTm BETWEEN @bgn AND @end AND (@cdCode IS NULL OR a.cdId = @cdCode) ',
        'AND (@cashier IS NULL OR a.cashierCode = @cashier) AND (@kind IS NULL OR k.name = @kind) ',
        'AND (@userName IS NULL OR b.name = @userName) AND (@addr IS NULL OR b.uAddr = @addr) ',
        'AND (@carNo IS NULL OR b.carNum = @carNo) AND (@validBgn IS NULL OR a.st_tm >= @validBgn) ',
        'AND (@validEnd IS NULL OR a.ov_tm <= @validEnd) AND (@carType IS NULL OR b.carType = @carType) ',
        'ORDER BY a.doTm DESC, a.id DESC'), rpath, 1);
END$$

CREATE PROCEDURE MonCdAddMonInfoTemp_Export_Tao_EN(rcdCode varchar(50), rcashierName varchar(10), rKindName varchar(10),
    ruserName varchar(10), ruserAddress varchar(50), rCarNum varchar(10), rvalidBgn datetime, rvalidEnd datetime,
    rdoTMBgTm datetime, rdoTmEndTm datetime, rpath varchar(255), rcarType varchar(50))
BEGIN
    CALL MonCdAddMonInfoTemp_Export_Tao_CH(rcdCode, rcashierName, rKindName, ruserName, ruserAddress, rCarNum, rvalidBgn,
        rvalidEnd, rdoTMBgTm, rdoTmEndTm, rpath, rcarType);
END$$

-- Removes a top-up (run in a transaction); 0 when it was removed, 1 when there is none.
CREATE PROCEDURE MonAddInfoTemp_Delete_LY(rId int)
BEGIN
    DELETE FROM MonCdAddMonInfoTemp WHERE id = rId;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

-- Stored-value (AddMonCd) cards' entries, newest first: rcdNum is the card, rinUName the entry operator, rCarNum the
-- plate at the entry; kind, holder and address come from the card.
CREATE PROCEDURE AddMonCdConsumeInfoPersonalTemp_GetInInfoList_Li(rcdNum varchar(50), rinDevName varchar(10),
    rinUName varchar(10), rKindName varchar(50), ruserName varchar(50), rCarNum varchar(50), ruserAddress varchar(50),
    rinTmBgTm datetime, rinTmEndTm datetime, rPageIndex int, rPageSize int)
BEGIN
    DECLARE skip int DEFAULT GREATEST(IFNULL(rPageIndex, 1) - 1, 0) * rPageSize;
    SELECT SQL_CALC_FOUND_ROWS a.*, b.name, b.uAddr, k.name AS kdName FROM AddMonCdConsumeInfoPersonalTemp a
    LEFT JOIN AddMonCdBscInfo b ON b.cdId = a.cdId LEFT JOIN AddMonCdKdInfo k ON k.id = b.cdKdId
    WHERE a.inTm BETWEEN rinTmBgTm AND rinTmEndTm AND (IFNULL(rcdNum, '') = '' OR a.cdId = rcdNum)
      AND (IFNULL(rinDevName, '') = '' OR a.inDevAdr IN (SELECT devAdr FROM DevConnDevInfo WHERE devName = rinDevName))
      AND (IFNULL(rinUName, '') = '' OR a.inUserCode = rinUName) AND (IFNULL(rKindName, '') = '' OR k.name = rKindName)
      AND (IFNULL(ruserName, '') = '' OR b.name = ruserName) AND (IFNULL(rCarNum, '') = '' OR a.inCarNo = rCarNum)
      AND (IFNULL(ruserAddress, '') = '' OR b.uAddr = ruserAddress)
    ORDER BY a.inTm DESC, a.id DESC LIMIT skip, rPageSize;
    SELECT FOUND_ROWS();
END$$

-- Writes the entries that match to rpath and gives them back.
CREATE PROCEDURE AddMonCdConsumeInfoPersonalTemp_GetInInfoList_MA(rcdNum varchar(50), rinDevName varchar(10),
    rinUName varchar(10), rKindName varchar(50), ruserName varchar(50), rCarNum varchar(50), ruserAddress varchar(50),
    rinTmBgTm datetime, rinTmEndTm datetime, rpath varchar(255))
BEGIN
    SET @cdCode = NULLIF(rcdNum, ''), @inDev = NULLIF(rinDevName, ''), @inUser = NULLIF(rinUName, ''),
        @kind = NULLIF(rKindName, ''), @userName = NULLIF(ruserName, ''), @carNo = NULLIF(rCarNum, ''),
        @addr = NULLIF(ruserAddress, ''), @bgn = rinTmBgTm, @end = rinTmEndTm;
    CALL NowParkMsg_Export(CONCAT('SELECT a.*, b.name, b.uAddr, k.name AS kdName FROM AddMonCdConsumeInfoPersonalTemp a ',
        'LEFT JOIN AddMonCdBscInfo b ON b.cdId = a.cdId LEFT JOIN AddMonCdKdInfo k ON k.id = b.cdKdId ',
        'WHERE a.inTm BETWEEN @bgn AND @end AND (@cdCode IS NULL OR a.cdId = @cdCode) ',
        'AND (@inDev IS NULL OR a.inDevAdr IN (SELECT devAdr FROM DevConnDevInfo WHERE devName = @inDev)) ',
        'AND (@inUser IS NULL OR a.inUserCode = @inUser) AND (@kind IS NULL OR k.name = @kind) ',
        'AND (@userName IS NULL OR b.name = @userName) AND (@carNo IS NULL OR a.inCarNo = @carNo) ',
        'AND (@addr IS NULL OR b.uAddr = @addr) ORDER BY a.inTm DESC, a.id DESC'), rpath, 1);
END$$

-- Stored-value cards' exits, newest first: routUName is the exit operator, rCarNum the plate at the exit, and
-- rchargeError 1 keeps the exits that took other than was due (realPay <> payMon). The list without _CH, called for
-- "en", gives the same rows.
CREATE PROCEDURE AddMonCdConsumeInfoPersonalTemp_GetOutInfoList_Li_CH(rcdNum varchar(50), routDevName varchar(10),
    rinDevName varchar(10), routUName varchar(10), rKindName varchar(10), ruserName varchar(10), ruserAddress varchar(50),
    rCarNum varchar(10), routTmBgTm datetime, routTmEndTm datetime, rchargeError int, rPageIndex int, rPageSize int)
BEGIN
    DECLARE skip int DEFAULT GREATEST(IFNULL(rPageIndex, 1) - 1, 0) * rPageSize;
    SELECT SQL_CALC_FOUND_ROWS a.*, b.name, b.uAddr, k.name AS kdName FROM AddMonCdConsumeInfoPersonalTemp a
    LEFT JOIN AddMonCdBscInfo b ON b.cdId = a.cdId LEFT JOIN AddMonCdKdInfo k ON k.id = b.cdKdId
    WHERE a.outTm BETWEEN routTmBgTm AND routTmEndTm AND (IFNULL(rcdNum, '') = '' OR a.cdId = rcdNum)
      AND (IFNULL(routDevName, '') = '' OR a.outDevAdr IN (SELECT devAdr FROM DevConnDevInfo WHERE devName = routDevName))
      AND (IFNULL(rinDevName, '') = '' OR a.inDevAdr IN (SELECT devAdr FROM DevConnDevInfo WHERE devName = rinDevName))
      AND (IFNULL(routUName, '') = '' OR a.outUserCode = routUName) AND (IFNULL(rKindName, '') = '' OR k.name = rKindName)
      AND (IFNULL(ruserName, '') = '' OR b.name = ruserName) AND (IFNULL(ruserAddress, '') = '' OR b.uAddr = ruserAddress)
      AND (IFNULL(rCarNum, '') = '' OR a.outCarNo = rCarNum) AND (IFNULL(rchargeError, 0) <> 1 OR a.realPay <> a.payMon)
    ORDER BY a.outTm DESC, a.id DESC LIMIT skip, rPageSize;
    SELECT FOUND_ROWS();
END$$

CREATE PROCEDURE AddMonCdConsumeInfoPersonalTemp_GetOutInfoList_Li(rcdNum varchar(50), routDevName varchar(10),
    rinDevName varchar(10), routUName varchar(10), rKindName varchar(10), ruserName varchar(10), ruserAddress varchar(50),
    rCarNum varchar(10), routTmBgTm datetime, routTmEndTm datetime, rchargeError int, rPageIndex int, rPageSize int)
BEGIN
    CALL AddMonCdConsumeInfoPersonalTemp_GetOutInfoList_Li_CH(rcdNum, routDevName, rinDevName, routUName, rKindName,
        ruserName, ruserAddress, rCarNum, routTmBgTm, routTmEndTm, rchargeError, rPageIndex, rPageSize);
END$$

-- Writes the exits that match to rpath and gives them back.
CREATE PROCEDURE AddMonCdConsumeInfoPersonalTemp_GetOutInfoList_MA(rcdNum varchar(50), routDevName varchar(10),
    rinDevName varchar(10), routUName varchar(10), rKindName varchar(10), ruserName varchar(10), ruserAddress varchar(50),
    rCarNum varchar(10), routTmBgTm datetime, routTmEndTm datetime, rchargeError int, rpath varchar(255))
BEGIN
    SET @cdCode = NULLIF(rcdNum, ''), @outDev = NULLIF(routDevName, ''), @inDev = NULLIF(rinDevName, ''),
        @outUser = NULLIF(routUName, ''), @kind = NULLIF(rKindName, ''), @userName = NULLIF(ruserName, ''),
        @addr = NULLIF(ruserAddress, ''), @carNo = NULLIF(rCarNum, ''), @chargeError = rchargeError,
        @bgn = routTmBgTm, @end = routTmEndTm;
    CALL NowParkMsg_Export(CONCAT('SELECT a.*, b.name, b.uAddr, k.name AS kdName FROM AddMonCdConsumeInfoPersonalTemp a ',
        'LEFT JOIN AddMonCdBscInfo b ON b.cdId = a.cdId LEFT JOIN AddMonCdKdInfo k ON k.id = b.cdKdId ',
        'WHERE a.outTm BETWEEN @bgn AND @end AND (@cdCode IS NULL OR a.cdId = @cdCode) ',
        'AND (@outDev IS NULL OR a.outDevAdr IN (SELECT devAdr FROM DevConnDevInfo WHERE devName = @outDev)) ',
        'AND (@inDev IS NULL OR a.inDevAdr IN (SELECT devAdr FROM DevConnDevInfo WHERE devName = @inDev)) ',
        'AND (@outUser IS NULL OR a.outUserCode = @outUser) AND (@kind IS NULL OR k.name = @kind) ',
        'AND (@userName IS NULL OR b.name = @userName) AND (@addr IS NULL OR b.uAddr = @addr) ',
        'AND (@carNo IS NULL OR a.outCarNo = @carNo) AND (IFNULL(@chargeError, 0) <> 1 OR a.realPay <> a.payMon) ',
        'ORDER BY a.outTm DESC, a.id DESC'), rpath, 1);
END$$

-- Stored-value cards' top-ups by top-up time, newest first, filtered as the monthly top-ups are. The _EN list gives the
-- same rows.
CREATE PROCEDURE AddMonCdAddMonInfoTemp_GetList_Li(rcdCode varchar(50), rcashierName varchar(10), rKindName varchar(10),
    ruserName varchar(10), ruserAddress varchar(50), rCarNum varchar(10), rvalidBgn datetime, rvalidEnd datetime,
    rdoTmBgTm datetime, rdoTmEndTm datetime, rPageIndex int, rPageSize int)
BEGIN
    DECLARE skip int DEFAULT GREATEST(IFNULL(rPageIndex, 1) - 1, 0) * rPageSize;
    SELECT SQL_CALC_FOUND_ROWS a.*, b.name, b.uAddr, b.carNum, k.name AS kdName FROM AddMonCdAddMonInfoTemp a
    LEFT JOIN AddMonCdBscInfo b ON b.cdId = a.cdId LEFT JOIN AddMonCdKdInfo k ON k.id = b.cdKdId
    WHERE a.doTm BETWEEN rdoTmBgTm AND rdoTmEndTm AND (IFNULL(rcdCode, '') = '' OR a.cdId = rcdCode)
      AND (IFNULL(rcashierName, '') = '' OR a.cashierCode = rcashierName) AND (IFNULL(rKindName, '') = '' OR k.name = rKindName)
      AND (IFNULL(ruserName, '') = '' OR b.name = ruserName) AND (IFNULL(ruserAddress, '') = '' OR b.uAddr = ruserAddress)
      AND (IFNULL(rCarNum, '') = '' OR b.carNum = rCarNum) AND (rvalidBgn IS NULL OR a.st_tm >= rvalidBgn)
      AND (rvalidEnd IS NULL OR a.ov_tm <= rvalidEnd)
    ORDER BY a.doTm DESC, a.id DESC LIMIT skip, rPageSize;
    SELECT FOUND_ROWS();
END$$

CREATE PROCEDURE AddMonCdAddMonInfoTemp_GetList_Tao_EN(rcdCode varchar(50), rcashierName varchar(10), rKindName varchar(10),
    ruserName varchar(10), ruserAddress varchar(50), rCarNum varchar(10), rvalidBgn datetime, rvalidEnd datetime,
    rdoTmBgTm datetime, rdoTmEndTm datetime, rPageIndex int, rPageSize int)
BEGIN
    CALL AddMonCdAddMonInfoTemp_GetList_Li(rcdCode, rcashierName, rKindName, ruserName, ruserAddress, rCarNum, rvalidBgn,
        rvalidEnd, rdoTmBgTm, rdoTmEndTm, rPageIndex, rPageSize);
END$$

-- Writes the stored-value top-ups that match to rpath and gives them back.
CREATE PROCEDURE AddMonCdAddMonInfoTemp_Export_Tao_CH(rcdCode varchar(50), rcashierName varchar(10), rKindName varchar(10),
    ruserName varchar(10), ruserAddress varchar(50), rCarNum varchar(10), rvalidBgn datetime, rvalidEnd datetime,
    rdoTmBgTm datetime, rdoTmEndTm datetime, rpath varchar(255))
BEGIN
    SET @cdCode = NULLIF(rcdCode, ''), @cashier = NULLIF(rcashierName, ''), @kind = NULLIF(rKindName, ''),
        @userName = NULLIF(ruserName, ''), @addr = NULLIF(ruserAddress, ''), @carNo = NULLIF(rCarNum, ''),
        @validBgn = rvalidBgn, @validEnd = rvalidEnd, @bgn = rdoTmBgTm, @end = rdoTmEndTm;
    CALL NowParkMsg_Export(CONCAT('SELECT a.*, b.name, b.uAddr, b.carNum, k.name AS kdName FROM AddMonCdAddMonInfoTemp a ',
        'LEFT JOIN AddMonCdBscInfo b ON b.cdId = a.cdId LEFT JOIN AddMonCdKdInfo k ON k.id = b.cdKdId ',
        'WHERE a.doTm BETWEEN @bgn AND @end AND (@cdCode IS NULL OR a.cdId = @cdCode) ',
        'AND (@cashier IS NULL OR a.cashierCode = @cashier) AND (@kind IS NULL OR k.name = @kind) ',
        'AND (@userName IS NULL OR b.name = @userName) AND (@addr IS NULL OR b.uAddr = @addr) ',
        'AND (@carNo IS NULL OR b.carNum = @carNo) AND (@validBgn IS NULL OR a.st_tm >= @validBgn) ',
        'AND (@validEnd IS NULL OR a.ov_tm <= @validEnd) ORDER BY a.doTm DESC, a.id DESC'), rpath, 1);
END$$

-- Count cards' entries, newest first: rinUName is the entry operator, rCarNum the plate at the entry.
CREATE PROCEDURE NumCdInInfoTemp_GetList_TW(rcdCode varchar(50), rinDevName varchar(10), rinUName varchar(10),
    rKindName varchar(50), ruserName varchar(50), rCarNum varchar(50), ruserAddress varchar(50), rinTMBgTm datetime,
    rinTmEndTm datetime)
BEGIN
    SELECT n.*, b.name, b.uAddr, k.name AS kdName FROM NumCdInOutInfoTemp n
    LEFT JOIN NumCdBscInfo b ON b.cdId = n.cdId LEFT JOIN NumCdKdInfo k ON k.id = b.kd_id
    WHERE n.inTm BETWEEN rinTMBgTm AND rinTmEndTm AND (IFNULL(rcdCode, '') = '' OR n.cdId = rcdCode)
      AND (IFNULL(rinDevName, '') = '' OR n.inDevAdr IN (SELECT devAdr FROM DevConnDevInfo WHERE devName = rinDevName))
      AND (IFNULL(rinUName, '') = '' OR n.inUserCode = rinUName) AND (IFNULL(rKindName, '') = '' OR k.name = rKindName)
      AND (IFNULL(ruserName, '') = '' OR b.name = ruserName) AND (IFNULL(rCarNum, '') = '' OR n.inCarNo = rCarNum)
      AND (IFNULL(ruserAddress, '') = '' OR b.uAddr = ruserAddress)
    ORDER BY n.inTm DESC, n.id DESC;
END$$

-- The same entries, for an export made by the caller.
CREATE PROCEDURE NumCdInInfoTemp_GetList_MA(rcdCode varchar(50), rinDevName varchar(10), rinUName varchar(10),
    rKindName varchar(50), ruserName varchar(50), rCarNum varchar(50), ruserAddress varchar(50), rinTMBgTm datetime,
    rinTmEndTm datetime)
BEGIN
    CALL NumCdInInfoTemp_GetList_TW(rcdCode, rinDevName, rinUName, rKindName, ruserName, rCarNum, ruserAddress, rinTMBgTm,
        rinTmEndTm);
END$$

-- Writes the count cards' entries that match to rpath; rows affected: the entries written.
CREATE PROCEDURE NumCdInInfoTemp_Export_Tao(rcdCode varchar(50), rinDevName varchar(10), rinUName varchar(10),
    rKindName varchar(50), ruserName varchar(50), rCarNum varchar(50), ruserAddress varchar(50), rinTMBgTm datetime,
    rinTmEndTm datetime, rpath varchar(255))
BEGIN
    SET @cdCode = NULLIF(rcdCode, ''), @inDev = NULLIF(rinDevName, ''), @inUser = NULLIF(rinUName, ''),
        @kind = NULLIF(rKindName, ''), @userName = NULLIF(ruserName, ''), @carNo = NULLIF(rCarNum, ''),
        @addr = NULLIF(ruserAddress, ''), @bgn = rinTMBgTm, @end = rinTmEndTm;
    CALL NowParkMsg_Export(CONCAT('SELECT n.*, b.name, b.uAddr, k.name AS kdName FROM NumCdInOutInfoTemp n ',
        'LEFT JOIN NumCdBscInfo b ON b.cdId = n.cdId LEFT JOIN NumCdKdInfo k ON k.id = b.kd_id ',
        'WHERE n.inTm BETWEEN @bgn AND @end AND (@cdCode IS NULL OR n.cdId = @cdCode) ',
        'AND (@inDev IS NULL OR n.inDevAdr IN (SELECT devAdr FROM DevConnDevInfo WHERE devName = @inDev)) ',
        'AND (@inUser IS NULL OR n.inUserCode = @inUser) AND (@kind IS NULL OR k.name = @kind) ',
        'AND (@userName IS NULL OR b.name = @userName) AND (@carNo IS NULL OR n.inCarNo = @carNo) ',
        'AND (@addr IS NULL OR b.uAddr = @addr) ORDER BY n.inTm DESC, n.id DESC'), rpath, 0);
END$$

-- Count cards' exits, newest first: rCarNum is the plate at the exit.
CREATE PROCEDURE NumCdOutInfoTemp_GetList_TW(rcdCode varchar(50), routDevName varchar(10), rinDevName varchar(10),
    rKindName varchar(50), ruserName varchar(50), rCarNum varchar(50), ruserAddress varchar(50), routTMBgTm datetime,
    routTmEndTm datetime)
BEGIN
    SELECT n.*, b.name, b.uAddr, k.name AS kdName FROM NumCdInOutInfoTemp n
    LEFT JOIN NumCdBscInfo b ON b.cdId = n.cdId LEFT JOIN NumCdKdInfo k ON k.id = b.kd_id
    WHERE n.outTm BETWEEN routTMBgTm AND routTmEndTm AND (IFNULL(rcdCode, '') = '' OR n.cdId = rcdCode)
      AND (IFNULL(routDevName, '') = '' OR n.outDevAdr IN (SELECT devAdr FROM DevConnDevInfo WHERE devName = routDevName))
      AND (IFNULL(rinDevName, '') = '' OR n.inDevAdr IN (SELECT devAdr FROM DevConnDevInfo WHERE devName = rinDevName))
      AND (IFNULL(rKindName, '') = '' OR k.name = rKindName) AND (IFNULL(ruserName, '') = '' OR b.name = ruserName)
      AND (IFNULL(rCarNum, '') = '' OR n.outCarNo = rCarNum) AND (IFNULL(ruserAddress, '') = '' OR b.uAddr = ruserAddress)
    ORDER BY n.outTm DESC, n.id DESC;
END$$

-- The same exits, for an export made by the caller.
CREATE PROCEDURE NumCdOutInfoTemp_GetList_MA(rcdCode varchar(50), routDevName varchar(10), rinDevName varchar(10),
    rKindName varchar(50), ruserName varchar(50), rCarNum varchar(50), ruserAddress varchar(50), routTMBgTm datetime,
    routTmEndTm datetime)
BEGIN
    CALL NumCdOutInfoTemp_GetList_TW(rcdCode, routDevName, rinDevName, rKindName, ruserName, rCarNum, ruserAddress,
        routTMBgTm, routTmEndTm);
END$$

-- Writes the count cards' exits that match to rpath; rows affected: the exits written.
CREATE PROCEDURE NumCdOutInfoTemp_Export_Tao(rcdCode varchar(50), routDevName varchar(10), rinDevName varchar(10),
    rKindName varchar(50), ruserName varchar(50), rCarNum varchar(50), ruserAddress varchar(50), routTMBgTm datetime,
    routTmEndTm datetime, rpath varchar(255))
BEGIN
    SET @cdCode = NULLIF(rcdCode, ''), @outDev = NULLIF(routDevName, ''), @inDev = NULLIF(rinDevName, ''),
        @kind = NULLIF(rKindName, ''), @userName = NULLIF(ruserName, ''), @carNo = NULLIF(rCarNum, ''),
        @addr = NULLIF(ruserAddress, ''), @bgn = routTMBgTm, @end = routTmEndTm;
    CALL NowParkMsg_Export(CONCAT('SELECT n.*, b.name, b.uAddr, k.name AS kdName FROM NumCdInOutInfoTemp n ',
        'LEFT JOIN NumCdBscInfo b ON b.cdId = n.cdId LEFT JOIN NumCdKdInfo k ON k.id = b.kd_id ',
        'WHERE n.outTm BETWEEN @bgn AND @end AND (@cdCode IS NULL OR n.cdId = @cdCode) ',
        'AND (@outDev IS NULL OR n.outDevAdr IN (SELECT devAdr FROM DevConnDevInfo WHERE devName = @outDev)) ',
        'AND (@inDev IS NULL OR n.inDevAdr IN (SELECT devAdr FROM DevConnDevInfo WHERE devName = @inDev)) ',
        'AND (@kind IS NULL OR k.name = @kind) AND (@userName IS NULL OR b.name = @userName) ',
        'AND (@carNo IS NULL OR n.outCarNo = @carNo) AND (@addr IS NULL OR b.uAddr = @addr) ',
        'ORDER BY n.outTm DESC, n.id DESC'), rpath, 0);
END$$

-- Count cards' top-ups by top-up time, newest first, filtered as the monthly top-ups are. The _EN list gives the same
-- rows.
CREATE PROCEDURE NumCdAddMonInfoTemp_GetList_TW_CH(rcdCode varchar(50), rcashierName varchar(10), rKindName varchar(10),
    ruserName varchar(10), ruserAddress varchar(50), rCarNum varchar(10), rvalidBgn datetime, rvalidEnd datetime,
    rdoTMBgTm datetime, rdoTmEndTm datetime)
BEGIN
    SELECT a.*, b.name, b.uAddr, b.carNum, k.name AS kdName FROM NumCdAddMonInfoTemp a
    LEFT JOIN NumCdBscInfo b ON b.cdId = a.cdId LEFT JOIN NumCdKdInfo k ON k.id = b.kd_id
    WHERE a.doTm BETWEEN rdoTMBgTm AND rdoTmEndTm AND (IFNULL(rcdCode, '') = '' OR a.cdId = rcdCode)
      AND (IFNULL(rcashierName, '') = '' OR a.cashierCode = rcashierName) AND (IFNULL(rKindName, '') = '' OR k.name = rKindName)
      AND (IFNULL(ruserName, '') = '' OR b.name = ruserName) AND (IFNULL(ruserAddress, '') = '' OR b.uAddr = ruserAddress)
      AND (IFNULL(rCarNum, '') = '' OR b.carNum = rCarNum) AND (rvalidBgn IS NULL OR a.st_tm >= rvalidBgn)
      AND (rvalidEnd IS NULL OR a.ov_tm <= rvalidEnd)
    ORDER BY a.doTm DESC, a.id DESC;
END$$

CREATE PROCEDURE NumCdAddMonInfoTemp_GetList_TW_EN(rcdCode varchar(50), rcashierName varchar(10), rKindName varchar(10),
    ruserName varchar(10), ruserAddress varchar(50), rCarNum varchar(10), rvalidBgn datetime, rvalidEnd datetime,
    rdoTMBgTm datetime, rdoTmEndTm datetime)
BEGIN
    CALL NumCdAddMonInfoTemp_GetList_TW_CH(rcdCode, rcashierName, rKindName, ruserName, ruserAddress, rCarNum, rvalidBgn,
        rvalidEnd, rdoTMBgTm, rdoTmEndTm);
END$$

-- A count card's passback events at a device (any when rdevAdr is empty), newest first.
CREATE PROCEDURE NumCdPassbackInOutInfoTemp_GetListByCdId_TW(rcdId varchar(50), rdevAdr varchar(50))
BEGIN
    SELECT * FROM NumCdPassbackInOutInfoTemp WHERE cdId = rcdId AND (IFNULL(rdevAdr, '') = '' OR dealDevAdr = rdevAdr)
    ORDER BY dealTm DESC, id DESC;
END$$

-- Count cards' passback events by time, newest first: rCdKind, rUserName and rHoseNo (address) come from the card,
-- rCarNo is the plate seen, rdevName the lane by name, ruName the operator.
CREATE PROCEDURE NumCdPassbackInOutInfoTemp_GetList_TW(rcdCode varchar(50), rCdKind varchar(50), rUserName varchar(20),
    rCarNo varchar(20), rHoseNo varchar(100), rdevName varchar(10), ruName varchar(10), rdealTmBgTm datetime,
    rdealTmEndTm datetime)
BEGIN
    SELECT p.*, b.name, b.uAddr, k.name AS kdName FROM NumCdPassbackInOutInfoTemp p
    LEFT JOIN NumCdBscInfo b ON b.cdId = p.cdId LEFT JOIN NumCdKdInfo k ON k.id = b.kd_id
    WHERE p.dealTm BETWEEN rdealTmBgTm AND rdealTmEndTm AND (IFNULL(rcdCode, '') = '' OR p.cdId = rcdCode)
      AND (IFNULL(rCdKind, '') = '' OR k.name = rCdKind) AND (IFNULL(rUserName, '') = '' OR b.name = rUserName)
      AND (IFNULL(rCarNo, '') = '' OR p.dealCarNo = rCarNo) AND (IFNULL(rHoseNo, '') = '' OR b.uAddr = rHoseNo)
      AND (IFNULL(rdevName, '') = '' OR p.dealDevAdr IN (SELECT devAdr FROM DevConnDevInfo WHERE devName = rdevName))
      AND (IFNULL(ruName, '') = '' OR p.userCode = ruName)
    ORDER BY p.dealTm DESC, p.id DESC;
END$$

-- A monthly card's passback events at a device (any when rdevAdr is empty), newest first.
CREATE PROCEDURE MonCdPassbackInOutInfoTemp_GetListByCdId_TW(rcdId varchar(50), rdevAdr varchar(50))
BEGIN
    SELECT * FROM MonCdPassbackInOutInfoTemp WHERE cdId = rcdId AND (IFNULL(rdevAdr, '') = '' OR dealDevAdr = rdevAdr)
    ORDER BY dealTm DESC, id DESC;
END$$

-- Monthly cards' passback events by time, newest first, filtered as the count cards' are.
CREATE PROCEDURE MonCdPassbackInOutInfoTemp_GetList_TW(rcdCode varchar(50), rCdKind varchar(50), rdevName varchar(10),
    ruName varchar(10), rUserName varchar(20), rCarNo varchar(20), rHoseNo varchar(100), rdealTmBgTm datetime,
    rdealTmEndTm datetime, rPageIndex int, rPageSize int)
BEGIN
    DECLARE skip int DEFAULT GREATEST(IFNULL(rPageIndex, 1) - 1, 0) * rPageSize;
    SELECT SQL_CALC_FOUND_ROWS p.*, b.name, b.uAddr, k.name AS kdName FROM MonCdPassbackInOutInfoTemp p
    LEFT JOIN MonCdBscInfo b ON b.cdId = p.cdId LEFT JOIN MonCdKdInfo k ON k.id = b.kd_id
    WHERE p.dealTm BETWEEN rdealTmBgTm AND rdealTmEndTm AND (IFNULL(rcdCode, '') = '' OR p.cdId = rcdCode)
      AND (IFNULL(rCdKind, '') = '' OR k.name = rCdKind) AND (IFNULL(rUserName, '') = '' OR b.name = rUserName)
      AND (IFNULL(rCarNo, '') = '' OR p.dealCarNo = rCarNo) AND (IFNULL(rHoseNo, '') = '' OR b.uAddr = rHoseNo)
      AND (IFNULL(rdevName, '') = '' OR p.dealDevAdr IN (SELECT devAdr FROM DevConnDevInfo WHERE devName = rdevName))
      AND (IFNULL(ruName, '') = '' OR p.userCode = ruName)
    ORDER BY p.dealTm DESC, p.id DESC LIMIT skip, rPageSize;
    SELECT FOUND_ROWS();
END$$

-- Writes the monthly passback events that match to rpath and gives them back.
CREATE PROCEDURE MonCdPassbackInOutInfoTemp_Export_Tao(rcdCode varchar(50), rCdKind varchar(50), rdevName varchar(10),
    ruName varchar(10), rUserName varchar(20), rCarNo varchar(20), rHoseNo varchar(100), rdealTmBgTm datetime,
    rdealTmEndTm datetime, rpath varchar(255))
BEGIN
    SET @cdCode = NULLIF(rcdCode, ''), @kind = NULLIF(rCdKind, ''), @dev = NULLIF(rdevName, ''), @user = NULLIF(ruName, ''),
        @userName = NULLIF(rUserName, ''), @carNo = NULLIF(rCarNo, ''), @addr = NULLIF(rHoseNo, ''),
        @bgn = rdealTmBgTm, @end = rdealTmEndTm;
    CALL NowParkMsg_Export(CONCAT('SELECT p.*, b.name, b.uAddr, k.name AS kdName FROM MonCdPassbackInOutInfoTemp p ',
        'LEFT JOIN MonCdBscInfo b ON b.cdId = p.cdId LEFT JOIN MonCdKdInfo k ON k.id = b.kd_id ',
        'WHERE p.dealTm BETWEEN @bgn AND @end AND (@cdCode IS NULL OR p.cdId = @cdCode) ',
        'AND (@kind IS NULL OR k.name = @kind) AND (@userName IS NULL OR b.name = @userName) ',
        'AND (@carNo IS NULL OR p.dealCarNo = @carNo) AND (@addr IS NULL OR b.uAddr = @addr) ',
        'AND (@dev IS NULL OR p.dealDevAdr IN (SELECT devAdr FROM DevConnDevInfo WHERE devName = @dev)) ',
        'AND (@user IS NULL OR p.userCode = @user) ORDER BY p.dealTm DESC, p.id DESC'), rpath, 1);
END$$

-- Temporary cars' entries in the current table of one car park (any when rParkID is empty), newest first: rcdKdName is
-- the temporary card's kind, rcdCode the card (or plate) the record is kept under, rcarNum the plate at the entry,
-- rinUName the entry operator.
CREATE PROCEDURE TmpCdInInfoTemp_GetListByParkID_ZZW(rcdKdName varchar(10), rcdCode varchar(50), rinDevName varchar(10),
    rcarNum varchar(20), rinUName varchar(10), rchargeError int, rinTMBgTm datetime, rinTmEndTm datetime, rPageIndex int,
    rPageSize int, rParkID varchar(50))
BEGIN
    DECLARE skip int DEFAULT GREATEST(IFNULL(rPageIndex, 1) - 1, 0) * rPageSize;
    SELECT SQL_CALC_FOUND_ROWS t.*, k.name AS kdName FROM TmpCdInOutInfoTemp t
    LEFT JOIN TmpCdBscInfo b ON b.cdId = t.cd_id LEFT JOIN TmpCdKdInfo k ON k.id = b.kd_id
    WHERE t.inTm BETWEEN rinTMBgTm AND rinTmEndTm AND (IFNULL(rcdKdName, '') = '' OR k.name = rcdKdName)
      AND (IFNULL(rcdCode, '') = '' OR t.cd_id = rcdCode) AND (IFNULL(rcarNum, '') = '' OR t.inCarNo = rcarNum)
      AND (IFNULL(rinDevName, '') = '' OR t.inDevAdr IN (SELECT devAdr FROM DevConnDevInfo WHERE devName = rinDevName))
      AND (IFNULL(rinUName, '') = '' OR t.inUserCode = rinUName)
      AND (IFNULL(rchargeError, 0) <> 1 OR IFNULL(t.realPay, 0) <> IFNULL(t.shouldPay, 0))
      AND (IFNULL(rParkID, '') = '' OR t.ParkID = rParkID)
    ORDER BY t.inTm DESC, t.id DESC LIMIT skip, rPageSize;
    SELECT FOUND_ROWS();
END$$

-- As TmpCdInInfoTemp_GetListByParkID_ZZW, from the history table.
CREATE PROCEDURE TmpCdInInfoTemp_GetListByParkID_ZZW_His(rcdKdName varchar(10), rcdCode varchar(50),
    rinDevName varchar(10), rcarNum varchar(20), rinUName varchar(10), rchargeError int, rinTMBgTm datetime,
    rinTmEndTm datetime, rPageIndex int, rPageSize int, rParkID varchar(50))
BEGIN
    DECLARE skip int DEFAULT GREATEST(IFNULL(rPageIndex, 1) - 1, 0) * rPageSize;
    SELECT SQL_CALC_FOUND_ROWS t.*, k.name AS kdName FROM TmpCdInOutInfoHis t
    LEFT JOIN TmpCdBscInfo b ON b.cdId = t.cd_id LEFT JOIN TmpCdKdInfo k ON k.id = b.kd_id
    WHERE t.inTm BETWEEN rinTMBgTm AND rinTmEndTm AND (IFNULL(rcdKdName, '') = '' OR k.name = rcdKdName)
      AND (IFNULL(rcdCode, '') = '' OR t.cd_id = rcdCode) AND (IFNULL(rcarNum, '') = '' OR t.inCarNo = rcarNum)
      AND (IFNULL(rinDevName, '') = '' OR t.inDevAdr IN (SELECT devAdr FROM DevConnDevInfo WHERE devName = rinDevName))
      AND (IFNULL(rinUName, '') = '' OR t.inUserCode = rinUName)
      AND (IFNULL(rchargeError, 0) <> 1 OR IFNULL(t.realPay, 0) <> IFNULL(t.shouldPay, 0))
      AND (IFNULL(rParkID, '') = '' OR t.ParkID = rParkID)
    ORDER BY t.inTm DESC, t.id DESC LIMIT skip, rPageSize;
    SELECT FOUND_ROWS();
END$$

-- The entries of every car park.
CREATE PROCEDURE TmpCdInInfoTemp_GetList_Li(rcdKdName varchar(10), rcdCode varchar(50), rinDevName varchar(10),
    rcarNum varchar(20), rinUName varchar(10), rchargeError int, rinTMBgTm datetime, rinTmEndTm datetime, rPageIndex int,
    rPageSize int)
BEGIN
    CALL TmpCdInInfoTemp_GetListByParkID_ZZW(rcdKdName, rcdCode, rinDevName, rcarNum, rinUName, rchargeError, rinTMBgTm,
        rinTmEndTm, rPageIndex, rPageSize, NULL);
END$$

-- The page of entries, for an export made by the caller.
CREATE PROCEDURE TmpCdInInfoTemp_GetList_Export_ZL(rcdKdName varchar(10), rcdCode varchar(50), rinDevName varchar(10),
    rcarNum varchar(20), rinUName varchar(10), rchargeError int, rinTMBgTm datetime, rinTmEndTm datetime, rPageIndex int,
    rPageSize int)
BEGIN
    CALL TmpCdInInfoTemp_GetListByParkID_ZZW(rcdKdName, rcdCode, rinDevName, rcarNum, rinUName, rchargeError, rinTMBgTm,
        rinTmEndTm, rPageIndex, rPageSize, NULL);
END$$

-- The page of entries with the paper tickets' entries (TckBargainInfoTemp, the ticket code as card) among them; a
-- ticket has no card kind, so a kind filter leaves the tickets out.
CREATE PROCEDURE TmpCdInInfoTemp_GetList_Export_WithTck_ZL(rcdKdName varchar(10), rcdCode varchar(50),
    rinDevName varchar(10), rcarNum varchar(20), rinUName varchar(10), rchargeError int, rinTMBgTm datetime,
    rinTmEndTm datetime, rPageIndex int, rPageSize int)
BEGIN
    DECLARE skip int DEFAULT GREATEST(IFNULL(rPageIndex, 1) - 1, 0) * rPageSize;
    SELECT SQL_CALC_FOUND_ROWS * FROM (
        SELECT t.cd_id, t.serialNum, t.inTm, t.inCarNo, t.inDevAdr, t.inUserCode, t.outTm, t.shouldPay, t.realPay,
            k.name AS kdName
        FROM TmpCdInOutInfoTemp t LEFT JOIN TmpCdBscInfo b ON b.cdId = t.cd_id LEFT JOIN TmpCdKdInfo k ON k.id = b.kd_id
        WHERE IFNULL(rcdKdName, '') = '' OR k.name = rcdKdName
        UNION ALL
        SELECT tckCode, serialNum, inTm, inCarNo, inDevAdr, inUserCode, outTm, shouldPay, realPay, NULL
        FROM TckBargainInfoTemp WHERE IFNULL(rcdKdName, '') = '') x
    WHERE x.inTm BETWEEN rinTMBgTm AND rinTmEndTm AND (IFNULL(rcdCode, '') = '' OR x.cd_id = rcdCode)
      AND (IFNULL(rcarNum, '') = '' OR x.inCarNo = rcarNum) AND (IFNULL(rinUName, '') = '' OR x.inUserCode = rinUName)
      AND (IFNULL(rinDevName, '') = '' OR x.inDevAdr IN (SELECT devAdr FROM DevConnDevInfo WHERE devName = rinDevName))
      AND (IFNULL(rchargeError, 0) <> 1 OR IFNULL(x.realPay, 0) <> IFNULL(x.shouldPay, 0))
    ORDER BY x.inTm DESC LIMIT skip, rPageSize;
    SELECT FOUND_ROWS();
END$$

-- All the entries that match.
CREATE PROCEDURE TmpCdInInfoTemp_GetList_HFH_ZT(rcdKdName varchar(10), rcdCode varchar(50), rinDevName varchar(10),
    rcarNum varchar(20), rinUName varchar(10), rchargeError int, rinTMBgTm datetime, rinTmEndTm datetime)
BEGIN
    CALL TmpCdInInfoTemp_GetListByParkID_ZZW(rcdKdName, rcdCode, rinDevName, rcarNum, rinUName, rchargeError, rinTMBgTm,
        rinTmEndTm, 1, 2147483647, NULL);
END$$

-- Writes the entries that match to rpath and gives them back.
CREATE PROCEDURE TmpCdInInfoTemp_Export_Tao(rcdKdName varchar(10), rcdCode varchar(50), rinDevName varchar(10),
    rcarNum varchar(20), rinUName varchar(10), rchargeError int, rinTMBgTm datetime, rinTmEndTm datetime,
    rpath varchar(255))
BEGIN
    SET @kind = NULLIF(rcdKdName, ''), @cdCode = NULLIF(rcdCode, ''), @inDev = NULLIF(rinDevName, ''),
        @carNo = NULLIF(rcarNum, ''), @inUser = NULLIF(rinUName, ''), @chargeError = rchargeError,
        @bgn = rinTMBgTm, @end = rinTmEndTm;
    CALL NowParkMsg_Export(CONCAT('SELECT t.*, k.name AS kdName FROM TmpCdInOutInfoTemp t ',
        'LEFT JOIN TmpCdBscInfo b ON b.cdId = t.cd_id LEFT JOIN TmpCdKdInfo k ON k.id = b.kd_id ',
        'WHERE t.inTm BETWEEN @bgn AND @end AND (@kind IS NULL OR k.name = @kind) ',
        'AND (@cdCode IS NULL OR t.cd_id = @cdCode) AND (@carNo IS NULL OR t.inCarNo = @carNo) ',
        'AND (@inDev IS NULL OR t.inDevAdr IN (SELECT devAdr FROM DevConnDevInfo WHERE devName = @inDev)) ',
        'AND (@inUser IS NULL OR t.inUserCode = @inUser) ',
        'AND (IFNULL(@chargeError, 0) <> 1 OR IFNULL(t.realPay, 0) <> IFNULL(t.shouldPay, 0)) ',
        'ORDER BY t.inTm DESC, t.id DESC'), rpath, 1);
END$$

-- Temporary cars' entries at the embedded (inner area) barriers, newest first, filtered as the entries of the car park.
CREATE PROCEDURE TmpCdInoutInAreaTemp_GetList_Li(rcdKdName varchar(10), rcdCode varchar(50), rinDevName varchar(10),
    rcarNum varchar(20), rinUName varchar(10), rchargeError int, rinTMBgTm datetime, rinTmEndTm datetime, rPageIndex int,
    rPageSize int)
BEGIN
    DECLARE skip int DEFAULT GREATEST(IFNULL(rPageIndex, 1) - 1, 0) * rPageSize;
    SELECT SQL_CALC_FOUND_ROWS t.*, k.name AS kdName FROM TmpCdInOutInAreaInfoTemp t
    LEFT JOIN TmpCdBscInfo b ON b.cdId = t.cd_id LEFT JOIN TmpCdKdInfo k ON k.id = b.kd_id
    WHERE t.inTm BETWEEN rinTMBgTm AND rinTmEndTm AND (IFNULL(rcdKdName, '') = '' OR k.name = rcdKdName)
      AND (IFNULL(rcdCode, '') = '' OR t.cd_id = rcdCode) AND (IFNULL(rcarNum, '') = '' OR t.inCarNo = rcarNum)
      AND (IFNULL(rinDevName, '') = '' OR t.inDevAdr IN (SELECT devAdr FROM DevConnDevInfo WHERE devName = rinDevName))
      AND (IFNULL(rinUName, '') = '' OR t.inUserCode = rinUName)
      AND (IFNULL(rchargeError, 0) <> 1 OR IFNULL(t.realPay, 0) <> IFNULL(t.shouldPay, 0))
    ORDER BY t.inTm DESC, t.id DESC LIMIT skip, rPageSize;
    SELECT FOUND_ROWS();
END$$

-- The page of inner-area entries, for an export made by the caller.
CREATE PROCEDURE TmpCdInoutInAreaTemp_GetList_Export_ZL(rcdKdName varchar(10), rcdCode varchar(50),
    rinDevName varchar(10), rcarNum varchar(20), rinUName varchar(10), rchargeError int, rinTMBgTm datetime,
    rinTmEndTm datetime, rPageIndex int, rPageSize int)
BEGIN
    CALL TmpCdInoutInAreaTemp_GetList_Li(rcdKdName, rcdCode, rinDevName, rcarNum, rinUName, rchargeError, rinTMBgTm,
        rinTmEndTm, rPageIndex, rPageSize);
END$$

-- Paper tickets never pass an inner barrier, so the page with tickets is the page of inner-area entries itself.
CREATE PROCEDURE TmpCdInoutInAreaTemp_GetList_Export_Withtck_ZL(rcdKdName varchar(10), rcdCode varchar(50),
    rinDevName varchar(10), rcarNum varchar(20), rinUName varchar(10), rchargeError int, rinTMBgTm datetime,
    rinTmEndTm datetime, rPageIndex int, rPageSize int)
BEGIN
    CALL TmpCdInoutInAreaTemp_GetList_Li(rcdKdName, rcdCode, rinDevName, rcarNum, rinUName, rchargeError, rinTMBgTm,
        rinTmEndTm, rPageIndex, rPageSize);
END$$

-- Temporary cars' exits in the current table, newest first: routUName is the exit operator, rcarNum the plate at the
-- exit, rabnormal 1 keeps the exits marked abnormal, rPCName the paying computer, rfreetime above 0 keeps the stays of
-- at most that many minutes, rParkID the car park (any when empty).
CREATE PROCEDURE TmpCdOutInfoTemp_GetList_Li(rcdKdName varchar(10), rcdCode varchar(50), routDevName varchar(10),
    routUName varchar(10), rcarNum varchar(20), routTMBgTm datetime, routTmEndTm datetime, rchargeError int,
    rabnormal int, rPCName varchar(20), rPageIndex int, rPageSize int, rpayTag int, rfreetime int, rParkID varchar(50),
    rdealTag int)
BEGIN
    DECLARE skip int DEFAULT GREATEST(IFNULL(rPageIndex, 1) - 1, 0) * rPageSize;
    SELECT SQL_CALC_FOUND_ROWS t.*, k.name AS kdName FROM TmpCdInOutInfoTemp t
    LEFT JOIN TmpCdBscInfo b ON b.cdId = t.cd_id LEFT JOIN TmpCdKdInfo k ON k.id = b.kd_id
    WHERE t.outTm BETWEEN routTMBgTm AND routTmEndTm AND (IFNULL(rcdKdName, '') = '' OR k.name = rcdKdName)
      AND (IFNULL(rcdCode, '') = '' OR t.cd_id = rcdCode) AND (IFNULL(rcarNum, '') = '' OR t.outCarNo = rcarNum)
      AND (IFNULL(routDevName, '') = '' OR t.outDevAdr IN (SELECT devAdr FROM DevConnDevInfo WHERE devName = routDevName))
      AND (IFNULL(routUName, '') = '' OR t.outUserCode = routUName)
      AND (IFNULL(rchargeError, 0) <> 1 OR IFNULL(t.realPay, 0) <> IFNULL(t.shouldPay, 0))
      AND (IFNULL(rabnormal, 0) <> 1 OR t.abnormal <> 0) AND (IFNULL(rPCName, '') = '' OR t.payPcAdr = rPCName)
      AND (IFNULL(rpayTag, -1) < 0 OR t.payTag = rpayTag) AND (IFNULL(rfreetime, 0) <= 0 OR t.leaveTm <= rfreetime)
      AND (IFNULL(rParkID, '') = '' OR t.ParkID = rParkID) AND (IFNULL(rdealTag, -1) < 0 OR t.dealTag = rdealTag)
    ORDER BY t.outTm DESC, t.id DESC LIMIT skip, rPageSize;
    SELECT FOUND_ROWS();
END$$

-- The page of exits, for an export made by the caller.
CREATE PROCEDURE TmpCdOutInfoTemp_GetList_Export_ZL(rcdKdName varchar(10), rcdCode varchar(50), routDevName varchar(10),
    routUName varchar(10), rcarNum varchar(20), routTMBgTm datetime, routTmEndTm datetime, rchargeError int,
    rabnormal int, rPCName varchar(20), rPageIndex int, rPageSize int, rpayTag int, rfreetime int)
BEGIN
    CALL TmpCdOutInfoTemp_GetList_Li(rcdKdName, rcdCode, routDevName, routUName, rcarNum, routTMBgTm, routTmEndTm,
        rchargeError, rabnormal, rPCName, rPageIndex, rPageSize, rpayTag, rfreetime, NULL, -1);
END$$

-- The page of exits with the paper tickets' exits (TckBargainInfoTemp, the ticket code as card) among them; a ticket has
-- no card kind and no abnormal mark, so those filters leave the tickets out.
CREATE PROCEDURE TmpCdOutInfoTemp_GetList_Export_WithTck_ZL(rcdKdName varchar(10), rcdCode varchar(50),
    routDevName varchar(10), routUName varchar(10), rcarNum varchar(20), routTMBgTm datetime, routTmEndTm datetime,
    rchargeError int, rabnormal int, rPCName varchar(20), rPageIndex int, rPageSize int, rpayTag int, rfreetime int)
BEGIN
    DECLARE skip int DEFAULT GREATEST(IFNULL(rPageIndex, 1) - 1, 0) * rPageSize;
    SELECT SQL_CALC_FOUND_ROWS * FROM (
        SELECT t.cd_id, t.serialNum, t.inTm, t.outTm, t.outCarNo, t.outDevAdr, t.outUserCode, t.leaveTm, t.shouldPay,
            t.realPay, t.payPcAdr, t.payTag, k.name AS kdName
        FROM TmpCdInOutInfoTemp t LEFT JOIN TmpCdBscInfo b ON b.cdId = t.cd_id LEFT JOIN TmpCdKdInfo k ON k.id = b.kd_id
        WHERE (IFNULL(rcdKdName, '') = '' OR k.name = rcdKdName) AND (IFNULL(rabnormal, 0) <> 1 OR t.abnormal <> 0)
        UNION ALL
        SELECT tckCode, serialNum, inTm, outTm, outCarNo, outDevAdr, outUserCode, tmSum, shouldPay, realPay, payPcAdr,
            payTag, NULL
        FROM TckBargainInfoTemp WHERE IFNULL(rcdKdName, '') = '' AND IFNULL(rabnormal, 0) <> 1) x
    WHERE x.outTm BETWEEN routTMBgTm AND routTmEndTm AND (IFNULL(rcdCode, '') = '' OR x.cd_id = rcdCode)
      AND (IFNULL(rcarNum, '') = '' OR x.outCarNo = rcarNum) AND (IFNULL(routUName, '') = '' OR x.outUserCode = routUName)
      AND (IFNULL(routDevName, '') = '' OR x.outDevAdr IN (SELECT devAdr FROM DevConnDevInfo WHERE devName = routDevName))
      AND (IFNULL(rchargeError, 0) <> 1 OR IFNULL(x.realPay, 0) <> IFNULL(x.shouldPay, 0))
      AND (IFNULL(rPCName, '') = '' OR x.payPcAdr = rPCName) AND (IFNULL(rpayTag, -1) < 0 OR x.payTag = rpayTag)
      AND (IFNULL(rfreetime, 0) <= 0 OR x.leaveTm <= rfreetime)
    ORDER BY x.outTm DESC LIMIT skip, rPageSize;
    SELECT FOUND_ROWS();
END$$

-- A page of exits of any pay state and stay.
CREATE PROCEDURE TmpCdOutInfoTemp_GetList_ZT(rcdKdName varchar(10), rcdCode varchar(50), routDevName varchar(10),
    routUName varchar(10), rcarNum varchar(20), routTMBgTm datetime, routTmEndTm datetime, rchargeError int,
    rabnormal int, rPCName varchar(20), rPageIndex int, rPageSize int)
BEGIN
    CALL TmpCdOutInfoTemp_GetList_Li(rcdKdName, rcdCode, routDevName, routUName, rcarNum, routTMBgTm, routTmEndTm,
        rchargeError, rabnormal, rPCName, rPageIndex, rPageSize, -1, 0, NULL, -1);
END$$

-- All the exits that match.
CREATE PROCEDURE TmpCdOutInfoTempOut_GetList_ZT(rcdKdName varchar(10), rcdCode varchar(50), routDevName varchar(10),
    routUName varchar(10), rcarNum varchar(20), routTMBgTm datetime, routTmEndTm datetime, rchargeError int)
BEGIN
    CALL TmpCdOutInfoTemp_GetList_Li(rcdKdName, rcdCode, routDevName, routUName, rcarNum, routTMBgTm, routTmEndTm,
        rchargeError, 0, NULL, 1, 2147483647, -1, 0, NULL, -1);
END$$

-- Writes the exits that match (rpayTag below 0: any pay state) to rpath and gives them back.
CREATE PROCEDURE TmpCdOutInfoTemp_Export_Tao(rcdKdName varchar(10), rcdCode varchar(50), routDevName varchar(10),
    routUName varchar(10), rcarNum varchar(20), routTMBgTm datetime, routTmEndTm datetime, rchargeError int,
    rpath varchar(255), rpayTag int)
BEGIN
    SET @kind = NULLIF(rcdKdName, ''), @cdCode = NULLIF(rcdCode, ''), @outDev = NULLIF(routDevName, ''),
        @outUser = NULLIF(routUName, ''), @carNo = NULLIF(rcarNum, ''), @chargeError = rchargeError, @payTag = rpayTag,
        @bgn = routTMBgTm, @end = routTmEndTm;
    CALL NowParkMsg_Export(CONCAT('SELECT t.*, k.name AS kdName FROM TmpCdInOutInfoTemp t ',
        'LEFT JOIN TmpCdBscInfo b ON b.cdId = t.cd_id LEFT JOIN TmpCdKdInfo k ON k.id = b.kd_id ',
        'WHERE t.outTm BETWEEN @bgn AND @end AND (@kind IS NULL OR k.name = @kind) ',
        'AND (@cdCode IS NULL OR t.cd_id = @cdCode) AND (@carNo IS NULL OR t.outCarNo = @carNo) ',
        'AND (@outDev IS NULL OR t.outDevAdr IN (SELECT devAdr FROM DevConnDevInfo WHERE devName = @outDev)) ',
        'AND (@outUser IS NULL OR t.outUserCode = @outUser) ',
        'AND (IFNULL(@chargeError, 0) <> 1 OR IFNULL(t.realPay, 0) <> IFNULL(t.shouldPay, 0)) ',
        'AND (IFNULL(@payTag, -1) < 0 OR t.payTag = @payTag) ORDER BY t.outTm DESC, t.id DESC'), rpath, 1);
END$$

-- Writes the exits that match, of any pay state, to rpath and gives them back.
CREATE PROCEDURE TmpCdOutInfoTemp_Export_HFH_Tao(rcdKdName varchar(10), rcdCode varchar(50), routDevName varchar(10),
    routUName varchar(10), rcarNum varchar(20), routTMBgTm datetime, routTmEndTm datetime, rchargeError int,
    rpath varchar(255))
BEGIN
    CALL TmpCdOutInfoTemp_Export_Tao(rcdKdName, rcdCode, routDevName, routUName, rcarNum, routTMBgTm, routTmEndTm,
        rchargeError, rpath, -1);
END$$

-- Removes a temporary car's exit record by serial number (run in a transaction); 0 when one was removed, 1 when the
-- car has no exit record (a car still in the car park is kept).
CREATE PROCEDURE TmpCdOutInfoTempOut_Delete_LY(rserialNum varchar(50))
BEGIN
    DELETE FROM TmpCdInOutInfoTemp WHERE serialNum = rserialNum AND outTm IS NOT NULL;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

-- Temporary cars' exits from the embedded (inner area) barriers, newest first, filtered as the exits of the car park.
CREATE PROCEDURE TmpCdInAreaOutinfotemp_GetList_ZL(rcdKdName varchar(10), rcdCode varchar(50), routDevName varchar(10),
    routUName varchar(10), rcarNum varchar(20), routTMBgTm datetime, routTmEndTm datetime, rchargeError int,
    rabnormal int, rPCName varchar(20), rPageIndex int, rPageSize int, rpayTag int, rfreetime int)
BEGIN
    DECLARE skip int DEFAULT GREATEST(IFNULL(rPageIndex, 1) - 1, 0) * rPageSize;
    SELECT SQL_CALC_FOUND_ROWS t.*, k.name AS kdName FROM TmpCdInOutInAreaInfoTemp t
    LEFT JOIN TmpCdBscInfo b ON b.cdId = t.cd_id LEFT JOIN TmpCdKdInfo k ON k.id = b.kd_id
    WHERE t.outTm BETWEEN routTMBgTm AND routTmEndTm AND (IFNULL(rcdKdName, '') = '' OR k.name = rcdKdName)
      AND (IFNULL(rcdCode, '') = '' OR t.cd_id = rcdCode) AND (IFNULL(rcarNum, '') = '' OR t.outCarNo = rcarNum)
      AND (IFNULL(routDevName, '') = '' OR t.outDevAdr IN (SELECT devAdr FROM DevConnDevInfo WHERE devName = routDevName))
      AND (IFNULL(routUName, '') = '' OR t.outUserCode = routUName)
      AND (IFNULL(rchargeError, 0) <> 1 OR IFNULL(t.realPay, 0) <> IFNULL(t.shouldPay, 0))
      AND (IFNULL(rabnormal, 0) <> 1 OR t.abnormal <> 0) AND (IFNULL(rPCName, '') = '' OR t.payPcAdr = rPCName)
      AND (IFNULL(rpayTag, -1) < 0 OR t.payTag = rpayTag) AND (IFNULL(rfreetime, 0) <= 0 OR t.leaveTm <= rfreetime)
    ORDER BY t.outTm DESC, t.id DESC LIMIT skip, rPageSize;
    SELECT FOUND_ROWS();
END$$

-- The page of inner-area exits, for an export made by the caller.
CREATE PROCEDURE TmpCdInAreaOutinfotemp_GetList_Export_ZL(rcdKdName varchar(10), rcdCode varchar(50),
    routDevName varchar(10), routUName varchar(10), rcarNum varchar(20), routTMBgTm datetime, routTmEndTm datetime,
    rchargeError int, rabnormal int, rPCName varchar(20), rPageIndex int, rPageSize int, rpayTag int, rfreetime int)
BEGIN
    CALL TmpCdInAreaOutinfotemp_GetList_ZL(rcdKdName, rcdCode, routDevName, routUName, rcarNum, routTMBgTm, routTmEndTm,
        rchargeError, rabnormal, rPCName, rPageIndex, rPageSize, rpayTag, rfreetime);
END$$

-- Paper tickets never pass an inner barrier, so the page with tickets is the page of inner-area exits itself.
CREATE PROCEDURE TmpCdInAreaOutinfotemp_GetList_Export_WithTck_ZL(rcdKdName varchar(10), rcdCode varchar(50),
    routDevName varchar(10), routUName varchar(10), rcarNum varchar(20), routTMBgTm datetime, routTmEndTm datetime,
    rchargeError int, rabnormal int, rPCName varchar(20), rPageIndex int, rPageSize int, rpayTag int, rfreetime int)
BEGIN
    CALL TmpCdInAreaOutinfotemp_GetList_ZL(rcdKdName, rcdCode, routDevName, routUName, rcarNum, routTMBgTm, routTmEndTm,
        rchargeError, rabnormal, rPCName, rPageIndex, rPageSize, rpayTag, rfreetime);
END$$

-- Gates opened by hand between two times, by an operator and at a lane (each any when empty), newest first; a page of
-- them, then their total.
CREATE PROCEDURE forceopenbanister_GetList_WBM(rtimeS datetime, rtimeE datetime, ruserCode varchar(50), rdevAdr varchar(50),
    rPageIndex int, rPageSize int)
BEGIN
    DECLARE skip int DEFAULT GREATEST(IFNULL(rPageIndex, 1) - 1, 0) * rPageSize;
    SELECT SQL_CALC_FOUND_ROWS * FROM ForceOpenBanister
    WHERE openTm BETWEEN rtimeS AND rtimeE AND (IFNULL(ruserCode, '') = '' OR userCode = ruserCode)
      AND (IFNULL(rdevAdr, '') = '' OR devAdr = rdevAdr)
    ORDER BY openTm DESC, id DESC LIMIT skip, rPageSize;
    SELECT FOUND_ROWS();
END$$

-- Shift hand-overs between two times, by an operator and at a computer (each any when empty), newest first; a page of
-- them, then their total.
CREATE PROCEDURE chgeuserinfo_GetList_WBM(rtimeS datetime, rtimeE datetime, ruserCode varchar(50), rpcAdr varchar(50),
    rPageIndex int, rPageSize int)
BEGIN
    DECLARE skip int DEFAULT GREATEST(IFNULL(rPageIndex, 1) - 1, 0) * rPageSize;
    SELECT SQL_CALC_FOUND_ROWS * FROM ChgeUserInfo
    WHERE chgeTm BETWEEN rtimeS AND rtimeE AND (IFNULL(ruserCode, '') = '' OR userCode = ruserCode)
      AND (IFNULL(rpcAdr, '') = '' OR pcAdr = rpcAdr)
    ORDER BY chgeTm DESC, id DESC LIMIT skip, rPageSize;
    SELECT FOUND_ROWS();
END$$

-- A page of the daily statistics, newest day first, then their total.
CREATE PROCEDURE daystatinfo_GetList_WBM(rPageIndex int, rPageSize int)
BEGIN
    DECLARE skip int DEFAULT GREATEST(IFNULL(rPageIndex, 1) - 1, 0) * rPageSize;
    SELECT SQL_CALC_FOUND_ROWS * FROM DayStatInfo ORDER BY statTm DESC, id DESC LIMIT skip, rPageSize;
    SELECT FOUND_ROWS();
END$$

-- Local coupons taken between two times, newest first: rtype 1 keeps the coupons that give time, 2 those that give
-- money, any other value all; risUse 1 keeps the coupons counted as used (StatTag set), 0 those not, any other value
-- all. A page of them, then their total.
CREATE PROCEDURE couponbargaininfotemp_GetList_WBM(rtype int, risUse int, rtimeS datetime, rtimeE datetime,
    rPageIndex int, rPageSize int)
BEGIN
    DECLARE skip int DEFAULT GREATEST(IFNULL(rPageIndex, 1) - 1, 0) * rPageSize;
    SELECT SQL_CALC_FOUND_ROWS * FROM CouponBargainInfoTemp
    WHERE DealTime BETWEEN rtimeS AND rtimeE AND (IFNULL(rtype, 0) NOT IN (1, 2) OR rtype = 1 AND Time > 0
        OR rtype = 2 AND Price > 0)
      AND (IFNULL(risUse, -1) NOT IN (0, 1) OR risUse = 1 AND StatTag <> 0 OR risUse = 0 AND StatTag = 0)
    ORDER BY DealTime DESC, id DESC LIMIT skip, rPageSize;
    SELECT FOUND_ROWS();
END$$

-- The authorisation report: by operator, operation type and room, operated (checked in) in the range (each bound when
-- given), by room then time.
CREATE PROCEDURE CardImpowerInfo_GetReport_Tao(rAddMsg varchar(50), rIsTag varchar(50), rRoomNo varchar(50),
    rOpreateTmBgn datetime, rOpreateTmEnd datetime)
BEGIN
    SELECT * FROM CardImpowerInfo
    WHERE (IFNULL(rAddMsg, '') = '' OR AddMsg = rAddMsg) AND (IFNULL(rIsTag, '') = '' OR OpreateType = rIsTag)
      AND (IFNULL(rRoomNo, '') = '' OR RoomNo = rRoomNo)
      AND (rOpreateTmBgn IS NULL OR CheckInTm >= rOpreateTmBgn) AND (rOpreateTmEnd IS NULL OR CheckInTm <= rOpreateTmEnd)
    ORDER BY RoomNo, CheckInTm, id;
END$$

-- VIP cards' entries, newest first: rname is the card holder.
CREATE PROCEDURE VIPCdDealInInfoTemp_GetList_Tao(rcdId varchar(50), rinDevName varchar(50), rname varchar(50),
    rinTmBgn datetime, rinTmEnd datetime)
BEGIN
    SELECT * FROM VIPCdDealInfoTemp
    WHERE inTm BETWEEN rinTmBgn AND rinTmEnd AND (IFNULL(rcdId, '') = '' OR cdId = rcdId)
      AND (IFNULL(rinDevName, '') = '' OR inDevAdr IN (SELECT devAdr FROM DevConnDevInfo WHERE devName = rinDevName))
      AND (IFNULL(rname, '') = '' OR name = rname)
    ORDER BY inTm DESC, id DESC;
END$$

-- VIP cards' exits, newest first: ruName is the exit operator, rAbnormal 1 keeps the exits charged other than due,
-- rCash 1 keeps the exits paid for (realPay above 0), 0 the free ones, any other value all.
CREATE PROCEDURE VIPCdDealOutInfoTemp_GetList_Tao(rcdId varchar(50), routDevName varchar(50), rname varchar(50),
    ruName varchar(50), rAbnormal int, rCash int, routTmBgn datetime, routTmEnd datetime)
BEGIN
    SELECT * FROM VIPCdDealInfoTemp
    WHERE outTm BETWEEN routTmBgn AND routTmEnd AND (IFNULL(rcdId, '') = '' OR cdId = rcdId)
      AND (IFNULL(routDevName, '') = '' OR outDevAdr IN (SELECT devAdr FROM DevConnDevInfo WHERE devName = routDevName))
      AND (IFNULL(rname, '') = '' OR name = rname) AND (IFNULL(ruName, '') = '' OR outUserCode = ruName)
      AND (IFNULL(rAbnormal, 0) <> 1 OR realPay <> shouldPay)
      AND (IFNULL(rCash, -1) NOT IN (0, 1) OR rCash = 1 AND realPay > 0 OR rCash = 0 AND realPay = 0)
    ORDER BY outTm DESC, id DESC;
END$$

-- Citizen cards' entries at a lane (any when empty), newest first; a page of them, then their total.
CREATE PROCEDURE CitizenInOutInfoTemp_GetList_Ma(rinDevName varchar(10), rinTMBgTm datetime, rinTmEndTm datetime,
    rPageIndex int, rPageSize int)
BEGIN
    DECLARE skip int DEFAULT GREATEST(IFNULL(rPageIndex, 1) - 1, 0) * rPageSize;
    SELECT SQL_CALC_FOUND_ROWS * FROM CitizenInOutInfoTemp
    WHERE inTm BETWEEN rinTMBgTm AND rinTmEndTm
      AND (IFNULL(rinDevName, '') = '' OR inDevAdr IN (SELECT devAdr FROM DevConnDevInfo WHERE devName = rinDevName))
    ORDER BY inTm DESC, id DESC LIMIT skip, rPageSize;
    SELECT FOUND_ROWS();
END$$

-- Citizen cards' exits, newest first: routUName is the exit operator, rcash as rCash of the VIP exits; a page of them,
-- then their total.
CREATE PROCEDURE CitizenOutInfoTemp_GetList_Ma(routDevName varchar(10), routUName varchar(10), routTMBgTm datetime,
    routTmEndTm datetime, rchargeError int, rcash int, rPageIndex int, rPageSize int)
BEGIN
    DECLARE skip int DEFAULT GREATEST(IFNULL(rPageIndex, 1) - 1, 0) * rPageSize;
    SELECT SQL_CALC_FOUND_ROWS * FROM CitizenInOutInfoTemp
    WHERE outTm BETWEEN routTMBgTm AND routTmEndTm
      AND (IFNULL(routDevName, '') = '' OR outDevAdr IN (SELECT devAdr FROM DevConnDevInfo WHERE devName = routDevName))
      AND (IFNULL(routUName, '') = '' OR outUserCode = routUName) AND (IFNULL(rchargeError, 0) <> 1 OR realPay <> shouldPay)
      AND (IFNULL(rcash, -1) NOT IN (0, 1) OR rcash = 1 AND realPay > 0 OR rcash = 0 AND realPay = 0)
    ORDER BY outTm DESC, id DESC LIMIT skip, rPageSize;
    SELECT FOUND_ROWS();
END$$

-- "Another coupon" trades of one car park (any when rParkID is empty), newest first; rjson is a JSON object whose
-- car_no, when given, is the plate. A page of them (rpage from 1), then their total.
CREATE PROCEDURE T_Trade_Couponinfo_GetListByPageByParkID_ZZW(rjson varchar(50), rpageSize int, rpage int,
    rParkID varchar(50))
BEGIN
    DECLARE skip int DEFAULT GREATEST(IFNULL(rpage, 1) - 1, 0) * rpageSize;
    DECLARE carNo varchar(50) DEFAULT IFNULL(JSON_VALUE(rjson, '$.car_no'), '');
    SELECT SQL_CALC_FOUND_ROWS * FROM T_Trade_CouponInfo
    WHERE (carNo = '' OR car_no = carNo) AND (IFNULL(rParkID, '') = '' OR parkId = rParkID)
    ORDER BY c_time DESC, id DESC LIMIT skip, rpageSize;
    SELECT FOUND_ROWS();
END$$

CREATE PROCEDURE T_Trade_Couponinfo_GetListByPage_Tao(rjson varchar(50), rpageSize int, rpage int)
BEGIN
    CALL T_Trade_Couponinfo_GetListByPageByParkID_ZZW(rjson, rpageSize, rpage, NULL);
END$$

-- The trades by the plate in rjson, made between rbgnTmD and rendTmD (each when given), of a merchant (any when empty)
-- and in status rtag (any when below 0); a page of them, then their total.
CREATE PROCEDURE T_Trade_Couponinfo_GetListByPageMoreSearch_Tao(rjson varchar(50), rpageIndex int, rpageSize int,
    rbgnTmD datetime, rendTmD datetime, rmerchantName varchar(50), rtag int)
BEGIN
    DECLARE skip int DEFAULT GREATEST(IFNULL(rpageIndex, 1) - 1, 0) * rpageSize;
    DECLARE carNo varchar(50) DEFAULT IFNULL(JSON_VALUE(rjson, '$.car_no'), '');
    SELECT SQL_CALC_FOUND_ROWS * FROM T_Trade_CouponInfo
    WHERE (carNo = '' OR car_no = carNo) AND (rbgnTmD IS NULL OR c_time >= rbgnTmD) AND (rendTmD IS NULL OR c_time <= rendTmD)
      AND (IFNULL(rmerchantName, '') = '' OR MerchantName = rmerchantName) AND (IFNULL(rtag, -1) < 0 OR status = rtag)
    ORDER BY c_time DESC, id DESC LIMIT skip, rpageSize;
    SELECT FOUND_ROWS();
END$$

-- The free-time grants of "another coupon" of one car park (any when rParkID is empty), newest first, by the plate
-- (car_no) in rjson; a page of them, then their total.
CREATE PROCEDURE T_Trade_Couponinfo_LTFreeinfo_GetListByPageByParkID_ZZW(rjson varchar(50), rpageSize int, rpage int,
    rParkID varchar(50))
BEGIN
    DECLARE skip int DEFAULT GREATEST(IFNULL(rpage, 1) - 1, 0) * rpageSize;
    DECLARE carNo varchar(50) DEFAULT IFNULL(JSON_VALUE(rjson, '$.car_no'), '');
    SELECT SQL_CALC_FOUND_ROWS * FROM T_Trade_CouponInfo_LTFreeInfo
    WHERE (carNo = '' OR Car_no = carNo) AND (IFNULL(rParkID, '') = '' OR ParkId = rParkID)
    ORDER BY CTm DESC, LTFreeID LIMIT skip, rpageSize;
    SELECT FOUND_ROWS();
END$$

CREATE PROCEDURE T_Trade_Couponinfo_LTFreeinfo_GetListByPage_Tao(rjson varchar(50), rpageSize int, rpage int)
BEGIN
    CALL T_Trade_Couponinfo_LTFreeinfo_GetListByPageByParkID_ZZW(rjson, rpageSize, rpage, NULL);
END$$
DELIMITER ;
