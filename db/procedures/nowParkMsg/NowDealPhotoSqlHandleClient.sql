DELIMITER $$
-- The client's photo lists, filtered as those of NowDealPhotoSqlHandle.sql. A car's charge has been started (its
-- "tag" 1) when its payTag is not 0. The English (_EN) and other language variants give the same rows. In the paged
-- lists rtag 0 keeps the cars whose charge has not been started, 1 those whose charge has, any other value all;
-- rtagPlate 1 keeps the cars with a plate read; rPageIndex counts from 1 and the second result set is the total.

-- Monthly cars in the park whose charge has been started.
CREATE PROCEDURE MonCdInPhotoInfoTemp_GetList_Tao(rinDevName varchar(10), rinTmBgTm datetime, rinTmEndTm datetime,
    rinCarNo varchar(20), rADdr varchar(100), ruserName varchar(20))
BEGIN
    SELECT m.*, di.devName AS inDevName, b.name, b.uAddr
    FROM MonCdInOutInfoTemp m LEFT JOIN MonCdBscInfo b ON b.cdId = m.cdId LEFT JOIN DevConnDevInfo di ON di.devAdr = m.inDevAdr
    WHERE m.dealTag = 0 AND m.payTag <> 0 AND m.inTm BETWEEN rinTmBgTm AND rinTmEndTm
      AND (IFNULL(rinDevName, '') = '' OR di.devName = rinDevName)
      AND (IFNULL(rinCarNo, '') = '' OR m.inCarNo LIKE CONCAT('%', rinCarNo, '%'))
      AND (IFNULL(rADdr, '') = '' OR b.uAddr LIKE CONCAT('%', rADdr, '%'))
      AND (IFNULL(ruserName, '') = '' OR b.name LIKE CONCAT('%', ruserName, '%'))
    ORDER BY m.inTm DESC;
END$$

CREATE PROCEDURE MonCdInPhotoInfoTemp_GetList_SucPlate_Tao(rinDevName varchar(10), rinTmBgTm datetime, rinTmEndTm datetime,
    rinCarNo varchar(20))
BEGIN
    CALL MonCdInPhotoInfoTemp_GetList_Tao(rinDevName, rinTmBgTm, rinTmEndTm, rinCarNo, NULL, NULL);
END$$

-- Monthly cars that left, by exit operator.
CREATE PROCEDURE MonCdOutPhotoInfoTemp_GetList_TW(rinDevName varchar(10), rinTmBgTm datetime, rinTmEndTm datetime,
    routDevName varchar(10), routTmBgTm datetime, routTmEndTm datetime, routUserCode varchar(10))
BEGIN
    SELECT m.*, di.devName AS inDevName, do.devName AS outDevName
    FROM MonCdInOutInfoTemp m LEFT JOIN DevConnDevInfo di ON di.devAdr = m.inDevAdr LEFT JOIN DevConnDevInfo do ON do.devAdr = m.outDevAdr
    WHERE m.dealTag = 1 AND m.inTm BETWEEN rinTmBgTm AND rinTmEndTm AND m.outTm BETWEEN routTmBgTm AND routTmEndTm
      AND (IFNULL(rinDevName, '') = '' OR di.devName = rinDevName)
      AND (IFNULL(routDevName, '') = '' OR do.devName = routDevName)
      AND (IFNULL(routUserCode, '') = '' OR m.outUserCode = routUserCode)
    ORDER BY m.outTm DESC;
END$$

CREATE PROCEDURE MonCdOutPhotoInfoTemp_GetList_Tao_EN(rinDevName varchar(10), rinTmBgTm datetime, rinTmEndTm datetime,
    routDevName varchar(10), routTmBgTm datetime, routTmEndTm datetime, routUserCode varchar(10))
BEGIN
    CALL MonCdOutPhotoInfoTemp_GetList_TW(rinDevName, rinTmBgTm, rinTmEndTm, routDevName, routTmBgTm, routTmEndTm, routUserCode);
END$$

-- Temporary cars in the park whose charge has not been started.
CREATE PROCEDURE TmpCdInPhotoInfoTemp_GetList_Plate_Tao(rinDevName varchar(10), rinTmBgTm datetime, rinTmEndTm datetime,
    rinCarNo varchar(20))
BEGIN
    SELECT t.*, di.devName AS inDevName
    FROM TmpCdInOutInfoTemp t LEFT JOIN DevConnDevInfo di ON di.devAdr = t.inDevAdr
    WHERE t.dealTag = 0 AND t.payTag = 0 AND t.inTm BETWEEN rinTmBgTm AND rinTmEndTm
      AND (IFNULL(rinDevName, '') = '' OR di.devName = rinDevName)
      AND (IFNULL(rinCarNo, '') = '' OR t.inCarNo LIKE CONCAT('%', rinCarNo, '%'))
    ORDER BY t.inTm DESC;
END$$

CREATE PROCEDURE TmpCdInPhotoInfoTemp_GetList_Plate_EN_Tao(rinDevName varchar(10), rinTmBgTm datetime, rinTmEndTm datetime,
    rinCarNo varchar(20))
BEGIN
    CALL TmpCdInPhotoInfoTemp_GetList_Plate_Tao(rinDevName, rinTmBgTm, rinTmEndTm, rinCarNo);
END$$

-- Temporary cars in the park whose charge has been started.
CREATE PROCEDURE TmpCdInPhotoInfoTemp_GetList_SucPlate_Tao(rinDevName varchar(10), rinTmBgTm datetime, rinTmEndTm datetime,
    rinCarNo varchar(20))
BEGIN
    SELECT t.*, di.devName AS inDevName
    FROM TmpCdInOutInfoTemp t LEFT JOIN DevConnDevInfo di ON di.devAdr = t.inDevAdr
    WHERE t.dealTag = 0 AND t.payTag <> 0 AND t.inTm BETWEEN rinTmBgTm AND rinTmEndTm
      AND (IFNULL(rinDevName, '') = '' OR di.devName = rinDevName)
      AND (IFNULL(rinCarNo, '') = '' OR t.inCarNo LIKE CONCAT('%', rinCarNo, '%'))
    ORDER BY t.inTm DESC;
END$$

-- Temporary and monthly cars in the park whose charge has been started (isMon 1 for the monthly ones).
CREATE PROCEDURE TmpAndMonCdInPhotoInfoTemp_GetList_SucPlate_Tao(rinDevName varchar(10), rinTmBgTm datetime,
    rinTmEndTm datetime, rinCarNo varchar(20))
BEGIN
    SELECT x.*, di.devName AS inDevName
    FROM (SELECT id, cd_id, serialNum, inTm, inPic, inCarNo, inDevAdr, 0 AS isMon FROM TmpCdInOutInfoTemp
          WHERE dealTag = 0 AND payTag <> 0
          UNION ALL
          SELECT id, cdId, serialNum, inTm, inPic, inCarNo, inDevAdr, 1 FROM MonCdInOutInfoTemp WHERE dealTag = 0 AND payTag <> 0) x
        LEFT JOIN DevConnDevInfo di ON di.devAdr = x.inDevAdr
    WHERE x.inTm BETWEEN rinTmBgTm AND rinTmEndTm
      AND (IFNULL(rinDevName, '') = '' OR di.devName = rinDevName)
      AND (IFNULL(rinCarNo, '') = '' OR x.inCarNo LIKE CONCAT('%', rinCarNo, '%'))
    ORDER BY x.inTm DESC;
END$$

-- Cars in the park of the shared (TmpCdInOutInforTemp) records whose charge has been started.
CREATE PROCEDURE tmpcdinoutinfortemp_GetList_SucPlate_TY(rinDevName varchar(10), rinTmBgTm datetime, rinTmEndTm datetime,
    rinCarNo varchar(20))
BEGIN
    SELECT t.*, di.devName AS inDevName
    FROM TmpCdInOutInforTemp t LEFT JOIN DevConnDevInfo di ON di.devAdr = t.inDevAdr
    WHERE t.dealTag = 0 AND t.payTag <> 0 AND t.inTm BETWEEN rinTmBgTm AND rinTmEndTm
      AND (IFNULL(rinDevName, '') = '' OR di.devName = rinDevName)
      AND (IFNULL(rinCarNo, '') = '' OR t.inCarNo LIKE CONCAT('%', rinCarNo, '%'))
    ORDER BY t.inTm DESC;
END$$

-- A page of the temporary cars in the park of the car park given (empty: all); open time bounds match all.
CREATE PROCEDURE GetTmpCdInPhotoInfo_ListByPage_C_ZZW(rinDevName varchar(10), rinTmBgTm datetime, rinTmEndTm datetime,
    rinCarNo varchar(20), rtag int, rtagPlate int, rPageIndex int, rPageSize int, rlan varchar(20), rParkID varchar(20))
BEGIN
    DECLARE skip int DEFAULT GREATEST(IFNULL(rPageIndex, 1) - 1, 0) * rPageSize;
    SELECT SQL_CALC_FOUND_ROWS t.*, di.devName AS inDevName
    FROM TmpCdInOutInfoTemp t LEFT JOIN DevConnDevInfo di ON di.devAdr = t.inDevAdr
    WHERE t.dealTag = 0 AND (rinTmBgTm IS NULL OR t.inTm >= rinTmBgTm) AND (rinTmEndTm IS NULL OR t.inTm <= rinTmEndTm)
      AND (IFNULL(rinDevName, '') = '' OR di.devName = rinDevName)
      AND (IFNULL(rinCarNo, '') = '' OR t.inCarNo LIKE CONCAT('%', rinCarNo, '%'))
      AND (IFNULL(rParkID, '') = '' OR t.ParkID = rParkID)
      AND (IFNULL(rtag, -1) NOT IN (0, 1) OR (rtag = 0) = (t.payTag = 0))
      AND (IFNULL(rtagPlate, 0) <> 1 OR IFNULL(t.inCarNo, '') <> '')
    ORDER BY t.inTm DESC LIMIT skip, rPageSize;
    SELECT FOUND_ROWS();
END$$

-- A page of the temporary cars that entered in the window, whether still in the park or gone.
CREATE PROCEDURE GetTmpCdInPhotoInfo_ListContainOutByPage_C_Tao(rinDevName varchar(20), rinTmBgTm datetime,
    rinTmEndTm datetime, rinCarNo varchar(20), rPageIndex int, rPageSize int, rlan varchar(20), rtag int, rtagPlate int,
    rParkID varchar(20))
BEGIN
    DECLARE skip int DEFAULT GREATEST(IFNULL(rPageIndex, 1) - 1, 0) * rPageSize;
    SELECT SQL_CALC_FOUND_ROWS t.*, di.devName AS inDevName, do.devName AS outDevName
    FROM TmpCdInOutInfoTemp t LEFT JOIN DevConnDevInfo di ON di.devAdr = t.inDevAdr LEFT JOIN DevConnDevInfo do ON do.devAdr = t.outDevAdr
    WHERE (rinTmBgTm IS NULL OR t.inTm >= rinTmBgTm) AND (rinTmEndTm IS NULL OR t.inTm <= rinTmEndTm)
      AND (IFNULL(rinDevName, '') = '' OR di.devName = rinDevName)
      AND (IFNULL(rinCarNo, '') = '' OR t.inCarNo LIKE CONCAT('%', rinCarNo, '%'))
      AND (IFNULL(rParkID, '') = '' OR t.ParkID = rParkID)
      AND (IFNULL(rtag, -1) NOT IN (0, 1) OR (rtag = 0) = (t.payTag = 0))
      AND (IFNULL(rtagPlate, 0) <> 1 OR IFNULL(t.inCarNo, '') <> '')
    ORDER BY t.inTm DESC LIMIT skip, rPageSize;
    SELECT FOUND_ROWS();
END$$

-- Temporary cars that left, by exit operator.
CREATE PROCEDURE TmpCdOutPhotoInfoTemp_GetList_Plate_Tao(rinDevName varchar(10), rinTmBgTm datetime, rinTmEndTm datetime,
    routDevName varchar(10), routTmBgTm datetime, routTmEndTm datetime, routUserCode varchar(10))
BEGIN
    SELECT t.*, di.devName AS inDevName, do.devName AS outDevName
    FROM TmpCdInOutInfoTemp t LEFT JOIN DevConnDevInfo di ON di.devAdr = t.inDevAdr LEFT JOIN DevConnDevInfo do ON do.devAdr = t.outDevAdr
    WHERE t.dealTag = 1 AND t.inTm BETWEEN rinTmBgTm AND rinTmEndTm AND t.outTm BETWEEN routTmBgTm AND routTmEndTm
      AND (IFNULL(rinDevName, '') = '' OR di.devName = rinDevName)
      AND (IFNULL(routDevName, '') = '' OR do.devName = routDevName)
      AND (IFNULL(routUserCode, '') = '' OR t.outUserCode = routUserCode)
    ORDER BY t.outTm DESC;
END$$

CREATE PROCEDURE TmpCdOutPhotoInfoTemp_GetList_Plate_EN_Tao(rinDevName varchar(10), rinTmBgTm datetime, rinTmEndTm datetime,
    routDevName varchar(10), routTmBgTm datetime, routTmEndTm datetime, routUserCode varchar(10))
BEGIN
    CALL TmpCdOutPhotoInfoTemp_GetList_Plate_Tao(rinDevName, rinTmBgTm, rinTmEndTm, routDevName, routTmBgTm, routTmEndTm,
        routUserCode);
END$$

-- A page of the temporary cars that left in the exit window (open bounds match all), by entry and exit device names.
CREATE PROCEDURE TmpCdOutPhotoInfoTemp_GetListByPage_Plate_C_ZZW(rinDevName varchar(10), routDevName varchar(20),
    routTmBgTm datetime, routTmEndTm datetime, routUserCode varchar(20), routCarNo varchar(20), rPageIndex int,
    rPageSize int, rlan varchar(20), rtag int, rParkID varchar(20))
BEGIN
    DECLARE skip int DEFAULT GREATEST(IFNULL(rPageIndex, 1) - 1, 0) * rPageSize;
    SELECT SQL_CALC_FOUND_ROWS t.*, di.devName AS inDevName, do.devName AS outDevName
    FROM TmpCdInOutInfoTemp t LEFT JOIN DevConnDevInfo di ON di.devAdr = t.inDevAdr LEFT JOIN DevConnDevInfo do ON do.devAdr = t.outDevAdr
    WHERE t.dealTag = 1 AND (routTmBgTm IS NULL OR t.outTm >= routTmBgTm) AND (routTmEndTm IS NULL OR t.outTm <= routTmEndTm)
      AND (IFNULL(rinDevName, '') = '' OR di.devName = rinDevName)
      AND (IFNULL(routDevName, '') = '' OR do.devName = routDevName)
      AND (IFNULL(routUserCode, '') = '' OR t.outUserCode = routUserCode)
      AND (IFNULL(routCarNo, '') = '' OR t.outCarNo LIKE CONCAT('%', routCarNo, '%'))
      AND (IFNULL(rParkID, '') = '' OR t.ParkID = rParkID)
      AND (IFNULL(rtag, -1) NOT IN (0, 1) OR (rtag = 0) = (t.payTag = 0))
    ORDER BY t.outTm DESC LIMIT skip, rPageSize;
    SELECT FOUND_ROWS();
END$$

CREATE PROCEDURE TckBargainInPhotoInfoTemp_GetList_Tao_EN(rinDevName varchar(10), rinTmBgTm datetime, rinTmEndTm datetime,
    rinCarNo varchar(20), rtckCode varchar(50))
BEGIN
    CALL TckBargainInPhotoInfoTemp_GetList_Li(rinDevName, rinTmBgTm, rinTmEndTm, rinCarNo, rtckCode);
END$$

-- Tickets that left, by exit operator.
CREATE PROCEDURE TckBargainOutPhotoInfoTemp_GetList_TW(rinDevName varchar(10), rinTmBgTm datetime, rinTmEndTm datetime,
    routDevName varchar(10), routTmBgTm datetime, routTmEndTm datetime, routUserCode varchar(10))
BEGIN
    SELECT t.*, di.devName AS inDevName, do.devName AS outDevName
    FROM TckBargainInfoTemp t LEFT JOIN DevConnDevInfo di ON di.devAdr = t.inDevAdr LEFT JOIN DevConnDevInfo do ON do.devAdr = t.outDevAdr
    WHERE t.dealTag = 1 AND t.inTm BETWEEN rinTmBgTm AND rinTmEndTm AND t.outTm BETWEEN routTmBgTm AND routTmEndTm
      AND (IFNULL(rinDevName, '') = '' OR di.devName = rinDevName)
      AND (IFNULL(routDevName, '') = '' OR do.devName = routDevName)
      AND (IFNULL(routUserCode, '') = '' OR t.outUserCode = routUserCode)
    ORDER BY t.outTm DESC;
END$$

CREATE PROCEDURE TckBargainOutPhotoInfoTemp_GetList_Tao_EN(rinDevName varchar(10), rinTmBgTm datetime, rinTmEndTm datetime,
    routDevName varchar(10), routTmBgTm datetime, routTmEndTm datetime, routUserCode varchar(10))
BEGIN
    CALL TckBargainOutPhotoInfoTemp_GetList_TW(rinDevName, rinTmBgTm, rinTmEndTm, routDevName, routTmBgTm, routTmEndTm,
        routUserCode);
END$$

-- Personal monthly cards that left, by exit operator.
CREATE PROCEDURE AddMonCdConsumeInfoPersonalTemp_GetOutPhotoList_TW(rinDevName varchar(10), rinTmBgTm datetime,
    rinTmEndTm datetime, routDevName varchar(10), routTmBgTm datetime, routTmEndTm datetime, routUserCode varchar(10))
BEGIN
    SELECT p.*, di.devName AS inDevName, do.devName AS outDevName
    FROM AddMonCdConsumeInfoPersonalTemp p LEFT JOIN DevConnDevInfo di ON di.devAdr = p.inDevAdr
        LEFT JOIN DevConnDevInfo do ON do.devAdr = p.outDevAdr
    WHERE p.dealTag = 1 AND p.inTm BETWEEN rinTmBgTm AND rinTmEndTm AND p.outTm BETWEEN routTmBgTm AND routTmEndTm
      AND (IFNULL(rinDevName, '') = '' OR di.devName = rinDevName)
      AND (IFNULL(routDevName, '') = '' OR do.devName = routDevName)
      AND (IFNULL(routUserCode, '') = '' OR p.outUserCode = routUserCode)
    ORDER BY p.outTm DESC;
END$$

CREATE PROCEDURE NumCdOutPhotoInfoTemp_GetList_TW(rinDevName varchar(10), rinTmBgTm datetime, rinTmEndTm datetime,
    routDevName varchar(10), routTmBgTm datetime, routTmEndTm datetime, routUserCode varchar(10), rADdr varchar(100),
    ruserName varchar(20), rcarNo varchar(20))
BEGIN
    CALL NumCdOutPhotoInfoTemp_GetList_Li(rinDevName, rinTmBgTm, rinTmEndTm, routDevName, routTmBgTm, routTmEndTm,
        routUserCode, rADdr, ruserName, rcarNo);
END$$

CREATE PROCEDURE NumCdOutPhotoInfoTemp_GetList_Tao_EN(rinDevName varchar(10), rinTmBgTm datetime, rinTmEndTm datetime,
    routDevName varchar(10), routTmBgTm datetime, routTmEndTm datetime, routUserCode varchar(10), rADdr varchar(100),
    ruserName varchar(20), rcarNo varchar(20))
BEGIN
    CALL NumCdOutPhotoInfoTemp_GetList_Li(rinDevName, rinTmBgTm, rinTmEndTm, routDevName, routTmBgTm, routTmEndTm,
        routUserCode, rADdr, ruserName, rcarNo);
END$$

-- Citizen cards in the park.
CREATE PROCEDURE CitizenCdInPhotoInfoTemp_GetList_Ma(rinDevName varchar(10), rinTmBgTm datetime, rinTmEndTm datetime,
    rinCarNo varchar(20))
BEGIN
    SELECT c.*, di.devName AS inDevName
    FROM CitizenInOutInfoTemp c LEFT JOIN DevConnDevInfo di ON di.devAdr = c.inDevAdr
    WHERE c.dealTag = 0 AND c.inTm BETWEEN rinTmBgTm AND rinTmEndTm
      AND (IFNULL(rinDevName, '') = '' OR di.devName = rinDevName)
      AND (IFNULL(rinCarNo, '') = '' OR c.inCarNo LIKE CONCAT('%', rinCarNo, '%'))
    ORDER BY c.inTm DESC;
END$$

-- Citizen cards that left, by exit operator.
CREATE PROCEDURE CitizenCdOutPhotoInfoTemp_GetList_Ma(rinDevName varchar(10), rinTmBgTm datetime, rinTmEndTm datetime,
    routDevName varchar(10), routTmBgTm datetime, routTmEndTm datetime, routUserCode varchar(10))
BEGIN
    SELECT c.*, di.devName AS inDevName, do.devName AS outDevName
    FROM CitizenInOutInfoTemp c LEFT JOIN DevConnDevInfo di ON di.devAdr = c.inDevAdr LEFT JOIN DevConnDevInfo do ON do.devAdr = c.outDevAdr
    WHERE c.dealTag = 1 AND c.inTm BETWEEN rinTmBgTm AND rinTmEndTm AND c.outTm BETWEEN routTmBgTm AND routTmEndTm
      AND (IFNULL(rinDevName, '') = '' OR di.devName = rinDevName)
      AND (IFNULL(routDevName, '') = '' OR do.devName = routDevName)
      AND (IFNULL(routUserCode, '') = '' OR c.outUserCode = routUserCode)
    ORDER BY c.outTm DESC;
END$$

-- Cards rented in the park: the temporary records that hold a deposit (depositTag not 0).
CREATE PROCEDURE TmpCdInPhotoInfoTemp_GetList_RentCd_Tao(rinDevName varchar(10), rinTmBgTm datetime, rinTmEndTm datetime,
    rinCarNo varchar(20))
BEGIN
    SELECT t.*, di.devName AS inDevName
    FROM TmpCdInOutInfoTemp t LEFT JOIN DevConnDevInfo di ON di.devAdr = t.inDevAdr
    WHERE t.dealTag = 0 AND IFNULL(t.depositTag, 0) <> 0 AND t.inTm BETWEEN rinTmBgTm AND rinTmEndTm
      AND (IFNULL(rinDevName, '') = '' OR di.devName = rinDevName)
      AND (IFNULL(rinCarNo, '') = '' OR t.inCarNo LIKE CONCAT('%', rinCarNo, '%'))
    ORDER BY t.inTm DESC;
END$$

CREATE PROCEDURE TmpCdOutPhotoInfoTemp_GetList_RentCd_Tao(rinDevName varchar(10), rinTmBgTm datetime, rinTmEndTm datetime,
    routDevName varchar(10), routTmBgTm datetime, routTmEndTm datetime, routUserCode varchar(10))
BEGIN
    SELECT t.*, di.devName AS inDevName, do.devName AS outDevName
    FROM TmpCdInOutInfoTemp t LEFT JOIN DevConnDevInfo di ON di.devAdr = t.inDevAdr LEFT JOIN DevConnDevInfo do ON do.devAdr = t.outDevAdr
    WHERE t.dealTag = 1 AND IFNULL(t.depositTag, 0) <> 0 AND t.inTm BETWEEN rinTmBgTm AND rinTmEndTm
      AND t.outTm BETWEEN routTmBgTm AND routTmEndTm
      AND (IFNULL(rinDevName, '') = '' OR di.devName = rinDevName)
      AND (IFNULL(routDevName, '') = '' OR do.devName = routDevName)
      AND (IFNULL(routUserCode, '') = '' OR t.outUserCode = routUserCode)
    ORDER BY t.outTm DESC;
END$$

-- Arrears: payments (AddMonToTmpDealTemp) of the operator given that took less than was due (addMonLater), for the
-- temporary stays (same serial number) in both windows; qfMon is what is owed, payState its name in the language.
CREATE PROCEDURE AddMonToTmpDealTemp_GetList_ErrorPay_Tao(rinTmBgTm datetime, rinTmEndTm datetime, routTmBgn datetime,
    routTmEnd datetime, ruserCode varchar(20), rlanguageName varchar(20))
BEGIN
    SELECT a.*, t.inCarNo, t.inTm, t.outTm, a.addMonLater - a.addMonReal AS qfMon,
        IF(rlanguageName = 'en', 'Arrears', '欠费') AS payState
    FROM AddMonToTmpDealTemp a JOIN TmpCdInOutInfoTemp t ON t.serialNum = a.serialNum
    WHERE a.addMonReal < a.addMonLater AND t.inTm BETWEEN rinTmBgTm AND rinTmEndTm AND t.outTm BETWEEN routTmBgn AND routTmEnd
      AND (IFNULL(ruserCode, '') = '' OR a.addMonUserCode = ruserCode)
    ORDER BY t.outTm DESC;
END$$

-- The plate's newest temporary record in the car park given (empty: any), with its state named in the language.
CREATE PROCEDURE TmpCdInOutInfoTemp_GetStateByPlateByParkID_Tao(rcarNo varchar(20), rlanguageName varchar(20),
    rparkId varchar(20))
BEGIN
    SELECT id, cd_id, serialNum, inCarNo, inTm, outTm, dealTag,
        IF(dealTag = 0, IF(rlanguageName = 'en', 'In', '在场'), IF(rlanguageName = 'en', 'Out', '已出场')) AS state
    FROM TmpCdInOutInfoTemp WHERE inCarNo = rcarNo AND (IFNULL(rparkId, '') = '' OR ParkID = rparkId)
    ORDER BY inTm DESC, id DESC LIMIT 1;
END$$

-- The plate's other records in the park, temporary and monthly, besides the entry order (serial number) given, in
-- the order they entered; kind names the table in the language.
CREATE PROCEDURE TmpCdInOutInfoTemp_GetOtherPlateInfoByPlate_Tao(rcarNo varchar(20), rorderId varchar(50),
    rlanguageName varchar(20))
BEGIN
    SELECT x.* FROM (
        SELECT id, cd_id, serialNum, inCarNo, inTm, inDevAdr, IF(rlanguageName = 'en', 'Temporary', '临时车') AS kind
        FROM TmpCdInOutInfoTemp WHERE inCarNo = rcarNo AND dealTag = 0
        UNION ALL
        SELECT id, cdId, serialNum, inCarNo, inTm, inDevAdr, IF(rlanguageName = 'en', 'Monthly', '月卡车')
        FROM MonCdInOutInfoTemp WHERE inCarNo = rcarNo AND dealTag = 0) x
    WHERE IFNULL(rorderId, '') = '' OR x.serialNum <> rorderId
    ORDER BY x.inTm, x.id;
END$$
DELIMITER ;
