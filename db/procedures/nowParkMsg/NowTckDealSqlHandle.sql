DELIMITER $$
-- The paper tickets of the cars in the car park (TckBargainInfoTemp). Text filters that are empty or NULL match every
-- ticket; a lane given by name matches the tickets of the devices of that name.

-- Tickets' entries, newest first: the times come as text 'yyyy-MM-dd HH:mm:ss' (an empty bound is no bound), rinCarNo is
-- the plate at the entry, rIsNormal '1' keeps the tickets whose car is still in the car park (dealTag 0), '0' the
-- others, anything else all. A page of them, then their total.
CREATE PROCEDURE TckBargainInInfoTemp_GetList_Li(rtckCode varchar(50), rinDevName varchar(50), rinTmBgTm varchar(30),
    rinTmEndTm varchar(30), rIsNormal varchar(10), rPageIndex int, rPageSize int, rinCarNo varchar(20))
BEGIN
    DECLARE skip int DEFAULT GREATEST(IFNULL(rPageIndex, 1) - 1, 0) * rPageSize;
    SELECT SQL_CALC_FOUND_ROWS * FROM TckBargainInfoTemp
    WHERE (IFNULL(rinTmBgTm, '') = '' OR inTm >= rinTmBgTm) AND (IFNULL(rinTmEndTm, '') = '' OR inTm <= rinTmEndTm)
      AND (IFNULL(rtckCode, '') = '' OR tckCode = rtckCode) AND (IFNULL(rinCarNo, '') = '' OR inCarNo = rinCarNo)
      AND (IFNULL(rinDevName, '') = '' OR inDevAdr IN (SELECT devAdr FROM DevConnDevInfo WHERE devName = rinDevName))
      AND (IFNULL(rIsNormal, '') NOT IN ('0', '1') OR rIsNormal = '1' AND dealTag = 0 OR rIsNormal = '0' AND dealTag <> 0)
    ORDER BY inTm DESC, id DESC LIMIT skip, rPageSize;
    SELECT FOUND_ROWS();
END$$

-- Writes the tickets' entries that match to rpath and gives them back.
CREATE PROCEDURE TckBargainInInfoTemp_GetList_Export_Tao(rtckCode varchar(50), rinDevName varchar(10), rinTmBgTm datetime,
    rinTmEndTm datetime, rpath varchar(255))
BEGIN
    SET @tckCode = NULLIF(rtckCode, ''), @inDev = NULLIF(rinDevName, ''), @bgn = rinTmBgTm, @end = rinTmEndTm;
    CALL NowParkMsg_Export(CONCAT('SELECT * FROM TckBargainInfoTemp WHERE inTm BETWEEN @bgn AND @end ',
        'AND (@tckCode IS NULL OR tckCode = @tckCode) ',
        'AND (@inDev IS NULL OR inDevAdr IN (SELECT devAdr FROM DevConnDevInfo WHERE devName = @inDev)) ',
        'ORDER BY inTm DESC, id DESC'), rpath, 1);
END$$

-- Tickets' exits, newest first: routUName is the exit operator, rchargeError 1 keeps the exits charged other than due.
CREATE PROCEDURE TckBargainOutInfoTemp_GetList_Li(rtckCode varchar(50), routDevName varchar(10), routUName varchar(10),
    routTmBgTm datetime, routTmEndTm datetime, rchargeError int)
BEGIN
    SELECT * FROM TckBargainInfoTemp
    WHERE outTm BETWEEN routTmBgTm AND routTmEndTm AND (IFNULL(rtckCode, '') = '' OR tckCode = rtckCode)
      AND (IFNULL(routDevName, '') = '' OR outDevAdr IN (SELECT devAdr FROM DevConnDevInfo WHERE devName = routDevName))
      AND (IFNULL(routUName, '') = '' OR outUserCode = routUName)
      AND (IFNULL(rchargeError, 0) <> 1 OR IFNULL(realPay, 0) <> IFNULL(shouldPay, 0))
    ORDER BY outTm DESC, id DESC;
END$$

-- Writes the tickets' exits that match to rpath and gives them back.
CREATE PROCEDURE TckBargainOutInfoTemp_GetList_Export_Tao(rtckCode varchar(50), routDevName varchar(10),
    routUName varchar(10), routTmBgTm datetime, routTmEndTm datetime, rchargeError int, rpath varchar(255))
BEGIN
    SET @tckCode = NULLIF(rtckCode, ''), @outDev = NULLIF(routDevName, ''), @outUser = NULLIF(routUName, ''),
        @chargeError = rchargeError, @bgn = routTmBgTm, @end = routTmEndTm;
    CALL NowParkMsg_Export(CONCAT('SELECT * FROM TckBargainInfoTemp WHERE outTm BETWEEN @bgn AND @end ',
        'AND (@tckCode IS NULL OR tckCode = @tckCode) ',
        'AND (@outDev IS NULL OR outDevAdr IN (SELECT devAdr FROM DevConnDevInfo WHERE devName = @outDev)) ',
        'AND (@outUser IS NULL OR outUserCode = @outUser) ',
        'AND (IFNULL(@chargeError, 0) <> 1 OR IFNULL(realPay, 0) <> IFNULL(shouldPay, 0)) ',
        'ORDER BY outTm DESC, id DESC'), rpath, 1);
END$$
DELIMITER ;
