DELIMITER $$
CREATE PROCEDURE ChCtrlInfo_GetList_TY()
BEGIN
    SELECT id, devBscAdr, openTm, closeTm, feteDaySta, restDaySta, Is_valid FROM ChCtrlInfo ORDER BY devBscAdr, id;
END$$

CREATE PROCEDURE ChCtrlInfo_Exists_TY(rdevAddr varchar(50))
BEGIN
    SELECT IF(COUNT(*) > 0, 1, 0) FROM ChCtrlInfo WHERE devBscAdr = rdevAddr;
END$$

-- The first cell is the number of rows added (1); rid gets the new id.
CREATE PROCEDURE ChCtrlInfo_ADD_TY(OUT rid int, rdevBscAdr varchar(50), ropenTm datetime, rcloseTm datetime,
    rfeteDaySta int, rrestDaySta int, rIs_valid int)
BEGIN
    INSERT INTO ChCtrlInfo (devBscAdr, openTm, closeTm, feteDaySta, restDaySta, Is_valid)
    VALUES (rdevBscAdr, ropenTm, rcloseTm, rfeteDaySta, rrestDaySta, rIs_valid);
    SELECT ROW_COUNT();
    SET rid = LAST_INSERT_ID();
END$$

CREATE PROCEDURE ChCtrlInfo_Update_TY(rdevBscAdr varchar(50), ropenTm datetime, rcloseTm datetime, rfeteDaySta int,
    rrestDaySta int, rIs_valid int, rid int)
BEGIN
    UPDATE ChCtrlInfo SET devBscAdr = rdevBscAdr, openTm = ropenTm, closeTm = rcloseTm, feteDaySta = rfeteDaySta,
        restDaySta = rrestDaySta, Is_valid = rIs_valid
    WHERE id = rid;
    SELECT ROW_COUNT();
END$$

-- 0 = deleted, 1 = no such id.
CREATE PROCEDURE ChCtrlInfo_Delete_TY(rid int)
BEGIN
    DELETE FROM ChCtrlInfo WHERE id = rid;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

-- Page rPageIndex (1-based) of rPageSize limits whose device address contains rsearch; the second result
-- set holds the number of matching devices.
CREATE PROCEDURE DevLimitInfo_GetList_TY(rsearch varchar(50), rPageIndex int, rPageSize int)
BEGIN
    DECLARE skip int DEFAULT GREATEST(rPageIndex - 1, 0) * rPageSize;
    SELECT SQL_CALC_FOUND_ROWS devAdr, tempCard, monthCard, addMonCard, numCard, ETCCard, businessCard FROM DevLimitInfo
    WHERE IFNULL(rsearch, '') = '' OR devAdr LIKE CONCAT('%', rsearch, '%')
    ORDER BY devAdr LIMIT skip, rPageSize;
    SELECT FOUND_ROWS();
END$$

-- As DevLimitInfo_GetList_TY, for the devices of one car park.
CREATE PROCEDURE DevLimitInfo_GetListByParkID_ZZW(rDev varchar(50), rParkID varchar(20), rPageIndex int, rPageSize int)
BEGIN
    DECLARE skip int DEFAULT GREATEST(rPageIndex - 1, 0) * rPageSize;
    SELECT SQL_CALC_FOUND_ROWS l.devAdr, l.tempCard, l.monthCard, l.addMonCard, l.numCard, l.ETCCard, l.businessCard
    FROM DevLimitInfo l JOIN DevConnDevInfo d ON d.devAdr = l.devAdr
    WHERE d.ParkID = rParkID AND (IFNULL(rDev, '') = '' OR l.devAdr LIKE CONCAT('%', rDev, '%'))
    ORDER BY l.devAdr LIMIT skip, rPageSize;
    SELECT FOUND_ROWS();
END$$

-- Changes the device's limits, or adds them when it has none; the first cell is 1 on success.
CREATE PROCEDURE DevLimitInfo_AddOrUpdate_TY(rdevAdr varchar(50), rtempCard int, rmonthCard int, raddMonCard int,
    rnumCard int, retcCard int, rbusinessCard int)
BEGIN
    IF EXISTS (SELECT 1 FROM DevLimitInfo WHERE devAdr = rdevAdr) THEN
        UPDATE DevLimitInfo SET tempCard = rtempCard, monthCard = rmonthCard, addMonCard = raddMonCard, numCard = rnumCard,
            ETCCard = retcCard, businessCard = rbusinessCard
        WHERE devAdr = rdevAdr;
    ELSE
        INSERT INTO DevLimitInfo (devAdr, tempCard, monthCard, addMonCard, numCard, ETCCard, businessCard)
        VALUES (rdevAdr, rtempCard, rmonthCard, raddMonCard, rnumCard, retcCard, rbusinessCard);
    END IF;
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE DevLimitInfo_GetModel_TY(rdevAdr varchar(50))
BEGIN
    SELECT devAdr, tempCard, monthCard, addMonCard, numCard, ETCCard, businessCard FROM DevLimitInfo WHERE devAdr = rdevAdr;
END$$
DELIMITER ;
