DELIMITER $$
CREATE PROCEDURE NumCdKdInfo_Exists_TW(rname varchar(50))
BEGIN
    SELECT COUNT(*) > 0 FROM NumCdKdInfo WHERE name = rname;
END$$

CREATE PROCEDURE NumCdKdInfo_ADD_TW(OUT rid int, rname varchar(50), rpsbkSta int, rfeteDaySta int, rrestDaySta int, rnumber int,
    rmonths int, rshouldPay decimal(18,2))
BEGIN
    INSERT INTO NumCdKdInfo (name, psbkSta, feteDaySta, restDaySta, number, months, shouldPay)
    VALUES (rname, rpsbkSta, rfeteDaySta, rrestDaySta, rnumber, rmonths, rshouldPay);
    SET rid = LAST_INSERT_ID();
END$$

CREATE PROCEDURE NumCdKdInfo_Update_TW(rid int, rname varchar(50), rpsbkSta int, rfeteDaySta int, rrestDaySta int, rnumber int,
    rmonths int, rshouldPay decimal(18,2))
BEGIN
    UPDATE NumCdKdInfo SET name = rname, psbkSta = rpsbkSta, feteDaySta = rfeteDaySta, restDaySta = rrestDaySta, number = rnumber,
        months = rmonths, shouldPay = rshouldPay
    WHERE id = rid;
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE NumCdKdInfo_Delete_TW(rid int)
BEGIN
    DELETE FROM NumCdKdInfo WHERE id = rid;
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE NumCdKdInfo_GetModel_TW(rid int)
BEGIN
    SELECT id, name, psbkSta, feteDaySta, restDaySta, number, months, shouldPay FROM NumCdKdInfo WHERE id = rid;
END$$

-- The language lists show the holiday and rest-day flags as words, as the card-kind lists do.
CREATE PROCEDURE NumCdKdInfo_GetList_TW_EN()
BEGIN
    SELECT id, name, psbkSta, IF(feteDaySta = 1, 'Yes', 'No') AS feteDaySta, IF(restDaySta = 1, 'Yes', 'No') AS restDaySta,
        number, months, shouldPay
    FROM NumCdKdInfo ORDER BY id;
END$$

CREATE PROCEDURE NumCdKdInfo_GetList_TW_CH()
BEGIN
    SELECT id, name, psbkSta, IF(feteDaySta = 1, '是', '否') AS feteDaySta, IF(restDaySta = 1, '是', '否') AS restDaySta,
        number, months, shouldPay
    FROM NumCdKdInfo ORDER BY id;
END$$

-- Count cards with their kind, by holder name and card number; an empty value matches all.
CREATE PROCEDURE NumOffCdKdInfo_GetList_Tao_CH(ruserName varchar(10), rcardNum varchar(20))
BEGIN
    SELECT b.cdId, b.cdCode, b.name, b.carNum, b.kd_id, k.name AS kd_name, b.st_tm, b.ov_tm, b.allNum
    FROM NumCdBscInfo b LEFT JOIN NumCdKdInfo k ON k.id = b.kd_id
    WHERE (IFNULL(ruserName, '') = '' OR b.name = ruserName)
      AND (IFNULL(rcardNum, '') = '' OR b.cdCode = rcardNum)
    ORDER BY b.cdId;
END$$

CREATE PROCEDURE NumOffCdKdInfo_GetList_Tao_ZH(ruserName varchar(10), rcardNum varchar(20))
BEGIN
    CALL NumOffCdKdInfo_GetList_Tao_CH(ruserName, rcardNum);
END$$
DELIMITER ;
