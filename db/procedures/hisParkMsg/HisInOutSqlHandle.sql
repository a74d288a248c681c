DELIMITER $$
-- History records. The lists take the records that left (or were dealt) in the window; an empty or NULL text filter
-- matches all. Card codes, device names (DevConnDevInfo), operators, card kinds and car types are exact; plates,
-- owner names and owner addresses match on a part. The owner comes from the card's basic information, the card kind
-- from its kind table, and GateNo is the car type of the card (carType). A charge error (rchargeError, rAbnormal 1)
-- is a record that took less than it should have, or one marked abnormal where the table keeps that mark; any other
-- value keeps all. Paged lists count rPageIndex from 1 and give the total in the second result set. Exports write
-- the rows to rpath on the database host (SELECT ... INTO OUTFILE, which may not overwrite a file).

-- Monthly cards.
CREATE PROCEDURE MonCdInOutInfoHis_GetList_Li(rcdCode varchar(50), routDevName varchar(10), routUName varchar(10),
    rADdr varchar(100), ruserName varchar(20), rcarNo varchar(20), routTmBgTm datetime, routTmEndTm datetime,
    rcdType varchar(10), rchargeError int, rPageIndex int, rPageSize int, rGateNo varchar(10))
BEGIN
    DECLARE skip int DEFAULT GREATEST(IFNULL(rPageIndex, 1) - 1, 0) * rPageSize;
    SELECT SQL_CALC_FOUND_ROWS h.*, do.devName AS outDevName, b.name, b.uAddr, b.carType, k.name AS cdType
    FROM MonCdInOutInfoHis h LEFT JOIN MonCdBscInfo b ON b.cdId = h.cdId LEFT JOIN MonCdKdInfo k ON k.id = b.kd_id
        LEFT JOIN DevConnDevInfo do ON do.devAdr = h.outDevAdr
    WHERE h.outTm BETWEEN routTmBgTm AND routTmEndTm AND (IFNULL(rcdCode, '') = '' OR h.cdId = rcdCode)
      AND (IFNULL(routDevName, '') = '' OR do.devName = routDevName) AND (IFNULL(routUName, '') = '' OR h.outUserCode = routUName)
      AND (IFNULL(rADdr, '') = '' OR b.uAddr LIKE CONCAT('%', rADdr, '%'))
      AND (IFNULL(ruserName, '') = '' OR b.name LIKE CONCAT('%', ruserName, '%'))
      AND (IFNULL(rcarNo, '') = '' OR h.outCarNo LIKE CONCAT('%', rcarNo, '%') OR h.inCarNo LIKE CONCAT('%', rcarNo, '%'))
      AND (IFNULL(rcdType, '') = '' OR k.name = rcdType) AND (IFNULL(rGateNo, '') = '' OR b.carType = rGateNo)
      AND (IFNULL(rchargeError, 0) <> 1 OR IFNULL(h.realPay, 0) < h.shouldPay)
    ORDER BY h.outTm DESC LIMIT skip, rPageSize;
    SELECT FOUND_ROWS() AS RecordCount;
END$$

-- All the monthly-card records of the filters, without paging, charge error or car type.
CREATE PROCEDURE MonCdInOutInfoHis_GetList_MA(rcdCode varchar(50), routDevName varchar(10), routUName varchar(10),
    rADdr varchar(100), ruserName varchar(20), rcarNo varchar(20), routTmBgTm datetime, routTmEndTm datetime,
    rcdType varchar(10))
BEGIN
    CALL MonCdInOutInfoHis_GetList_Li(rcdCode, routDevName, routUName, rADdr, ruserName, rcarNo, routTmBgTm, routTmEndTm,
        rcdType, 0, 1, 2147483647, NULL);
END$$

-- The export writes the rows that the paged list shows; its first cell is 0 and the rows written are the rows affected.
CREATE PROCEDURE MonCdInOutInfoHis_Export_Tao(rcdCode varchar(50), routDevName varchar(10), routUName varchar(10),
    rADdr varchar(100), ruserName varchar(20), rcarNo varchar(20), routTmBgTm datetime, routTmEndTm datetime,
    rcdType varchar(10), rpath varchar(255), rchargeError smallint, rGateNo varchar(10))
BEGIN
    SET @hisExport = CONCAT("SELECT h.id, h.cdId, h.inCarNo, h.inTm, h.outCarNo, h.outTm, do.devName AS outDevName, h.outUserCode, h.shouldPay,
        h.realPay, b.name, b.carType, k.name AS cdType
    FROM (SELECT ? AS rcdCode, ? AS routDevName, ? AS routUName, ? AS rADdr, ? AS ruserName, ? AS rcarNo,
        ? AS routTmBgTm, ? AS routTmEndTm, ? AS rcdType, ? AS rchargeError, ? AS rGateNo) p,
        MonCdInOutInfoHis h LEFT JOIN MonCdBscInfo b ON b.cdId = h.cdId LEFT JOIN MonCdKdInfo k ON k.id = b.kd_id
        LEFT JOIN DevConnDevInfo do ON do.devAdr = h.outDevAdr
    WHERE h.outTm BETWEEN routTmBgTm AND routTmEndTm AND (IFNULL(rcdCode, '') = '' OR h.cdId = rcdCode)
      AND (IFNULL(routDevName, '') = '' OR do.devName = routDevName) AND (IFNULL(routUName, '') = '' OR h.outUserCode = routUName)
      AND (IFNULL(rADdr, '') = '' OR b.uAddr LIKE CONCAT('%', rADdr, '%'))
      AND (IFNULL(ruserName, '') = '' OR b.name LIKE CONCAT('%', ruserName, '%'))
      AND (IFNULL(rcarNo, '') = '' OR h.outCarNo LIKE CONCAT('%', rcarNo, '%') OR h.inCarNo LIKE CONCAT('%', rcarNo, '%'))
      AND (IFNULL(rcdType, '') = '' OR k.name = rcdType) AND (IFNULL(rGateNo, '') = '' OR b.carType = rGateNo)
      AND (IFNULL(rchargeError, 0) <> 1 OR IFNULL(h.realPay, 0) < h.shouldPay)
    ORDER BY h.outTm DESC INTO OUTFILE ", QUOTE(rpath));
    PREPARE hisExportStmt FROM @hisExport;
    EXECUTE hisExportStmt USING rcdCode, routDevName, routUName, rADdr, ruserName, rcarNo, routTmBgTm, routTmEndTm,
        rcdType, rchargeError, rGateNo;
    DEALLOCATE PREPARE hisExportStmt;
END$$

-- Monthly cards in the inner areas (their abnormal mark is the charge error).
CREATE PROCEDURE MonCdInOutInAreaInfoHis_GetList_Tao(rcdCode varchar(50), routDevName varchar(10), routUName varchar(10),
    rADdr varchar(100), ruserName varchar(20), rcarNo varchar(20), routTmBgTm datetime, routTmEndTm datetime,
    rcdType varchar(10), rchargeError int, rPageIndex int, rPageSize int, rGateNo varchar(10))
BEGIN
    DECLARE skip int DEFAULT GREATEST(IFNULL(rPageIndex, 1) - 1, 0) * rPageSize;
    SELECT SQL_CALC_FOUND_ROWS h.*, do.devName AS outDevName, b.name, b.uAddr, b.carType, k.name AS cdType
    FROM MonCdInOutInAreaInfoHis h LEFT JOIN MonCdBscInfo b ON b.cdId = h.cdId LEFT JOIN MonCdKdInfo k ON k.id = b.kd_id
        LEFT JOIN DevConnDevInfo do ON do.devAdr = h.outDevAdr
    WHERE h.outTm BETWEEN routTmBgTm AND routTmEndTm AND (IFNULL(rcdCode, '') = '' OR h.cdId = rcdCode)
      AND (IFNULL(routDevName, '') = '' OR do.devName = routDevName) AND (IFNULL(routUName, '') = '' OR h.outUserCode = routUName)
      AND (IFNULL(rADdr, '') = '' OR b.uAddr LIKE CONCAT('%', rADdr, '%'))
      AND (IFNULL(ruserName, '') = '' OR b.name LIKE CONCAT('%', ruserName, '%'))
      AND (IFNULL(rcarNo, '') = '' OR h.inCarNo LIKE CONCAT('%', rcarNo, '%'))
      AND (IFNULL(rcdType, '') = '' OR k.name = rcdType) AND (IFNULL(rGateNo, '') = '' OR b.carType = rGateNo)
      AND (IFNULL(rchargeError, 0) <> 1 OR h.abnormal <> 0)
    ORDER BY h.outTm DESC LIMIT skip, rPageSize;
    SELECT FOUND_ROWS() AS RecordCount;
END$$

CREATE PROCEDURE MonCdInOutInAreaInfoHis_Export_Tao(rcdCode varchar(50), routDevName varchar(10), routUName varchar(10),
    rADdr varchar(100), ruserName varchar(20), rcarNo varchar(20), routTmBgTm datetime, routTmEndTm datetime,
    rcdType varchar(10), rpath varchar(255), rchargeError smallint, rGateNo varchar(10))
BEGIN
    SET @hisExport = CONCAT("SELECT h.id, h.cdId, h.inCarNo, h.inTm, h.outTm, do.devName AS outDevName, h.outUserCode, h.abnormal, b.name,
        b.carType, k.name AS cdType
    FROM (SELECT ? AS rcdCode, ? AS routDevName, ? AS routUName, ? AS rADdr, ? AS ruserName, ? AS rcarNo,
        ? AS routTmBgTm, ? AS routTmEndTm, ? AS rcdType, ? AS rchargeError, ? AS rGateNo) p,
        MonCdInOutInAreaInfoHis h LEFT JOIN MonCdBscInfo b ON b.cdId = h.cdId LEFT JOIN MonCdKdInfo k ON k.id = b.kd_id
        LEFT JOIN DevConnDevInfo do ON do.devAdr = h.outDevAdr
    WHERE h.outTm BETWEEN routTmBgTm AND routTmEndTm AND (IFNULL(rcdCode, '') = '' OR h.cdId = rcdCode)
      AND (IFNULL(routDevName, '') = '' OR do.devName = routDevName) AND (IFNULL(routUName, '') = '' OR h.outUserCode = routUName)
      AND (IFNULL(rADdr, '') = '' OR b.uAddr LIKE CONCAT('%', rADdr, '%'))
      AND (IFNULL(ruserName, '') = '' OR b.name LIKE CONCAT('%', ruserName, '%'))
      AND (IFNULL(rcarNo, '') = '' OR h.inCarNo LIKE CONCAT('%', rcarNo, '%'))
      AND (IFNULL(rcdType, '') = '' OR k.name = rcdType) AND (IFNULL(rGateNo, '') = '' OR b.carType = rGateNo)
      AND (IFNULL(rchargeError, 0) <> 1 OR h.abnormal <> 0)
    ORDER BY h.outTm DESC INTO OUTFILE ", QUOTE(rpath));
    PREPARE hisExportStmt FROM @hisExport;
    EXECUTE hisExportStmt USING rcdCode, routDevName, routUName, rADdr, ruserName, rcarNo, routTmBgTm, routTmEndTm,
        rcdType, rchargeError, rGateNo;
    DEALLOCATE PREPARE hisExportStmt;
END$$

-- Monthly-card passbacks, by the time, device and operator of the passback.
CREATE PROCEDURE MonCdPassbackInOutInfoHis_GetList_TW(rcdCode varchar(50), rdevName varchar(10), ruName varchar(10),
    rADdr varchar(100), ruserName varchar(20), rcarNo varchar(20), rdealTmBgTm datetime, rdealTmEndTm datetime,
    rcdType varchar(10), rPageIndex int, rPageSize int)
BEGIN
    DECLARE skip int DEFAULT GREATEST(IFNULL(rPageIndex, 1) - 1, 0) * rPageSize;
    SELECT SQL_CALC_FOUND_ROWS p.*, d.devName AS dealDevName, b.name, b.uAddr, k.name AS cdType
    FROM MonCdPassbackInOutInfoHis p LEFT JOIN MonCdBscInfo b ON b.cdId = p.cdId LEFT JOIN MonCdKdInfo k ON k.id = b.kd_id
        LEFT JOIN DevConnDevInfo d ON d.devAdr = p.dealDevAdr
    WHERE p.dealTm BETWEEN rdealTmBgTm AND rdealTmEndTm AND (IFNULL(rcdCode, '') = '' OR p.cdId = rcdCode)
      AND (IFNULL(rdevName, '') = '' OR d.devName = rdevName) AND (IFNULL(ruName, '') = '' OR p.userCode = ruName)
      AND (IFNULL(rADdr, '') = '' OR b.uAddr LIKE CONCAT('%', rADdr, '%'))
      AND (IFNULL(ruserName, '') = '' OR b.name LIKE CONCAT('%', ruserName, '%'))
      AND (IFNULL(rcarNo, '') = '' OR p.dealCarNo LIKE CONCAT('%', rcarNo, '%'))
      AND (IFNULL(rcdType, '') = '' OR k.name = rcdType)
    ORDER BY p.dealTm DESC LIMIT skip, rPageSize;
    SELECT FOUND_ROWS() AS RecordCount;
END$$

-- Temporary cars: rcdKdName is the kind of the temporary card, rPCName the name of the pay station (PcInfo), rpayTag
-- -1 keeps every pay mark, rfreetime 1 keeps the stays that paid nothing.
CREATE PROCEDURE TmpCdInOutInfoHis_GetList_Li(rcdCode varchar(50), routDevName varchar(10), routUName varchar(10),
    routTmBgTm datetime, routTmEndTm datetime, rchargeError int, rcdKdName varchar(10), rcarNum varchar(20),
    rPCName varchar(20), rPageIndex int, rPageSize int, rpayTag int, rfreetime int)
BEGIN
    DECLARE skip int DEFAULT GREATEST(IFNULL(rPageIndex, 1) - 1, 0) * rPageSize;
    SELECT SQL_CALC_FOUND_ROWS h.*, do.devName AS outDevName, k.name AS cdKdName
    FROM TmpCdInOutInfoHis h LEFT JOIN TmpCdBscInfo c ON c.cdId = h.cd_id LEFT JOIN TmpCdKdInfo k ON k.id = c.kd_id
        LEFT JOIN DevConnDevInfo do ON do.devAdr = h.outDevAdr
    WHERE h.outTm BETWEEN routTmBgTm AND routTmEndTm AND (IFNULL(rcdCode, '') = '' OR h.cd_id = rcdCode)
      AND (IFNULL(routDevName, '') = '' OR do.devName = routDevName) AND (IFNULL(routUName, '') = '' OR h.outUserCode = routUName)
      AND (IFNULL(rchargeError, 0) <> 1 OR h.abnormal <> 0) AND (IFNULL(rcdKdName, '') = '' OR k.name = rcdKdName)
      AND (IFNULL(rcarNum, '') = '' OR h.outCarNo LIKE CONCAT('%', rcarNum, '%') OR h.inCarNo LIKE CONCAT('%', rcarNum, '%'))
      AND (IFNULL(rPCName, '') = '' OR h.payPcAdr IN (SELECT pcAdr FROM PcInfo WHERE pcName = rPCName))
      AND (IFNULL(rpayTag, -1) = -1 OR h.payTag = rpayTag) AND (IFNULL(rfreetime, 0) <> 1 OR IFNULL(h.realPay, 0) = 0)
    ORDER BY h.outTm DESC LIMIT skip, rPageSize;
    SELECT FOUND_ROWS() AS RecordCount;
END$$

CREATE PROCEDURE TmpCdInOutInfoHis_GetList_ZT(rcdCode varchar(50), routDevName varchar(10), routUName varchar(10),
    routTmBgTm datetime, routTmEndTm datetime, rchargeError int, rcdKdName varchar(10), rcarNum varchar(20),
    rPCName varchar(20), rPageIndex int, rPageSize int)
BEGIN
    CALL TmpCdInOutInfoHis_GetList_Li(rcdCode, routDevName, routUName, routTmBgTm, routTmEndTm, rchargeError, rcdKdName,
        rcarNum, rPCName, rPageIndex, rPageSize, -1, 0);
END$$

-- All the temporary-card records of the filters, without paging.
CREATE PROCEDURE TmpCdInOutInfoHisOut_GetList_ZT(rcdCode varchar(50), routDevName varchar(10), routUName varchar(10),
    routTmBgTm datetime, routTmEndTm datetime, rchargeError int, rcdKdName varchar(10), rcarNum varchar(20))
BEGIN
    CALL TmpCdInOutInfoHis_GetList_Li(rcdCode, routDevName, routUName, routTmBgTm, routTmEndTm, rchargeError, rcdKdName,
        rcarNum, NULL, 1, 2147483647, -1, 0);
END$$

-- The export writes the temporary-card records of the filters to rpath and gives them back.
CREATE PROCEDURE TmpCdInOutInfoHis_Export_Tao(rcdCode varchar(50), routDevName varchar(10), routUName varchar(10),
    routTmBgTm datetime, routTmEndTm datetime, rchargeError int, rcdKdName varchar(10), rcarNum varchar(20),
    rpath varchar(255), rpayTag int)
BEGIN
    CREATE OR REPLACE TEMPORARY TABLE TmpCdInOutInfoHisExport AS
    SELECT h.id, h.cd_id, h.inCarNo, h.inTm, h.outCarNo, h.outTm, do.devName AS outDevName, h.outUserCode, h.shouldPay,
        h.realPay, h.payTag, k.name AS cdKdName
    FROM TmpCdInOutInfoHis h LEFT JOIN TmpCdBscInfo c ON c.cdId = h.cd_id LEFT JOIN TmpCdKdInfo k ON k.id = c.kd_id
        LEFT JOIN DevConnDevInfo do ON do.devAdr = h.outDevAdr
    WHERE h.outTm BETWEEN routTmBgTm AND routTmEndTm AND (IFNULL(rcdCode, '') = '' OR h.cd_id = rcdCode)
      AND (IFNULL(routDevName, '') = '' OR do.devName = routDevName) AND (IFNULL(routUName, '') = '' OR h.outUserCode = routUName)
      AND (IFNULL(rchargeError, 0) <> 1 OR h.abnormal <> 0) AND (IFNULL(rcdKdName, '') = '' OR k.name = rcdKdName)
      AND (IFNULL(rcarNum, '') = '' OR h.outCarNo LIKE CONCAT('%', rcarNum, '%') OR h.inCarNo LIKE CONCAT('%', rcarNum, '%'))
      AND (IFNULL(rpayTag, -1) = -1 OR h.payTag = rpayTag);
    SET @hisExport = CONCAT('SELECT * FROM TmpCdInOutInfoHisExport ORDER BY outTm DESC INTO OUTFILE ', QUOTE(rpath));
    PREPARE hisExportStmt FROM @hisExport;
    EXECUTE hisExportStmt;
    SELECT * FROM TmpCdInOutInfoHisExport ORDER BY outTm DESC;
END$$

CREATE PROCEDURE TmpCdInOutInfoHis_Export_HFH_Tao(rcdCode varchar(50), routDevName varchar(10), routUName varchar(10),
    routTmBgTm datetime, routTmEndTm datetime, rchargeError int, rcdKdName varchar(10), rcarNum varchar(20),
    rpath varchar(255))
BEGIN
    CALL TmpCdInOutInfoHis_Export_Tao(rcdCode, routDevName, routUName, routTmBgTm, routTmEndTm, rchargeError, rcdKdName,
        rcarNum, rpath, -1);
END$$

-- Temporary cards in the inner areas.
CREATE PROCEDURE TmpCdInoutInAreaInfoHis_GetList_ZL(rcdCode varchar(50), routDevName varchar(10), routUName varchar(10),
    routTmBgTm datetime, routTmEndTm datetime, rchargeError int, rcdKdName varchar(10), rcarNum varchar(20),
    rPCName varchar(20), rPageIndex int, rPageSize int, rpayTag int)
BEGIN
    DECLARE skip int DEFAULT GREATEST(IFNULL(rPageIndex, 1) - 1, 0) * rPageSize;
    SELECT SQL_CALC_FOUND_ROWS h.*, do.devName AS outDevName, k.name AS cdKdName
    FROM TmpCdInOutInAreaInfoHis h LEFT JOIN TmpCdBscInfo c ON c.cdId = h.cd_id LEFT JOIN TmpCdKdInfo k ON k.id = c.kd_id
        LEFT JOIN DevConnDevInfo do ON do.devAdr = h.outDevAdr
    WHERE h.outTm BETWEEN routTmBgTm AND routTmEndTm AND (IFNULL(rcdCode, '') = '' OR h.cd_id = rcdCode)
      AND (IFNULL(routDevName, '') = '' OR do.devName = routDevName) AND (IFNULL(routUName, '') = '' OR h.outUserCode = routUName)
      AND (IFNULL(rchargeError, 0) <> 1 OR h.abnormal <> 0) AND (IFNULL(rcdKdName, '') = '' OR k.name = rcdKdName)
      AND (IFNULL(rcarNum, '') = '' OR h.outCarNo LIKE CONCAT('%', rcarNum, '%') OR h.inCarNo LIKE CONCAT('%', rcarNum, '%'))
      AND (IFNULL(rPCName, '') = '' OR h.payPcAdr IN (SELECT pcAdr FROM PcInfo WHERE pcName = rPCName))
      AND (IFNULL(rpayTag, -1) = -1 OR h.payTag = rpayTag)
    ORDER BY h.outTm DESC LIMIT skip, rPageSize;
    SELECT FOUND_ROWS() AS RecordCount;
END$$

-- Tickets.
CREATE PROCEDURE TckBargainInfoHis_GetList_Li(rtckCode varchar(50), routDevName varchar(10), routUName varchar(10),
    routTmBgTm datetime, routTmEndTm datetime, rchargeError int)
BEGIN
    SELECT h.*, do.devName AS outDevName
    FROM TckBargainInfoHis h LEFT JOIN DevConnDevInfo do ON do.devAdr = h.outDevAdr
    WHERE h.outTm BETWEEN routTmBgTm AND routTmEndTm AND (IFNULL(rtckCode, '') = '' OR h.tckCode = rtckCode)
      AND (IFNULL(routDevName, '') = '' OR do.devName = routDevName) AND (IFNULL(routUName, '') = '' OR h.outUserCode = routUName)
      AND (IFNULL(rchargeError, 0) <> 1 OR IFNULL(h.realPay, 0) < h.shouldPay)
    ORDER BY h.outTm DESC;
END$$

CREATE PROCEDURE TckBargainInfoHis_Export_Tao(rtckCode varchar(50), routDevName varchar(10), routUName varchar(10),
    routTmBgTm datetime, routTmEndTm datetime, rchargeError int, rpath varchar(255))
BEGIN
    CREATE OR REPLACE TEMPORARY TABLE TckBargainInfoHisExport AS
    SELECT h.id, h.tckCode, h.inCarNo, h.inTm, h.outCarNo, h.outTm, do.devName AS outDevName, h.outUserCode, h.shouldPay,
        h.realPay
    FROM TckBargainInfoHis h LEFT JOIN DevConnDevInfo do ON do.devAdr = h.outDevAdr
    WHERE h.outTm BETWEEN routTmBgTm AND routTmEndTm AND (IFNULL(rtckCode, '') = '' OR h.tckCode = rtckCode)
      AND (IFNULL(routDevName, '') = '' OR do.devName = routDevName) AND (IFNULL(routUName, '') = '' OR h.outUserCode = routUName)
      AND (IFNULL(rchargeError, 0) <> 1 OR IFNULL(h.realPay, 0) < h.shouldPay);
    SET @hisExport = CONCAT('SELECT * FROM TckBargainInfoHisExport ORDER BY outTm DESC INTO OUTFILE ', QUOTE(rpath));
    PREPARE hisExportStmt FROM @hisExport;
    EXECUTE hisExportStmt;
    SELECT * FROM TckBargainInfoHisExport ORDER BY outTm DESC;
END$$

-- Personal monthly cards: rcdNum is the card id or its number, rKindName the card kind.
CREATE PROCEDURE AddMonCdConsumeInfoPersonalHis_GetList_Li(rcdNum varchar(50), routDevName varchar(10),
    routUName varchar(10), rKindName varchar(50), ruserName varchar(10), ruserAddress varchar(10), rCarNum varchar(50),
    routTmBgTm datetime, routTmEndTm datetime, rchargeError int, rPageIndex int, rPageSize int)
BEGIN
    DECLARE skip int DEFAULT GREATEST(IFNULL(rPageIndex, 1) - 1, 0) * rPageSize;
    SELECT SQL_CALC_FOUND_ROWS h.*, do.devName AS outDevName, b.cdNum, b.name, b.uAddr, k.name AS KindName
    FROM AddMonCdConsumeInfoPersonalHis h LEFT JOIN AddMonCdBscInfo b ON b.cdId = h.cdId
        LEFT JOIN AddMonCdKdInfo k ON k.id = b.cdKdId LEFT JOIN DevConnDevInfo do ON do.devAdr = h.outDevAdr
    WHERE h.outTm BETWEEN routTmBgTm AND routTmEndTm AND (IFNULL(rcdNum, '') = '' OR h.cdId = rcdNum OR b.cdNum = rcdNum)
      AND (IFNULL(routDevName, '') = '' OR do.devName = routDevName) AND (IFNULL(routUName, '') = '' OR h.outUserCode = routUName)
      AND (IFNULL(rKindName, '') = '' OR k.name = rKindName)
      AND (IFNULL(ruserName, '') = '' OR b.name LIKE CONCAT('%', ruserName, '%'))
      AND (IFNULL(ruserAddress, '') = '' OR b.uAddr LIKE CONCAT('%', ruserAddress, '%'))
      AND (IFNULL(rCarNum, '') = '' OR h.outCarNo LIKE CONCAT('%', rCarNum, '%') OR h.inCarNo LIKE CONCAT('%', rCarNum, '%'))
      AND (IFNULL(rchargeError, 0) <> 1 OR IFNULL(h.realPay, 0) < h.payMon)
    ORDER BY h.outTm DESC LIMIT skip, rPageSize;
    SELECT FOUND_ROWS() AS RecordCount;
END$$

CREATE PROCEDURE AddMonCdConsumeInfoPersonalHis_GetList_Tao_EN(rcdNum varchar(50), routDevName varchar(10),
    routUName varchar(10), rKindName varchar(50), ruserName varchar(10), ruserAddress varchar(10), rCarNum varchar(50),
    routTmBgTm datetime, routTmEndTm datetime, rchargeError int, rPageIndex int, rPageSize int)
BEGIN
    CALL AddMonCdConsumeInfoPersonalHis_GetList_Li(rcdNum, routDevName, routUName, rKindName, ruserName, ruserAddress,
        rCarNum, routTmBgTm, routTmEndTm, rchargeError, rPageIndex, rPageSize);
END$$

-- The export writes the personal monthly-card records of the filters to rpath and gives them back.
CREATE PROCEDURE AddMonCdConsumeInfoPersonalHis_GetList_MA(rcdNum varchar(50), routDevName varchar(10),
    routUName varchar(10), rKindName varchar(50), ruserName varchar(10), ruserAddress varchar(10), rCarNum varchar(50),
    routTmBgTm datetime, routTmEndTm datetime, rchargeError int, rpath varchar(255))
BEGIN
    CREATE OR REPLACE TEMPORARY TABLE AddMonCdConsumeInfoPersonalHisExport AS
    SELECT h.id, h.cdId, b.cdNum, b.name, k.name AS KindName, h.inCarNo, h.inTm, h.outTm, do.devName AS outDevName,
        h.outUserCode, h.payMon, h.realPay
    FROM AddMonCdConsumeInfoPersonalHis h LEFT JOIN AddMonCdBscInfo b ON b.cdId = h.cdId
        LEFT JOIN AddMonCdKdInfo k ON k.id = b.cdKdId LEFT JOIN DevConnDevInfo do ON do.devAdr = h.outDevAdr
    WHERE h.outTm BETWEEN routTmBgTm AND routTmEndTm AND (IFNULL(rcdNum, '') = '' OR h.cdId = rcdNum OR b.cdNum = rcdNum)
      AND (IFNULL(routDevName, '') = '' OR do.devName = routDevName) AND (IFNULL(routUName, '') = '' OR h.outUserCode = routUName)
      AND (IFNULL(rKindName, '') = '' OR k.name = rKindName)
      AND (IFNULL(ruserName, '') = '' OR b.name LIKE CONCAT('%', ruserName, '%'))
      AND (IFNULL(ruserAddress, '') = '' OR b.uAddr LIKE CONCAT('%', ruserAddress, '%'))
      AND (IFNULL(rCarNum, '') = '' OR h.outCarNo LIKE CONCAT('%', rCarNum, '%') OR h.inCarNo LIKE CONCAT('%', rCarNum, '%'))
      AND (IFNULL(rchargeError, 0) <> 1 OR IFNULL(h.realPay, 0) < h.payMon);
    SET @hisExport = CONCAT('SELECT * FROM AddMonCdConsumeInfoPersonalHisExport ORDER BY outTm DESC INTO OUTFILE ', QUOTE(rpath));
    PREPARE hisExportStmt FROM @hisExport;
    EXECUTE hisExportStmt;
    SELECT * FROM AddMonCdConsumeInfoPersonalHisExport ORDER BY outTm DESC;
END$$

-- Monthly-card top-ups, by cashier, card kind, owner, plate and car type of the card.
CREATE PROCEDURE MonCdAddMonInfoHis_GetList_TW_CH(rcdCode varchar(50), rcashierName varchar(10), rdoTMBgTm datetime,
    rdoTmEndTm datetime, rcdType varchar(10), ruserName varchar(10), rconcactAdr varchar(100), rcarNumber varchar(20),
    rPageIndex int, rPageSize int, rGateNo varchar(10))
BEGIN
    DECLARE skip int DEFAULT GREATEST(IFNULL(rPageIndex, 1) - 1, 0) * rPageSize;
    SELECT SQL_CALC_FOUND_ROWS h.*, b.name, b.uAddr, b.carNum, b.carType, k.name AS cdType
    FROM MonCdAddMonInfoHis h LEFT JOIN MonCdBscInfo b ON b.cdId = h.cdId LEFT JOIN MonCdKdInfo k ON k.id = b.kd_id
    WHERE h.doTm BETWEEN rdoTMBgTm AND rdoTmEndTm AND (IFNULL(rcdCode, '') = '' OR h.cdId = rcdCode)
      AND (IFNULL(rcashierName, '') = '' OR h.cashierCode = rcashierName) AND (IFNULL(rcdType, '') = '' OR k.name = rcdType)
      AND (IFNULL(ruserName, '') = '' OR b.name LIKE CONCAT('%', ruserName, '%'))
      AND (IFNULL(rconcactAdr, '') = '' OR b.uAddr LIKE CONCAT('%', rconcactAdr, '%'))
      AND (IFNULL(rcarNumber, '') = '' OR b.carNum LIKE CONCAT('%', rcarNumber, '%'))
      AND (IFNULL(rGateNo, '') = '' OR b.carType = rGateNo)
    ORDER BY h.doTm DESC LIMIT skip, rPageSize;
    SELECT FOUND_ROWS() AS RecordCount;
END$$

CREATE PROCEDURE MonCdAddMonInfoHis_GetList_TW_EN(rcdCode varchar(50), rcashierName varchar(10), rdoTMBgTm datetime,
    rdoTmEndTm datetime, rcdType varchar(10), ruserName varchar(10), rconcactAdr varchar(100), rcarNumber varchar(20),
    rPageIndex int, rPageSize int, rGateNo varchar(10))
BEGIN
    CALL MonCdAddMonInfoHis_GetList_TW_CH(rcdCode, rcashierName, rdoTMBgTm, rdoTmEndTm, rcdType, ruserName, rconcactAdr,
        rcarNumber, rPageIndex, rPageSize, rGateNo);
END$$

-- The export writes the monthly-card top-ups of the filters to rpath and gives them back.
CREATE PROCEDURE MonCdAddMonInfoHis_Export_Tao_CH(rcdCode varchar(50), rcashierName varchar(10), rdoTMBgTm datetime,
    rdoTmEndTm datetime, rcdType varchar(10), ruserName varchar(10), rconcactAdr varchar(100), rcarNumber varchar(20),
    rpath varchar(255), rGateNo varchar(10))
BEGIN
    CREATE OR REPLACE TEMPORARY TABLE MonCdAddMonInfoHisExport AS
    SELECT h.id, h.cdId, b.name, b.carNum, b.carType, k.name AS cdType, h.doTm, h.shouldPay, h.realPay, h.cashierCode,
        h.st_tm, h.ov_tm
    FROM MonCdAddMonInfoHis h LEFT JOIN MonCdBscInfo b ON b.cdId = h.cdId LEFT JOIN MonCdKdInfo k ON k.id = b.kd_id
    WHERE h.doTm BETWEEN rdoTMBgTm AND rdoTmEndTm AND (IFNULL(rcdCode, '') = '' OR h.cdId = rcdCode)
      AND (IFNULL(rcashierName, '') = '' OR h.cashierCode = rcashierName) AND (IFNULL(rcdType, '') = '' OR k.name = rcdType)
      AND (IFNULL(ruserName, '') = '' OR b.name LIKE CONCAT('%', ruserName, '%'))
      AND (IFNULL(rconcactAdr, '') = '' OR b.uAddr LIKE CONCAT('%', rconcactAdr, '%'))
      AND (IFNULL(rcarNumber, '') = '' OR b.carNum LIKE CONCAT('%', rcarNumber, '%'))
      AND (IFNULL(rGateNo, '') = '' OR b.carType = rGateNo);
    SET @hisExport = CONCAT('SELECT * FROM MonCdAddMonInfoHisExport ORDER BY doTm DESC INTO OUTFILE ', QUOTE(rpath));
    PREPARE hisExportStmt FROM @hisExport;
    EXECUTE hisExportStmt;
    SELECT * FROM MonCdAddMonInfoHisExport ORDER BY doTm DESC;
END$$

CREATE PROCEDURE MonCdAddMonInfoHis_Export_Tao_EN(rcdCode varchar(50), rcashierName varchar(10), rdoTMBgTm datetime,
    rdoTmEndTm datetime, rcdType varchar(10), ruserName varchar(10), rconcactAdr varchar(100), rcarNumber varchar(20),
    rpath varchar(255), rGateNo varchar(10))
BEGIN
    CALL MonCdAddMonInfoHis_Export_Tao_CH(rcdCode, rcashierName, rdoTMBgTm, rdoTmEndTm, rcdType, ruserName, rconcactAdr,
        rcarNumber, rpath, rGateNo);
END$$

-- Count cards.
CREATE PROCEDURE NumCdInOutInfoHis_GetList_TW(rcdCode varchar(50), routDevName varchar(10), routUName varchar(10),
    rKindName varchar(50), ruserName varchar(10), ruserAddress varchar(10), rCarNum varchar(50), routTmBgTm datetime,
    routTmEndTm datetime)
BEGIN
    SELECT h.*, do.devName AS outDevName, b.name, b.uAddr, k.name AS KindName
    FROM NumCdInOutInfoHis h LEFT JOIN NumCdBscInfo b ON b.cdId = h.cdId LEFT JOIN NumCdKdInfo k ON k.id = b.kd_id
        LEFT JOIN DevConnDevInfo do ON do.devAdr = h.outDevAdr
    WHERE h.outTm BETWEEN routTmBgTm AND routTmEndTm AND (IFNULL(rcdCode, '') = '' OR h.cdId = rcdCode)
      AND (IFNULL(routDevName, '') = '' OR do.devName = routDevName) AND (IFNULL(routUName, '') = '' OR h.outUserCode = routUName)
      AND (IFNULL(rKindName, '') = '' OR k.name = rKindName)
      AND (IFNULL(ruserName, '') = '' OR b.name LIKE CONCAT('%', ruserName, '%'))
      AND (IFNULL(ruserAddress, '') = '' OR b.uAddr LIKE CONCAT('%', ruserAddress, '%'))
      AND (IFNULL(rCarNum, '') = '' OR h.outCarNo LIKE CONCAT('%', rCarNum, '%') OR h.inCarNo LIKE CONCAT('%', rCarNum, '%'))
    ORDER BY h.outTm DESC;
END$$

-- The export writes the count-card records of the filters to rpath; its first cell is 0 and the rows written are the
-- rows affected.
CREATE PROCEDURE NumCdInOutInfoHis_Export_Tao(rcdCode varchar(50), routDevName varchar(10), routUName varchar(10),
    rKindName varchar(50), ruserName varchar(10), ruserAddress varchar(10), rCarNum varchar(50), routTmBgTm datetime,
    routTmEndTm datetime, rpath varchar(255))
BEGIN
    SET @hisExport = CONCAT("SELECT h.id, h.cdId, b.name, k.name AS KindName, h.inCarNo, h.inTm, h.outCarNo, h.outTm, do.devName AS outDevName,
        h.outUserCode
    FROM (SELECT ? AS rcdCode, ? AS routDevName, ? AS routUName, ? AS rKindName, ? AS ruserName, ? AS ruserAddress,
        ? AS rCarNum, ? AS routTmBgTm, ? AS routTmEndTm) p,
        NumCdInOutInfoHis h LEFT JOIN NumCdBscInfo b ON b.cdId = h.cdId LEFT JOIN NumCdKdInfo k ON k.id = b.kd_id
        LEFT JOIN DevConnDevInfo do ON do.devAdr = h.outDevAdr
    WHERE h.outTm BETWEEN routTmBgTm AND routTmEndTm AND (IFNULL(rcdCode, '') = '' OR h.cdId = rcdCode)
      AND (IFNULL(routDevName, '') = '' OR do.devName = routDevName) AND (IFNULL(routUName, '') = '' OR h.outUserCode = routUName)
      AND (IFNULL(rKindName, '') = '' OR k.name = rKindName)
      AND (IFNULL(ruserName, '') = '' OR b.name LIKE CONCAT('%', ruserName, '%'))
      AND (IFNULL(ruserAddress, '') = '' OR b.uAddr LIKE CONCAT('%', ruserAddress, '%'))
      AND (IFNULL(rCarNum, '') = '' OR h.outCarNo LIKE CONCAT('%', rCarNum, '%') OR h.inCarNo LIKE CONCAT('%', rCarNum, '%'))
    ORDER BY h.outTm DESC INTO OUTFILE ", QUOTE(rpath));
    PREPARE hisExportStmt FROM @hisExport;
    EXECUTE hisExportStmt USING rcdCode, routDevName, routUName, rKindName, ruserName, ruserAddress, rCarNum,
        routTmBgTm, routTmEndTm;
    DEALLOCATE PREPARE hisExportStmt;
END$$

-- Count-card passbacks; rcdType is the card kind.
CREATE PROCEDURE NumCdPassbackInOutInfoHis_GetList_TW(rcdCode varchar(50), rdevName varchar(10), ruName varchar(10),
    ruserName varchar(10), rADdr varchar(50), rcarNo varchar(10), rcdType varchar(10), rdealTmBgTm datetime,
    rdealTmEndTm datetime)
BEGIN
    SELECT p.*, d.devName AS dealDevName, b.name, b.uAddr, k.name AS KindName
    FROM NumCdPassbackInOutInfoHis p LEFT JOIN NumCdBscInfo b ON b.cdId = p.cdId LEFT JOIN NumCdKdInfo k ON k.id = b.kd_id
        LEFT JOIN DevConnDevInfo d ON d.devAdr = p.dealDevAdr
    WHERE p.dealTm BETWEEN rdealTmBgTm AND rdealTmEndTm AND (IFNULL(rcdCode, '') = '' OR p.cdId = rcdCode)
      AND (IFNULL(rdevName, '') = '' OR d.devName = rdevName) AND (IFNULL(ruName, '') = '' OR p.userCode = ruName)
      AND (IFNULL(rADdr, '') = '' OR b.uAddr LIKE CONCAT('%', rADdr, '%'))
      AND (IFNULL(ruserName, '') = '' OR b.name LIKE CONCAT('%', ruserName, '%'))
      AND (IFNULL(rcarNo, '') = '' OR p.dealCarNo LIKE CONCAT('%', rcarNo, '%'))
      AND (IFNULL(rcdType, '') = '' OR k.name = rcdType)
    ORDER BY p.dealTm DESC;
END$$

-- Count-card top-ups.
CREATE PROCEDURE NumCdAddMonInfoHis_GetList_TW_CH(rcdCode varchar(50), rcashierName varchar(10), rKindName varchar(50),
    ruserName varchar(10), ruserAddress varchar(10), rCarNum varchar(50), rdoTMBgTm datetime, rdoTmEndTm datetime)
BEGIN
    SELECT h.*, b.name, b.uAddr, b.carNum, k.name AS KindName
    FROM NumCdAddMonInfoHis h LEFT JOIN NumCdBscInfo b ON b.cdId = h.cdId LEFT JOIN NumCdKdInfo k ON k.id = b.kd_id
    WHERE h.doTm BETWEEN rdoTMBgTm AND rdoTmEndTm AND (IFNULL(rcdCode, '') = '' OR h.cdId = rcdCode)
      AND (IFNULL(rcashierName, '') = '' OR h.cashierCode = rcashierName) AND (IFNULL(rKindName, '') = '' OR k.name = rKindName)
      AND (IFNULL(ruserName, '') = '' OR b.name LIKE CONCAT('%', ruserName, '%'))
      AND (IFNULL(ruserAddress, '') = '' OR b.uAddr LIKE CONCAT('%', ruserAddress, '%'))
      AND (IFNULL(rCarNum, '') = '' OR b.carNum LIKE CONCAT('%', rCarNum, '%'))
    ORDER BY h.doTm DESC;
END$$

CREATE PROCEDURE NumCdAddMonInfoHis_GetList_TW_EN(rcdCode varchar(50), rcashierName varchar(10), rKindName varchar(50),
    ruserName varchar(10), ruserAddress varchar(10), rCarNum varchar(50), rdoTMBgTm datetime, rdoTmEndTm datetime)
BEGIN
    CALL NumCdAddMonInfoHis_GetList_TW_CH(rcdCode, rcashierName, rKindName, ruserName, ruserAddress, rCarNum, rdoTMBgTm,
        rdoTmEndTm);
END$$

-- Personal monthly-card top-ups.
CREATE PROCEDURE AddMonCdAddMonInfoHis_GetList_TW_CH(rcdCode varchar(50), rcashierName varchar(10), rKindName varchar(50),
    ruserName varchar(10), ruserAddress varchar(10), rCarNum varchar(50), rdoTMBgTm datetime, rdoTmEndTm datetime,
    rPageIndex int, rPageSize int)
BEGIN
    DECLARE skip int DEFAULT GREATEST(IFNULL(rPageIndex, 1) - 1, 0) * rPageSize;
    SELECT SQL_CALC_FOUND_ROWS h.*, b.cdNum, b.name, b.uAddr, b.carNum, k.name AS KindName
    FROM AddMonCdAddMonInfoHis h LEFT JOIN AddMonCdBscInfo b ON b.cdId = h.cdId LEFT JOIN AddMonCdKdInfo k ON k.id = b.cdKdId
    WHERE h.doTm BETWEEN rdoTMBgTm AND rdoTmEndTm AND (IFNULL(rcdCode, '') = '' OR h.cdId = rcdCode OR b.cdNum = rcdCode)
      AND (IFNULL(rcashierName, '') = '' OR h.cashierCode = rcashierName) AND (IFNULL(rKindName, '') = '' OR k.name = rKindName)
      AND (IFNULL(ruserName, '') = '' OR b.name LIKE CONCAT('%', ruserName, '%'))
      AND (IFNULL(ruserAddress, '') = '' OR b.uAddr LIKE CONCAT('%', ruserAddress, '%'))
      AND (IFNULL(rCarNum, '') = '' OR b.carNum LIKE CONCAT('%', rCarNum, '%'))
    ORDER BY h.doTm DESC LIMIT skip, rPageSize;
    SELECT FOUND_ROWS() AS RecordCount;
END$$

CREATE PROCEDURE AddMonCdAddMonInfoHis_GetList_TW_EN(rcdCode varchar(50), rcashierName varchar(10), rKindName varchar(50),
    ruserName varchar(10), ruserAddress varchar(10), rCarNum varchar(50), rdoTMBgTm datetime, rdoTmEndTm datetime,
    rPageIndex int, rPageSize int)
BEGIN
    CALL AddMonCdAddMonInfoHis_GetList_TW_CH(rcdCode, rcashierName, rKindName, ruserName, ruserAddress, rCarNum, rdoTMBgTm,
        rdoTmEndTm, rPageIndex, rPageSize);
END$$

-- The export writes the personal monthly-card top-ups to rpath and gives them back; the validity bounds (NULL: any)
-- keep the top-ups whose period lies within them.
CREATE PROCEDURE AddMonCdAddMonInfoHis_Export_Tao_CH(rcdCode varchar(50), rcashierName varchar(10), rKindName varchar(10),
    ruserName varchar(10), ruserAddress varchar(50), rCarNum varchar(10), rvalidBgn datetime, rvalidEnd datetime,
    rdoTmBgTm datetime, rdoTmEndTm datetime, rpath varchar(255))
BEGIN
    CREATE OR REPLACE TEMPORARY TABLE AddMonCdAddMonInfoHisExport AS
    SELECT h.id, h.cdId, b.cdNum, b.name, b.carNum, k.name AS KindName, h.doTm, h.shouldPay, h.realPay, h.cashierCode,
        h.st_tm, h.ov_tm
    FROM AddMonCdAddMonInfoHis h LEFT JOIN AddMonCdBscInfo b ON b.cdId = h.cdId LEFT JOIN AddMonCdKdInfo k ON k.id = b.cdKdId
    WHERE h.doTm BETWEEN rdoTmBgTm AND rdoTmEndTm AND (IFNULL(rcdCode, '') = '' OR h.cdId = rcdCode OR b.cdNum = rcdCode)
      AND (IFNULL(rcashierName, '') = '' OR h.cashierCode = rcashierName) AND (IFNULL(rKindName, '') = '' OR k.name = rKindName)
      AND (IFNULL(ruserName, '') = '' OR b.name LIKE CONCAT('%', ruserName, '%'))
      AND (IFNULL(ruserAddress, '') = '' OR b.uAddr LIKE CONCAT('%', ruserAddress, '%'))
      AND (IFNULL(rCarNum, '') = '' OR b.carNum LIKE CONCAT('%', rCarNum, '%'))
      AND (rvalidBgn IS NULL OR h.st_tm >= rvalidBgn) AND (rvalidEnd IS NULL OR h.ov_tm <= rvalidEnd);
    SET @hisExport = CONCAT('SELECT * FROM AddMonCdAddMonInfoHisExport ORDER BY doTm DESC INTO OUTFILE ', QUOTE(rpath));
    PREPARE hisExportStmt FROM @hisExport;
    EXECUTE hisExportStmt;
    SELECT * FROM AddMonCdAddMonInfoHisExport ORDER BY doTm DESC;
END$$

-- Deletes the temporary-card history record of the serial number; 0 when one was deleted, 1 when there was none.
CREATE PROCEDURE TmpCdOutInfoTempOutHis_Delete_LY(rserialNum varchar(50))
BEGIN
    DELETE FROM TmpCdInOutInfoHis WHERE serialNum = rserialNum;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

-- Deletes a monthly-card top-up from the history; 0 or 1 as above.
CREATE PROCEDURE MonAddInfoHis_Delete_LY(rId bigint)
BEGIN
    DELETE FROM MonCdAddMonInfoHis WHERE id = rId;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

-- VIP cards that left: rname is the holder's name, rCash 1 keeps the records paid in money (realPay above 0).
CREATE PROCEDURE VIPCdDealOutInfoHis_GetList_Tao(rcdId varchar(50), routDevName varchar(50), rname varchar(50),
    ruName varchar(50), rAbnormal int, rCash int, routTmBgn datetime, routTmEnd datetime)
BEGIN
    SELECT h.*, do.devName AS outDevName
    FROM VIPCdDealInfoHis h LEFT JOIN DevConnDevInfo do ON do.devAdr = h.outDevAdr
    WHERE h.outTm BETWEEN routTmBgn AND routTmEnd AND (IFNULL(rcdId, '') = '' OR h.cdId = rcdId)
      AND (IFNULL(routDevName, '') = '' OR do.devName = routDevName) AND (IFNULL(ruName, '') = '' OR h.outUserCode = ruName)
      AND (IFNULL(rname, '') = '' OR h.name LIKE CONCAT('%', rname, '%'))
      AND (IFNULL(rAbnormal, 0) <> 1 OR IFNULL(h.realPay, 0) < h.shouldPay)
      AND (IFNULL(rCash, 0) <> 1 OR IFNULL(h.realPay, 0) > 0)
    ORDER BY h.outTm DESC;
END$$

-- Citizen cards that left; rcash 1 keeps the records paid in money.
CREATE PROCEDURE CitizenInOutInfoHis_GetList_Ma(routDevName varchar(10), routUName varchar(10), routTMBgTm datetime,
    routTmEndTm datetime, rchargeError int, rcash int, rPageIndex int, rPageSize int)
BEGIN
    DECLARE skip int DEFAULT GREATEST(IFNULL(rPageIndex, 1) - 1, 0) * rPageSize;
    SELECT SQL_CALC_FOUND_ROWS h.*, do.devName AS outDevName
    FROM CitizenInOutInfoHis h LEFT JOIN DevConnDevInfo do ON do.devAdr = h.outDevAdr
    WHERE h.outTm BETWEEN routTMBgTm AND routTmEndTm
      AND (IFNULL(routDevName, '') = '' OR do.devName = routDevName) AND (IFNULL(routUName, '') = '' OR h.outUserCode = routUName)
      AND (IFNULL(rchargeError, 0) <> 1 OR IFNULL(h.realPay, 0) < h.shouldPay)
      AND (IFNULL(rcash, 0) <> 1 OR IFNULL(h.realPay, 0) > 0)
    ORDER BY h.outTm DESC LIMIT skip, rPageSize;
    SELECT FOUND_ROWS() AS RecordCount;
END$$
DELIMITER ;
