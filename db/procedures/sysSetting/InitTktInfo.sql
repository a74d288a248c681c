DELIMITER $$
-- 0 = saved.
CREATE PROCEDURE InitTktInfo_Update_YS(rtckNum int, rimageAdr varchar(100), risStat int)
BEGIN
    UPDATE InitTktInfo SET tckNum = rtckNum, imageAdr = rimageAdr, isStat = risStat;
    SELECT 0;
END$$

CREATE PROCEDURE InitTktInfo_GetList_YS()
BEGIN
    SELECT tckNum, imageAdr, isStat FROM InitTktInfo ORDER BY id;
END$$

CREATE PROCEDURE InitTktInfo_GetList_MELVANOR()
BEGIN
    SELECT tckNum, imageAdr, isStat, discountNum, currencySymbol, PicturePath FROM InitTktInfo ORDER BY id;
END$$

-- 0 = saved.
CREATE PROCEDURE InitTktInfo_Update_MELVANOR(rtckNum int, rimageAdr varchar(100), risStat int, rdiscountNum int,
    rcurrencySymbol varchar(10), rPicturePath varchar(100))
BEGIN
    UPDATE InitTktInfo SET tckNum = rtckNum, imageAdr = rimageAdr, isStat = risStat, discountNum = rdiscountNum,
        currencySymbol = rcurrencySymbol, PicturePath = rPicturePath;
    SELECT 0;
END$$

-- 1 when the registration code is on record, else 0.
CREATE PROCEDURE UP_RegisterInfo_Exists(rregisterCode varchar(100))
BEGIN
    SELECT EXISTS (SELECT 1 FROM RegisterInfo WHERE registerCode = rregisterCode);
END$$
DELIMITER ;
