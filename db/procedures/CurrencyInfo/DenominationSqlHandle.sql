DELIMITER $$
CREATE PROCEDURE Denomination_GetList_RX(rCurrencyName varchar(50), rCurrencyID varchar(50), rtype varchar(10), rcurrencyType varchar(10))
BEGIN
    SELECT d.denominationID, d.currencyId, d.type, d.currencyType, d.denomination, d.isAvailable, d.addMsg1, d.addMsg2, d.addMsg3
    FROM Denomination d JOIN Currency c ON c.currencyID = d.currencyId
    WHERE (IFNULL(rCurrencyName, '') = '' OR c.currencyName = rCurrencyName)
      AND (IFNULL(rCurrencyID, '') = '' OR d.currencyId = rCurrencyID)
      AND (IFNULL(rtype, '') = '' OR d.type = rtype)
      AND (IFNULL(rcurrencyType, '') = '' OR d.currencyType = rcurrencyType)
    ORDER BY d.denomination DESC;
END$$

CREATE PROCEDURE Denomination_NewADD_RX(rCurrencyID varchar(50), rtype varchar(10), rcurrencyType varchar(10), risAvailable int, rdenomination varchar(20))
BEGIN
    INSERT INTO Denomination (denominationID, currencyId, type, currencyType, isAvailable, denomination)
    VALUES (UUID(), rCurrencyID, rtype, rcurrencyType, risAvailable, rdenomination);
    SELECT 0;
END$$

CREATE PROCEDURE Denomination_DELETE_RX(rCurrencyID varchar(50), rtype varchar(10), rcurrencyType varchar(10), rdenomination decimal(18,2))
BEGIN
    DELETE FROM Denomination
    WHERE currencyId = rCurrencyID AND type = rtype AND currencyType = rcurrencyType AND denomination = rdenomination;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

CREATE PROCEDURE Denomination_ADD_downDevAdr_MV(rdevAdr varchar(10), rdenominationID varchar(50))
BEGIN
    UPDATE Denomination SET devDownAdr = rdevAdr WHERE denominationID = rdenominationID;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

CREATE PROCEDURE Denomination_GetListID_HN(rtype varchar(10), rcurrencyType varchar(10), rdenomination decimal(18,2))
BEGIN
    SELECT denominationID FROM Denomination
    WHERE type = rtype AND currencyType = rcurrencyType AND denomination = rdenomination;
END$$

CREATE PROCEDURE Get_DenominationCheck_MV()
BEGIN
    SELECT d.denominationID, c.currencyName, c.currencySymbol, d.type, d.currencyType, d.denomination, d.isAvailable, d.devDownAdr
    FROM Denomination d JOIN Currency c ON c.currencyID = d.currencyId
    ORDER BY c.currencyName, d.currencyType, d.denomination;
END$$
DELIMITER ;
