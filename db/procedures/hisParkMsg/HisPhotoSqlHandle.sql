DELIMITER $$
-- Photo lists of the history records, filtered as in HisInOutSqlHandle.sql: the records that entered in the entry
-- window and left in the exit window, by entry and exit device names; empty or NULL text filters match all.

-- Temporary cards: rcdCode is the card id, rticketcode the serial number of the stay.
CREATE PROCEDURE TmpCdInOutInfoHis_GetPhotoList_Li(rcdCode varchar(50), rinDevName varchar(10), rinTmBgTm datetime,
    rinTmEndTm datetime, routDevName varchar(10), routTmBgTm datetime, routTmEndTm datetime, rticketcode varchar(50))
BEGIN
    SELECT h.*, di.devName AS inDevName, do.devName AS outDevName
    FROM TmpCdInOutInfoHis h LEFT JOIN DevConnDevInfo di ON di.devAdr = h.inDevAdr LEFT JOIN DevConnDevInfo do ON do.devAdr = h.outDevAdr
    WHERE h.inTm BETWEEN rinTmBgTm AND rinTmEndTm AND h.outTm BETWEEN routTmBgTm AND routTmEndTm
      AND (IFNULL(rcdCode, '') = '' OR h.cd_id = rcdCode) AND (IFNULL(rticketcode, '') = '' OR h.serialNum = rticketcode)
      AND (IFNULL(rinDevName, '') = '' OR di.devName = rinDevName) AND (IFNULL(routDevName, '') = '' OR do.devName = routDevName)
    ORDER BY h.outTm DESC;
END$$

CREATE PROCEDURE TmpCdInoutInAreaInfoHis_GetPhotoList_ZL(rcdCode varchar(50), rinDevName varchar(10), rinTmBgTm datetime,
    rinTmEndTm datetime, routDevName varchar(10), routTmBgTm datetime, routTmEndTm datetime, rticketcode varchar(50))
BEGIN
    SELECT h.*, di.devName AS inDevName, do.devName AS outDevName
    FROM TmpCdInOutInAreaInfoHis h LEFT JOIN DevConnDevInfo di ON di.devAdr = h.inDevAdr
        LEFT JOIN DevConnDevInfo do ON do.devAdr = h.outDevAdr
    WHERE h.inTm BETWEEN rinTmBgTm AND rinTmEndTm AND h.outTm BETWEEN routTmBgTm AND routTmEndTm
      AND (IFNULL(rcdCode, '') = '' OR h.cd_id = rcdCode) AND (IFNULL(rticketcode, '') = '' OR h.serialNum = rticketcode)
      AND (IFNULL(rinDevName, '') = '' OR di.devName = rinDevName) AND (IFNULL(routDevName, '') = '' OR do.devName = routDevName)
    ORDER BY h.outTm DESC;
END$$

-- Monthly cards, by owner address, owner name and plate.
CREATE PROCEDURE MonCdInOutInfoHis_GetPhotoList_Tao(rcdCode varchar(50), rinDevName varchar(10), rADdr varchar(100),
    ruserName varchar(20), rcarNo varchar(20), rinTmBgTm datetime, rinTmEndTm datetime, routDevName varchar(10),
    routTmBgTm datetime, routTmEndTm datetime)
BEGIN
    SELECT h.*, di.devName AS inDevName, do.devName AS outDevName, b.name, b.uAddr
    FROM MonCdInOutInfoHis h LEFT JOIN MonCdBscInfo b ON b.cdId = h.cdId
        LEFT JOIN DevConnDevInfo di ON di.devAdr = h.inDevAdr LEFT JOIN DevConnDevInfo do ON do.devAdr = h.outDevAdr
    WHERE h.inTm BETWEEN rinTmBgTm AND rinTmEndTm AND h.outTm BETWEEN routTmBgTm AND routTmEndTm
      AND (IFNULL(rcdCode, '') = '' OR h.cdId = rcdCode)
      AND (IFNULL(rinDevName, '') = '' OR di.devName = rinDevName) AND (IFNULL(routDevName, '') = '' OR do.devName = routDevName)
      AND (IFNULL(rADdr, '') = '' OR b.uAddr LIKE CONCAT('%', rADdr, '%'))
      AND (IFNULL(ruserName, '') = '' OR b.name LIKE CONCAT('%', ruserName, '%'))
      AND (IFNULL(rcarNo, '') = '' OR h.outCarNo LIKE CONCAT('%', rcarNo, '%') OR h.inCarNo LIKE CONCAT('%', rcarNo, '%'))
    ORDER BY h.outTm DESC;
END$$

CREATE PROCEDURE MonCdInOutInAreaInfoHis_GetPhotoList_Tao(rcdCode varchar(50), rinDevName varchar(10), rADdr varchar(100),
    ruserName varchar(20), rcarNo varchar(20), rinTmBgTm datetime, rinTmEndTm datetime, routDevName varchar(10),
    routTmBgTm datetime, routTmEndTm datetime)
BEGIN
    SELECT h.*, di.devName AS inDevName, do.devName AS outDevName, b.name, b.uAddr
    FROM MonCdInOutInAreaInfoHis h LEFT JOIN MonCdBscInfo b ON b.cdId = h.cdId
        LEFT JOIN DevConnDevInfo di ON di.devAdr = h.inDevAdr LEFT JOIN DevConnDevInfo do ON do.devAdr = h.outDevAdr
    WHERE h.inTm BETWEEN rinTmBgTm AND rinTmEndTm AND h.outTm BETWEEN routTmBgTm AND routTmEndTm
      AND (IFNULL(rcdCode, '') = '' OR h.cdId = rcdCode)
      AND (IFNULL(rinDevName, '') = '' OR di.devName = rinDevName) AND (IFNULL(routDevName, '') = '' OR do.devName = routDevName)
      AND (IFNULL(rADdr, '') = '' OR b.uAddr LIKE CONCAT('%', rADdr, '%'))
      AND (IFNULL(ruserName, '') = '' OR b.name LIKE CONCAT('%', ruserName, '%'))
      AND (IFNULL(rcarNo, '') = '' OR h.inCarNo LIKE CONCAT('%', rcarNo, '%'))
    ORDER BY h.outTm DESC;
END$$

CREATE PROCEDURE TckBargainInfoHis_GetPhotoList_Li(rtckCode varchar(50), rinDevName varchar(10), rinTmBgTm datetime,
    rinTmEndTm datetime, routDevName varchar(10), routTmBgTm datetime, routTmEndTm datetime)
BEGIN
    SELECT h.*, di.devName AS inDevName, do.devName AS outDevName
    FROM TckBargainInfoHis h LEFT JOIN DevConnDevInfo di ON di.devAdr = h.inDevAdr LEFT JOIN DevConnDevInfo do ON do.devAdr = h.outDevAdr
    WHERE h.inTm BETWEEN rinTmBgTm AND rinTmEndTm AND h.outTm BETWEEN routTmBgTm AND routTmEndTm
      AND (IFNULL(rtckCode, '') = '' OR h.tckCode = rtckCode)
      AND (IFNULL(rinDevName, '') = '' OR di.devName = rinDevName) AND (IFNULL(routDevName, '') = '' OR do.devName = routDevName)
    ORDER BY h.outTm DESC;
END$$

-- Personal monthly cards: rcdNum is the card id or its number.
CREATE PROCEDURE AddMonCdConsumeInfoPersonalHis_GetPhotoList_Li(rcdNum varchar(50), rinDevName varchar(10),
    rinTmBgTm datetime, rinTmEndTm datetime, routDevName varchar(10), routTmBgTm datetime, routTmEndTm datetime)
BEGIN
    SELECT h.*, di.devName AS inDevName, do.devName AS outDevName
    FROM AddMonCdConsumeInfoPersonalHis h LEFT JOIN AddMonCdBscInfo b ON b.cdId = h.cdId
        LEFT JOIN DevConnDevInfo di ON di.devAdr = h.inDevAdr LEFT JOIN DevConnDevInfo do ON do.devAdr = h.outDevAdr
    WHERE h.inTm BETWEEN rinTmBgTm AND rinTmEndTm AND h.outTm BETWEEN routTmBgTm AND routTmEndTm
      AND (IFNULL(rcdNum, '') = '' OR h.cdId = rcdNum OR b.cdNum = rcdNum)
      AND (IFNULL(rinDevName, '') = '' OR di.devName = rinDevName) AND (IFNULL(routDevName, '') = '' OR do.devName = routDevName)
    ORDER BY h.outTm DESC;
END$$

CREATE PROCEDURE NumCdInOutInfoHis_GetPhotoList_TW(rcdCode varchar(50), rinDevName varchar(10), rADdr varchar(100),
    ruserName varchar(20), rcarNo varchar(20), rinTmBgTm datetime, rinTmEndTm datetime, routDevName varchar(10),
    routTmBgTm datetime, routTmEndTm datetime)
BEGIN
    SELECT h.*, di.devName AS inDevName, do.devName AS outDevName, b.name, b.uAddr
    FROM NumCdInOutInfoHis h LEFT JOIN NumCdBscInfo b ON b.cdId = h.cdId
        LEFT JOIN DevConnDevInfo di ON di.devAdr = h.inDevAdr LEFT JOIN DevConnDevInfo do ON do.devAdr = h.outDevAdr
    WHERE h.inTm BETWEEN rinTmBgTm AND rinTmEndTm AND h.outTm BETWEEN routTmBgTm AND routTmEndTm
      AND (IFNULL(rcdCode, '') = '' OR h.cdId = rcdCode)
      AND (IFNULL(rinDevName, '') = '' OR di.devName = rinDevName) AND (IFNULL(routDevName, '') = '' OR do.devName = routDevName)
      AND (IFNULL(rADdr, '') = '' OR b.uAddr LIKE CONCAT('%', rADdr, '%'))
      AND (IFNULL(ruserName, '') = '' OR b.name LIKE CONCAT('%', ruserName, '%'))
      AND (IFNULL(rcarNo, '') = '' OR h.outCarNo LIKE CONCAT('%', rcarNo, '%') OR h.inCarNo LIKE CONCAT('%', rcarNo, '%'))
    ORDER BY h.outTm DESC;
END$$

-- Passbacks of monthly and of count cards, by the time, device and plate of the passback.
CREATE PROCEDURE MonCdPsPhotoInfoHis_GetList_TY(rinDevName varchar(10), rinTmBgTm datetime, rinTmEndTm datetime,
    rinCarNo varchar(20), rADdr varchar(100), ruserName varchar(20))
BEGIN
    SELECT p.*, d.devName AS dealDevName, b.name, b.uAddr
    FROM MonCdPassbackInOutInfoHis p LEFT JOIN MonCdBscInfo b ON b.cdId = p.cdId LEFT JOIN DevConnDevInfo d ON d.devAdr = p.dealDevAdr
    WHERE p.dealTm BETWEEN rinTmBgTm AND rinTmEndTm
      AND (IFNULL(rinDevName, '') = '' OR d.devName = rinDevName)
      AND (IFNULL(rinCarNo, '') = '' OR p.dealCarNo LIKE CONCAT('%', rinCarNo, '%'))
      AND (IFNULL(rADdr, '') = '' OR b.uAddr LIKE CONCAT('%', rADdr, '%'))
      AND (IFNULL(ruserName, '') = '' OR b.name LIKE CONCAT('%', ruserName, '%'))
    ORDER BY p.dealTm DESC;
END$$

CREATE PROCEDURE NumCdPsPhotoInfoHis_GetList_MXX(rinDevName varchar(10), rinTmBgTm datetime, rinTmEndTm datetime,
    rinCarNo varchar(20), rADdr varchar(100), ruserName varchar(20))
BEGIN
    SELECT p.*, d.devName AS dealDevName, b.name, b.uAddr
    FROM NumCdPassbackInOutInfoHis p LEFT JOIN NumCdBscInfo b ON b.cdId = p.cdId LEFT JOIN DevConnDevInfo d ON d.devAdr = p.dealDevAdr
    WHERE p.dealTm BETWEEN rinTmBgTm AND rinTmEndTm
      AND (IFNULL(rinDevName, '') = '' OR d.devName = rinDevName)
      AND (IFNULL(rinCarNo, '') = '' OR p.dealCarNo LIKE CONCAT('%', rinCarNo, '%'))
      AND (IFNULL(rADdr, '') = '' OR b.uAddr LIKE CONCAT('%', rADdr, '%'))
      AND (IFNULL(ruserName, '') = '' OR b.name LIKE CONCAT('%', ruserName, '%'))
    ORDER BY p.dealTm DESC;
END$$

-- VIP cards, by the holder's name.
CREATE PROCEDURE VIPCdOutPhotoInfoHis_GetList_Tao(rcdCode varchar(50), rinDevName varchar(10), ruserName varchar(20),
    rinTmBgTm datetime, rinTmEndTm datetime, routDevName varchar(10), routTmBgTm datetime, routTmEndTm datetime)
BEGIN
    SELECT h.*, di.devName AS inDevName, do.devName AS outDevName
    FROM VIPCdDealInfoHis h LEFT JOIN DevConnDevInfo di ON di.devAdr = h.inDevAdr LEFT JOIN DevConnDevInfo do ON do.devAdr = h.outDevAdr
    WHERE h.inTm BETWEEN rinTmBgTm AND rinTmEndTm AND h.outTm BETWEEN routTmBgTm AND routTmEndTm
      AND (IFNULL(rcdCode, '') = '' OR h.cdId = rcdCode)
      AND (IFNULL(ruserName, '') = '' OR h.name LIKE CONCAT('%', ruserName, '%'))
      AND (IFNULL(rinDevName, '') = '' OR di.devName = rinDevName) AND (IFNULL(routDevName, '') = '' OR do.devName = routDevName)
    ORDER BY h.outTm DESC;
END$$
DELIMITER ;
