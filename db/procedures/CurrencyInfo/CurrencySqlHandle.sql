DELIMITER $$
CREATE PROCEDURE Currency_GetList_MV()
BEGIN
    SELECT currencyID, currencyName, currencySymbol, exchangeRate, isMajor, addMsg1, addMsg2, addMsg3, devDownAdr
    FROM Currency ORDER BY currencyName;
END$$

CREATE PROCEDURE Currency_GetListByName_PQ()
BEGIN
    SELECT currencyID, currencyName, currencySymbol, exchangeRate, isMajor, addMsg1, addMsg2, addMsg3, devDownAdr
    FROM Currency ORDER BY currencyName;
END$$

CREATE PROCEDURE Currency_ADDByName2_RX(rCurrencyName varchar(50), risMajor int)
BEGIN
    INSERT INTO Currency (currencyID, currencyName, isMajor) VALUES (UUID(), rCurrencyName, risMajor);
    SELECT 0;
END$$

CREATE PROCEDURE Currency_ADDByName_RX(rCurrencyName varchar(50), risMajor int, rexchangeRate decimal(18,4), rcurrencySymbol varchar(50))
BEGIN
    INSERT INTO Currency (currencyID, currencyName, isMajor, exchangeRate, currencySymbol)
    VALUES (UUID(), rCurrencyName, risMajor, rexchangeRate, rcurrencySymbol);
    SELECT 0;
END$$

CREATE PROCEDURE Currency_NewADD_RX(rCurrencyName varchar(50), risMajor int, rexchangeRate decimal(18,4), rcurrencySymbol varchar(50))
BEGIN
    INSERT INTO Currency (currencyID, currencyName, isMajor, exchangeRate, currencySymbol)
    VALUES (UUID(), rCurrencyName, risMajor, rexchangeRate, rcurrencySymbol);
    SELECT 0;
END$$

CREATE PROCEDURE Currency_Detele_RX(rcurrencyID varchar(50))
BEGIN
    DELETE FROM Currency WHERE currencyID = rcurrencyID;
    SELECT 0;
END$$

CREATE PROCEDURE Currency_NewDetele_RX()
BEGIN
    DELETE FROM Currency;
    SELECT 0;
END$$

CREATE PROCEDURE Currency_UPdate_RX(rCurrencyName varchar(50), risMajor int, rexchangeRate decimal(18,4), rCurrencyID varchar(50))
BEGIN
    UPDATE Currency SET currencyName = rCurrencyName, isMajor = risMajor, exchangeRate = rexchangeRate
    WHERE currencyID = rCurrencyID;
    SELECT 0;
END$$

CREATE PROCEDURE Currency_UPdate2_RX(rCurrencyName varchar(50), risMajor int, rCurrencyID varchar(50))
BEGIN
    UPDATE Currency SET currencyName = rCurrencyName, isMajor = risMajor WHERE currencyID = rCurrencyID;
    SELECT 0;
END$$

CREATE PROCEDURE Currency_ADD_downDevAdr_MV(rdevAdr varchar(10), rcurrencyID varchar(50))
BEGIN
    UPDATE Currency SET devDownAdr = rdevAdr WHERE currencyID = rcurrencyID;
    SELECT 0;
END$$
DELIMITER ;
