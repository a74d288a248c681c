DELIMITER $$
-- Photo lists of the records in the car park now. Every list joins the device names (DevConnDevInfo) and takes the
-- cars that entered (and, for exit lists, left) in the given windows; an empty or NULL text filter matches all.
-- Device and operator filters are exact; plates, owner names and owner addresses match on a part. "In" lists hold
-- the cars still in the park (dealTag 0), "out" lists those that left (dealTag 1). The owner (name, uAddr) comes
-- from the card's basic information.

-- Monthly cars in the park.
CREATE PROCEDURE MonCdInPhotoInfoTemp_GetList_Li(rinDevName varchar(10), rinTmBgTm datetime, rinTmEndTm datetime,
    rinCarNo varchar(20), rADdr varchar(100), ruserName varchar(20))
BEGIN
    SELECT m.*, di.devName AS inDevName, b.name, b.uAddr
    FROM MonCdInOutInfoTemp m LEFT JOIN MonCdBscInfo b ON b.cdId = m.cdId LEFT JOIN DevConnDevInfo di ON di.devAdr = m.inDevAdr
    WHERE m.dealTag = 0 AND m.inTm BETWEEN rinTmBgTm AND rinTmEndTm
      AND (IFNULL(rinDevName, '') = '' OR di.devName = rinDevName)
      AND (IFNULL(rinCarNo, '') = '' OR m.inCarNo LIKE CONCAT('%', rinCarNo, '%'))
      AND (IFNULL(rADdr, '') = '' OR b.uAddr LIKE CONCAT('%', rADdr, '%'))
      AND (IFNULL(ruserName, '') = '' OR b.name LIKE CONCAT('%', ruserName, '%'))
    ORDER BY m.inTm DESC;
END$$

-- Monthly cars in the inner areas; radnormal 1 keeps the abnormal records only.
CREATE PROCEDURE MonCdInInAreaPhotoInfoTemp_GetList_Tao(rinDevName varchar(10), rinTmBgTm datetime, rinTmEndTm datetime,
    rinCarNo varchar(20), rADdr varchar(100), ruserName varchar(20), radnormal int)
BEGIN
    SELECT m.*, di.devName AS inDevName, b.name, b.uAddr
    FROM MonCdInOutInAreaInfoTemp m LEFT JOIN MonCdBscInfo b ON b.cdId = m.cdId LEFT JOIN DevConnDevInfo di ON di.devAdr = m.inDevAdr
    WHERE m.dealTag = 0 AND m.inTm BETWEEN rinTmBgTm AND rinTmEndTm AND (IFNULL(radnormal, 0) <> 1 OR m.abnormal <> 0)
      AND (IFNULL(rinDevName, '') = '' OR di.devName = rinDevName)
      AND (IFNULL(rinCarNo, '') = '' OR m.inCarNo LIKE CONCAT('%', rinCarNo, '%'))
      AND (IFNULL(rADdr, '') = '' OR b.uAddr LIKE CONCAT('%', rADdr, '%'))
      AND (IFNULL(ruserName, '') = '' OR b.name LIKE CONCAT('%', ruserName, '%'))
    ORDER BY m.inTm DESC;
END$$

-- Monthly cars that left.
CREATE PROCEDURE MonCdOutPhotoInfoTemp_GetList_Li(rinDevName varchar(10), rinTmBgTm datetime, rinTmEndTm datetime,
    routDevName varchar(10), routTmBgTm datetime, routTmEndTm datetime, rADdr varchar(100), ruserName varchar(20),
    rcarNo varchar(20))
BEGIN
    SELECT m.*, di.devName AS inDevName, do.devName AS outDevName, b.name, b.uAddr
    FROM MonCdInOutInfoTemp m LEFT JOIN MonCdBscInfo b ON b.cdId = m.cdId
        LEFT JOIN DevConnDevInfo di ON di.devAdr = m.inDevAdr LEFT JOIN DevConnDevInfo do ON do.devAdr = m.outDevAdr
    WHERE m.dealTag = 1 AND m.inTm BETWEEN rinTmBgTm AND rinTmEndTm AND m.outTm BETWEEN routTmBgTm AND routTmEndTm
      AND (IFNULL(rinDevName, '') = '' OR di.devName = rinDevName)
      AND (IFNULL(routDevName, '') = '' OR do.devName = routDevName)
      AND (IFNULL(rcarNo, '') = '' OR m.outCarNo LIKE CONCAT('%', rcarNo, '%') OR m.inCarNo LIKE CONCAT('%', rcarNo, '%'))
      AND (IFNULL(rADdr, '') = '' OR b.uAddr LIKE CONCAT('%', rADdr, '%'))
      AND (IFNULL(ruserName, '') = '' OR b.name LIKE CONCAT('%', ruserName, '%'))
    ORDER BY m.outTm DESC;
END$$

-- Monthly cars that left the inner areas.
CREATE PROCEDURE MonCdOutInAreaPhotoInfoTemp_GetList_Tao(rinDevName varchar(10), rinTmBgTm datetime, rinTmEndTm datetime,
    routDevName varchar(10), routTmBgTm datetime, routTmEndTm datetime, rADdr varchar(100), ruserName varchar(20),
    rcarNo varchar(20))
BEGIN
    SELECT m.*, di.devName AS inDevName, do.devName AS outDevName, b.name, b.uAddr
    FROM MonCdInOutInAreaInfoTemp m LEFT JOIN MonCdBscInfo b ON b.cdId = m.cdId
        LEFT JOIN DevConnDevInfo di ON di.devAdr = m.inDevAdr LEFT JOIN DevConnDevInfo do ON do.devAdr = m.outDevAdr
    WHERE m.dealTag = 1 AND m.inTm BETWEEN rinTmBgTm AND rinTmEndTm AND m.outTm BETWEEN routTmBgTm AND routTmEndTm
      AND (IFNULL(rinDevName, '') = '' OR di.devName = rinDevName)
      AND (IFNULL(routDevName, '') = '' OR do.devName = routDevName)
      AND (IFNULL(rcarNo, '') = '' OR m.inCarNo LIKE CONCAT('%', rcarNo, '%'))
      AND (IFNULL(rADdr, '') = '' OR b.uAddr LIKE CONCAT('%', rADdr, '%'))
      AND (IFNULL(ruserName, '') = '' OR b.name LIKE CONCAT('%', ruserName, '%'))
    ORDER BY m.outTm DESC;
END$$

-- Passback records of monthly cards, by the time, device and plate of the passback.
CREATE PROCEDURE MonCdPsPhotoInfoTemp_GetList_TY(rinDevName varchar(10), rinTmBgTm datetime, rinTmEndTm datetime,
    rinCarNo varchar(20), rADdr varchar(100), ruserName varchar(20))
BEGIN
    SELECT p.*, d.devName AS dealDevName, b.name, b.uAddr
    FROM MonCdPassbackInOutInfoTemp p LEFT JOIN MonCdBscInfo b ON b.cdId = p.cdId LEFT JOIN DevConnDevInfo d ON d.devAdr = p.dealDevAdr
    WHERE p.dealTm BETWEEN rinTmBgTm AND rinTmEndTm
      AND (IFNULL(rinDevName, '') = '' OR d.devName = rinDevName)
      AND (IFNULL(rinCarNo, '') = '' OR p.dealCarNo LIKE CONCAT('%', rinCarNo, '%'))
      AND (IFNULL(rADdr, '') = '' OR b.uAddr LIKE CONCAT('%', rADdr, '%'))
      AND (IFNULL(ruserName, '') = '' OR b.name LIKE CONCAT('%', ruserName, '%'))
    ORDER BY p.dealTm DESC;
END$$

-- Temporary cars in the park, by card id (cd_id).
CREATE PROCEDURE TmpCdInPhotoInfoTemp_GetList_Li(rinDevName varchar(10), rinTmBgTm datetime, rinTmEndTm datetime,
    rinCarNo varchar(20), rcdid varchar(50))
BEGIN
    SELECT t.*, di.devName AS inDevName
    FROM TmpCdInOutInfoTemp t LEFT JOIN DevConnDevInfo di ON di.devAdr = t.inDevAdr
    WHERE t.dealTag = 0 AND t.inTm BETWEEN rinTmBgTm AND rinTmEndTm
      AND (IFNULL(rinDevName, '') = '' OR di.devName = rinDevName)
      AND (IFNULL(rinCarNo, '') = '' OR t.inCarNo LIKE CONCAT('%', rinCarNo, '%'))
      AND (IFNULL(rcdid, '') = '' OR t.cd_id = rcdid)
    ORDER BY t.inTm DESC;
END$$

-- The export gives the rows that the list above shows for the same filters.
CREATE PROCEDURE TmpCdInPhotoInfoTemp_GetList_Export_ZL(rinDevName varchar(10), rinTmBgTm datetime, rinTmEndTm datetime,
    rinCarNo varchar(20), rcdid varchar(50))
BEGIN
    CALL TmpCdInPhotoInfoTemp_GetList_Li(rinDevName, rinTmBgTm, rinTmEndTm, rinCarNo, rcdid);
END$$

-- The same, with the tickets in the park (TckBargainInfoTemp, their code as cd_id) after the temporary cards.
CREATE PROCEDURE TmpCdInPhotoInfoTemp_GetList_Export_WithTck_ZL(rinDevName varchar(10), rinTmBgTm datetime,
    rinTmEndTm datetime, rinCarNo varchar(20), rcdid varchar(50))
BEGIN
    SELECT x.*, di.devName AS inDevName
    FROM (SELECT id, cd_id, serialNum, inTm, inPic, inCarNo, inDevAdr, 0 AS isTck FROM TmpCdInOutInfoTemp WHERE dealTag = 0
          UNION ALL
          SELECT id, tckCode, serialNum, inTm, inPic, inCarNo, inDevAdr, 1 FROM TckBargainInfoTemp WHERE dealTag = 0) x
        LEFT JOIN DevConnDevInfo di ON di.devAdr = x.inDevAdr
    WHERE x.inTm BETWEEN rinTmBgTm AND rinTmEndTm
      AND (IFNULL(rinDevName, '') = '' OR di.devName = rinDevName)
      AND (IFNULL(rinCarNo, '') = '' OR x.inCarNo LIKE CONCAT('%', rinCarNo, '%'))
      AND (IFNULL(rcdid, '') = '' OR x.cd_id = rcdid)
    ORDER BY x.isTck, x.inTm DESC;
END$$

-- Temporary cars in the inner areas; radnoemal 1 keeps the abnormal records only.
CREATE PROCEDURE TmpCdInoutInAreaInfoTemp_GetList_ZL(rinDevName varchar(10), rinTmBgTm datetime, rinTmEndTm datetime,
    rinCarNo varchar(20), radnoemal int, rcdid varchar(50))
BEGIN
    SELECT t.*, di.devName AS inDevName
    FROM TmpCdInOutInAreaInfoTemp t LEFT JOIN DevConnDevInfo di ON di.devAdr = t.inDevAdr
    WHERE t.dealTag = 0 AND t.inTm BETWEEN rinTmBgTm AND rinTmEndTm AND (IFNULL(radnoemal, 0) <> 1 OR t.abnormal <> 0)
      AND (IFNULL(rinDevName, '') = '' OR di.devName = rinDevName)
      AND (IFNULL(rinCarNo, '') = '' OR t.inCarNo LIKE CONCAT('%', rinCarNo, '%'))
      AND (IFNULL(rcdid, '') = '' OR t.cd_id = rcdid)
    ORDER BY t.inTm DESC;
END$$

-- Temporary cars that left, by exit plate and ticket (card) code.
CREATE PROCEDURE TmpCdOutPhotoInfoTemp_GetList_Li(rinDevName varchar(10), rinTmBgTm datetime, rinTmEndTm datetime,
    routDevName varchar(10), routTmBgTm datetime, routTmEndTm datetime, routCarNo varchar(10), routticcode varchar(10))
BEGIN
    SELECT t.*, di.devName AS inDevName, do.devName AS outDevName
    FROM TmpCdInOutInfoTemp t LEFT JOIN DevConnDevInfo di ON di.devAdr = t.inDevAdr LEFT JOIN DevConnDevInfo do ON do.devAdr = t.outDevAdr
    WHERE t.dealTag = 1 AND t.inTm BETWEEN rinTmBgTm AND rinTmEndTm AND t.outTm BETWEEN routTmBgTm AND routTmEndTm
      AND (IFNULL(rinDevName, '') = '' OR di.devName = rinDevName)
      AND (IFNULL(routDevName, '') = '' OR do.devName = routDevName)
      AND (IFNULL(routCarNo, '') = '' OR t.outCarNo LIKE CONCAT('%', routCarNo, '%'))
      AND (IFNULL(routticcode, '') = '' OR t.cd_id = routticcode)
    ORDER BY t.outTm DESC;
END$$

CREATE PROCEDURE TmpCdInoutInAreaInfoTemp_OutGetList_ZL(rinDevName varchar(10), rinTmBgTm datetime, rinTmEndTm datetime,
    routDevName varchar(10), routTmBgTm datetime, routTmEndTm datetime, routCarNo varchar(10), routticcode varchar(10))
BEGIN
    SELECT t.*, di.devName AS inDevName, do.devName AS outDevName
    FROM TmpCdInOutInAreaInfoTemp t LEFT JOIN DevConnDevInfo di ON di.devAdr = t.inDevAdr
        LEFT JOIN DevConnDevInfo do ON do.devAdr = t.outDevAdr
    WHERE t.dealTag = 1 AND t.inTm BETWEEN rinTmBgTm AND rinTmEndTm AND t.outTm BETWEEN routTmBgTm AND routTmEndTm
      AND (IFNULL(rinDevName, '') = '' OR di.devName = rinDevName)
      AND (IFNULL(routDevName, '') = '' OR do.devName = routDevName)
      AND (IFNULL(routCarNo, '') = '' OR t.outCarNo LIKE CONCAT('%', routCarNo, '%'))
      AND (IFNULL(routticcode, '') = '' OR t.cd_id = routticcode)
    ORDER BY t.outTm DESC;
END$$

-- All temporary cars that entered in the entry window: those still in the park and those that left in the exit window.
CREATE PROCEDURE TmpCdAllPhotoInfoTemp_GetList_Tao(rinDevName varchar(10), rinTmBgTm datetime, rinTmEndTm datetime,
    routDevName varchar(10), routTmBgTm datetime, routTmEndTm datetime)
BEGIN
    SELECT t.*, di.devName AS inDevName, do.devName AS outDevName
    FROM TmpCdInOutInfoTemp t LEFT JOIN DevConnDevInfo di ON di.devAdr = t.inDevAdr LEFT JOIN DevConnDevInfo do ON do.devAdr = t.outDevAdr
    WHERE t.inTm BETWEEN rinTmBgTm AND rinTmEndTm
      AND (IFNULL(rinDevName, '') = '' OR di.devName = rinDevName)
      AND (t.dealTag = 0 OR (t.outTm BETWEEN routTmBgTm AND routTmEndTm AND (IFNULL(routDevName, '') = '' OR do.devName = routDevName)))
    ORDER BY t.inTm DESC;
END$$

-- Tickets in the park, by ticket code.
CREATE PROCEDURE TckBargainInPhotoInfoTemp_GetList_Li(rinDevName varchar(10), rinTmBgTm datetime, rinTmEndTm datetime,
    rinCarNo varchar(20), rtckCode varchar(50))
BEGIN
    SELECT t.*, di.devName AS inDevName
    FROM TckBargainInfoTemp t LEFT JOIN DevConnDevInfo di ON di.devAdr = t.inDevAdr
    WHERE t.dealTag = 0 AND t.inTm BETWEEN rinTmBgTm AND rinTmEndTm
      AND (IFNULL(rinDevName, '') = '' OR di.devName = rinDevName)
      AND (IFNULL(rinCarNo, '') = '' OR t.inCarNo LIKE CONCAT('%', rinCarNo, '%'))
      AND (IFNULL(rtckCode, '') = '' OR t.tckCode = rtckCode)
    ORDER BY t.inTm DESC;
END$$

-- Tickets that left, by ticket code.
CREATE PROCEDURE TckBargainOutPhotoInfoTemp_GetList_Li(rinDevName varchar(10), rinTmBgTm datetime, rinTmEndTm datetime,
    routDevName varchar(10), routTmBgTm datetime, routTmEndTm datetime, rtckCode varchar(50))
BEGIN
    SELECT t.*, di.devName AS inDevName, do.devName AS outDevName
    FROM TckBargainInfoTemp t LEFT JOIN DevConnDevInfo di ON di.devAdr = t.inDevAdr LEFT JOIN DevConnDevInfo do ON do.devAdr = t.outDevAdr
    WHERE t.dealTag = 1 AND t.inTm BETWEEN rinTmBgTm AND rinTmEndTm AND t.outTm BETWEEN routTmBgTm AND routTmEndTm
      AND (IFNULL(rinDevName, '') = '' OR di.devName = rinDevName)
      AND (IFNULL(routDevName, '') = '' OR do.devName = routDevName)
      AND (IFNULL(rtckCode, '') = '' OR t.tckCode = rtckCode)
    ORDER BY t.outTm DESC;
END$$

-- Personal monthly cards in the park.
CREATE PROCEDURE AddMonCdConsumeInfoPersonalTemp_GetInPhotoList_Li(rinDevName varchar(10), rinTmBgTm datetime,
    rinTmEndTm datetime, rinCarNo varchar(20))
BEGIN
    SELECT p.*, di.devName AS inDevName
    FROM AddMonCdConsumeInfoPersonalTemp p LEFT JOIN DevConnDevInfo di ON di.devAdr = p.inDevAdr
    WHERE p.dealTag = 0 AND p.inTm BETWEEN rinTmBgTm AND rinTmEndTm
      AND (IFNULL(rinDevName, '') = '' OR di.devName = rinDevName)
      AND (IFNULL(rinCarNo, '') = '' OR p.inCarNo LIKE CONCAT('%', rinCarNo, '%'))
    ORDER BY p.inTm DESC;
END$$

-- Personal monthly cards that left.
CREATE PROCEDURE AddMonCdConsumeInfoPersonalTemp_GetOutPhotoList_Li(rinDevName varchar(10), rinTmBgTm datetime,
    rinTmEndTm datetime, routDevName varchar(10), routTmBgTm datetime, routTmEndTm datetime)
BEGIN
    CALL AddMonCdConsumeInfoPersonalTemp_GetOutPhotoList_TW(rinDevName, rinTmBgTm, rinTmEndTm, routDevName, routTmBgTm,
        routTmEndTm, NULL);
END$$

-- Count cards that left, by exit operator, owner and plate.
CREATE PROCEDURE NumCdOutPhotoInfoTemp_GetList_Li(rinDevName varchar(10), rinTmBgTm datetime, rinTmEndTm datetime,
    routDevName varchar(10), routTmBgTm datetime, routTmEndTm datetime, routUserCode varchar(10), rADdr varchar(100),
    ruserName varchar(20), rcarNo varchar(20))
BEGIN
    SELECT n.*, di.devName AS inDevName, do.devName AS outDevName, b.name, b.uAddr
    FROM NumCdInOutInfoTemp n LEFT JOIN NumCdBscInfo b ON b.cdId = n.cdId
        LEFT JOIN DevConnDevInfo di ON di.devAdr = n.inDevAdr LEFT JOIN DevConnDevInfo do ON do.devAdr = n.outDevAdr
    WHERE n.dealTag = 1 AND n.inTm BETWEEN rinTmBgTm AND rinTmEndTm AND n.outTm BETWEEN routTmBgTm AND routTmEndTm
      AND (IFNULL(rinDevName, '') = '' OR di.devName = rinDevName)
      AND (IFNULL(routDevName, '') = '' OR do.devName = routDevName)
      AND (IFNULL(routUserCode, '') = '' OR n.outUserCode = routUserCode)
      AND (IFNULL(rcarNo, '') = '' OR n.outCarNo LIKE CONCAT('%', rcarNo, '%') OR n.inCarNo LIKE CONCAT('%', rcarNo, '%'))
      AND (IFNULL(rADdr, '') = '' OR b.uAddr LIKE CONCAT('%', rADdr, '%'))
      AND (IFNULL(ruserName, '') = '' OR b.name LIKE CONCAT('%', ruserName, '%'))
    ORDER BY n.outTm DESC;
END$$

-- Count cards in the park.
CREATE PROCEDURE NumCdInPhotoInfoTemp_GetList_TW(rinDevName varchar(10), rinTmBgTm datetime, rinTmEndTm datetime,
    rinCarNo varchar(20), rADdr varchar(100), ruserName varchar(20))
BEGIN
    SELECT n.*, di.devName AS inDevName, b.name, b.uAddr
    FROM NumCdInOutInfoTemp n LEFT JOIN NumCdBscInfo b ON b.cdId = n.cdId LEFT JOIN DevConnDevInfo di ON di.devAdr = n.inDevAdr
    WHERE n.dealTag = 0 AND n.inTm BETWEEN rinTmBgTm AND rinTmEndTm
      AND (IFNULL(rinDevName, '') = '' OR di.devName = rinDevName)
      AND (IFNULL(rinCarNo, '') = '' OR n.inCarNo LIKE CONCAT('%', rinCarNo, '%'))
      AND (IFNULL(rADdr, '') = '' OR b.uAddr LIKE CONCAT('%', rADdr, '%'))
      AND (IFNULL(ruserName, '') = '' OR b.name LIKE CONCAT('%', ruserName, '%'))
    ORDER BY n.inTm DESC;
END$$

-- Passback records of count cards.
CREATE PROCEDURE NumCdPsPhotoInfoTemp_GetList_MXX(rinDevName varchar(10), rinTmBgTm datetime, rinTmEndTm datetime,
    rinCarNo varchar(20), rADdr varchar(100), ruserName varchar(20))
BEGIN
    SELECT p.*, d.devName AS dealDevName, b.name, b.uAddr
    FROM NumCdPassbackInOutInfoTemp p LEFT JOIN NumCdBscInfo b ON b.cdId = p.cdId LEFT JOIN DevConnDevInfo d ON d.devAdr = p.dealDevAdr
    WHERE p.dealTm BETWEEN rinTmBgTm AND rinTmEndTm
      AND (IFNULL(rinDevName, '') = '' OR d.devName = rinDevName)
      AND (IFNULL(rinCarNo, '') = '' OR p.dealCarNo LIKE CONCAT('%', rinCarNo, '%'))
      AND (IFNULL(rADdr, '') = '' OR b.uAddr LIKE CONCAT('%', rADdr, '%'))
      AND (IFNULL(ruserName, '') = '' OR b.name LIKE CONCAT('%', ruserName, '%'))
    ORDER BY p.dealTm DESC;
END$$

-- VIP cards in the park, by the holder's name.
CREATE PROCEDURE VIPCdInPhotoInfoTemp_GetList_Tao(rinDevName varchar(10), rinTmBgTm datetime, rinTmEndTm datetime,
    ruserName varchar(20))
BEGIN
    SELECT v.*, di.devName AS inDevName
    FROM VIPCdDealInfoTemp v LEFT JOIN DevConnDevInfo di ON di.devAdr = v.inDevAdr
    WHERE v.dealTag = 0 AND v.inTm BETWEEN rinTmBgTm AND rinTmEndTm
      AND (IFNULL(rinDevName, '') = '' OR di.devName = rinDevName)
      AND (IFNULL(ruserName, '') = '' OR v.name LIKE CONCAT('%', ruserName, '%'))
    ORDER BY v.inTm DESC;
END$$

-- VIP cards that left, by exit operator and the holder's name.
CREATE PROCEDURE VIPCdOutPhotoInfoTemp_GetList_Tao(rinDevName varchar(10), rinTmBgTm datetime, rinTmEndTm datetime,
    routDevName varchar(10), routTmBgTm datetime, routTmEndTm datetime, routUserCode varchar(10), ruserName varchar(20))
BEGIN
    SELECT v.*, di.devName AS inDevName, do.devName AS outDevName
    FROM VIPCdDealInfoTemp v LEFT JOIN DevConnDevInfo di ON di.devAdr = v.inDevAdr LEFT JOIN DevConnDevInfo do ON do.devAdr = v.outDevAdr
    WHERE v.dealTag = 1 AND v.inTm BETWEEN rinTmBgTm AND rinTmEndTm AND v.outTm BETWEEN routTmBgTm AND routTmEndTm
      AND (IFNULL(rinDevName, '') = '' OR di.devName = rinDevName)
      AND (IFNULL(routDevName, '') = '' OR do.devName = routDevName)
      AND (IFNULL(routUserCode, '') = '' OR v.outUserCode = routUserCode)
      AND (IFNULL(ruserName, '') = '' OR v.name LIKE CONCAT('%', ruserName, '%'))
    ORDER BY v.outTm DESC;
END$$

-- The card id of the inner-area record with the serial number; the first cell is the number of records changed.
CREATE PROCEDURE tmpcdinoutinareainfotemp_updatecdId_ZL(rsernum varchar(50), rcdcode varchar(50))
BEGIN
    UPDATE TmpCdInOutInAreaInfoTemp SET cd_id = rcdcode WHERE serialNum = rsernum;
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE tmpcdinoutinfotemp_updatecdId_Tao(rsernum varchar(50), rcdcode varchar(50))
BEGIN
    UPDATE TmpCdInOutInfoTemp SET cd_id = rcdcode WHERE serialNum = rsernum;
    SELECT ROW_COUNT();
END$$
DELIMITER ;
