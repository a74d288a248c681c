DELIMITER $$
CREATE PROCEDURE AddMonCdKdInfo_Exists_TW(rname varchar(10))
BEGIN
    SELECT COUNT(*) > 0 FROM AddMonCdKdInfo WHERE name = rname;
END$$

CREATE PROCEDURE AddMonCdKdInfo_ADD_TW(OUT rid int, rname varchar(10), rpsbkSta int, rfeteDaySta int, rrestDaySta int,
    rgetDiscount decimal(18,2))
BEGIN
    INSERT INTO AddMonCdKdInfo (name, psbkSta, feteDaySta, restDaySta, getDiscount)
    VALUES (rname, rpsbkSta, rfeteDaySta, rrestDaySta, rgetDiscount);
    SET rid = LAST_INSERT_ID();
END$$

CREATE PROCEDURE AddMonCdKdInfo_Update_TW(rid int, rname varchar(10), rpsbkSta int, rfeteDaySta int, rrestDaySta int,
    rgetDiscount decimal(18,2))
BEGIN
    UPDATE AddMonCdKdInfo SET name = rname, psbkSta = rpsbkSta, feteDaySta = rfeteDaySta, restDaySta = rrestDaySta,
        getDiscount = rgetDiscount
    WHERE id = rid;
END$$

CREATE PROCEDURE AddMonCdKdInfo_Delete_TW(rid int)
BEGIN
    DELETE FROM AddMonCdKdInfo WHERE id = rid;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

CREATE PROCEDURE AddMonCdKdInfo_GetModel_TW(rid int)
BEGIN
    SELECT id, name, psbkSta, feteDaySta, restDaySta, getDiscount FROM AddMonCdKdInfo WHERE id = rid;
END$$

CREATE PROCEDURE AddMonCdKdInfo_GetList_TW()
BEGIN
    SELECT id, name, psbkSta, feteDaySta, restDaySta, getDiscount FROM AddMonCdKdInfo ORDER BY id;
END$$

-- The language lists show the holiday and rest-day flags as words, as the card-kind lists do.
CREATE PROCEDURE AddMonCdKdInfo_GetList_TW_EN()
BEGIN
    SELECT id, name, psbkSta, IF(feteDaySta = 1, 'Yes', 'No') AS feteDaySta, IF(restDaySta = 1, 'Yes', 'No') AS restDaySta, getDiscount
    FROM AddMonCdKdInfo ORDER BY id;
END$$

CREATE PROCEDURE AddMonCdKdInfo_GetList_TW_CH()
BEGIN
    SELECT id, name, psbkSta, IF(feteDaySta = 1, '是', '否') AS feteDaySta, IF(restDaySta = 1, '是', '否') AS restDaySta, getDiscount
    FROM AddMonCdKdInfo ORDER BY id;
END$$

-- Stored-value cards with their kind, by holder name and plate; an empty value matches all.
CREATE PROCEDURE AddMonOffCdKdInfo_GetList_Tao_CH(ruserName varchar(10), rcarNum varchar(20))
BEGIN
    SELECT b.cdId, b.cdNum, b.name, b.carNum, b.cdKdId, k.name AS cdKdName, b.st_tm, b.ov_tm, b.cdStatus, b.leftMon
    FROM AddMonCdBscInfo b LEFT JOIN AddMonCdKdInfo k ON k.id = b.cdKdId
    WHERE (IFNULL(ruserName, '') = '' OR b.name = ruserName)
      AND (IFNULL(rcarNum, '') = '' OR b.carNum = rcarNum)
    ORDER BY b.cdId;
END$$

CREATE PROCEDURE AddMonOffCdKdInfo_GetList_Tao_ZH(ruserName varchar(10), rcarNum varchar(20))
BEGIN
    CALL AddMonOffCdKdInfo_GetList_Tao_CH(ruserName, rcarNum);
END$$
DELIMITER ;
