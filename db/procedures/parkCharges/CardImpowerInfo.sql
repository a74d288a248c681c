DELIMITER $$
-- Card authorisations (check-in and check-out of a card, by an operator kept in AddMsg).
CREATE PROCEDURE CardImpowerInfo_Exists_Tao(rid int)
BEGIN
    SELECT COUNT(*) FROM CardImpowerInfo WHERE id = rid;
END$$

CREATE PROCEDURE CardImpowerInfo_ADD_Tao(OUT rid int, rOpreateType varchar(50), rCardType varchar(50), rCardCode varchar(50),
    rCheckInTm datetime, rCheckOutTm datetime, rCheckDays int, rAddMsg varchar(50))
BEGIN
    INSERT INTO CardImpowerInfo (OpreateType, CardType, CardCode, CheckInTm, CheckOutTm, CheckDays, ExpectTm, AddMsg)
    VALUES (rOpreateType, rCardType, rCardCode, rCheckInTm, rCheckOutTm, rCheckDays, rCheckInTm + INTERVAL rCheckDays DAY,
        rAddMsg);
    SET rid = LAST_INSERT_ID();
END$$

CREATE PROCEDURE CardImpowerInfo_Update_Tao(rid int, rOpreateType varchar(50), rCardType varchar(50), rCardCode varchar(50),
    rCheckInTm datetime, rCheckOutTm datetime, rCheckDays int, rAddMsg varchar(50))
BEGIN
    UPDATE CardImpowerInfo SET OpreateType = rOpreateType, CardType = rCardType, CardCode = rCardCode,
        CheckInTm = rCheckInTm, CheckOutTm = rCheckOutTm, CheckDays = rCheckDays,
        ExpectTm = rCheckInTm + INTERVAL rCheckDays DAY, AddMsg = rAddMsg
    WHERE id = rid;
END$$

CREATE PROCEDURE CardImpowerInfo_Delete_Tao(rid int)
BEGIN
    DELETE FROM CardImpowerInfo WHERE id = rid;
END$$

-- The card's newest authorisation.
CREATE PROCEDURE CardImpowerInfo_GetModel_Tao(rCardCode varchar(50))
BEGIN
    SELECT * FROM CardImpowerInfo WHERE CardCode = rCardCode ORDER BY id DESC LIMIT 1;
END$$

-- The authorisations made by the operator rAddMsg (all of them when it is empty).
CREATE PROCEDURE CardImpowerInfo_GetList_Tao(rAddMsg varchar(50))
BEGIN
    SELECT * FROM CardImpowerInfo WHERE IFNULL(rAddMsg, '') = '' OR AddMsg = rAddMsg ORDER BY id DESC;
END$$

-- Authorisations by operator, operation type and check-in / check-out ranges; empty or NULL filters match everything.
CREATE PROCEDURE CardImpowerInfo_GetByList_Tao(rAddMsg varchar(50), rIsTag varchar(50), rCheckInBgn datetime,
    rCheckInEnd datetime, rCheckOutBgn datetime, rCheckOutEnd datetime)
BEGIN
    SELECT * FROM CardImpowerInfo
    WHERE (IFNULL(rAddMsg, '') = '' OR AddMsg = rAddMsg)
      AND (IFNULL(rIsTag, '') = '' OR OpreateType = rIsTag)
      AND (rCheckInBgn IS NULL OR CheckInTm >= rCheckInBgn) AND (rCheckInEnd IS NULL OR CheckInTm <= rCheckInEnd)
      AND (rCheckOutBgn IS NULL OR CheckOutTm >= rCheckOutBgn) AND (rCheckOutEnd IS NULL OR CheckOutTm <= rCheckOutEnd)
    ORDER BY id DESC;
END$$

-- The entries and exits of the card rcdCode, newest first.
CREATE PROCEDURE CardInOutInfo_Tao(rcdCode varchar(50))
BEGIN
    SELECT * FROM TmpCdInOutInfoTemp WHERE cd_id = rcdCode ORDER BY inTm DESC;
END$$
DELIMITER ;
