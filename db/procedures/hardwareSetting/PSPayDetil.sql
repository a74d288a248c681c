DELIMITER $$
-- rID gets the new row's id; the first cell is 0 on success.
CREATE PROCEDURE PSPayDetil_ADD_TY(OUT rID int, rPSPayDetilID varchar(50), rTradingID varchar(50), rPayTm datetime,
    rShouldPay decimal(18,2), rRealPay decimal(18,2), rOddChange decimal(18,2), rR_Bill1 int, rR_Bill5 int, rR_Bill10 int,
    rR_Bill20 int, rR_Bill50 int, rR_Bill100 int, rR_Bill500 int, rR_Coin1 int, rR_Coin05 int, rC_Coin1 int, rC_Coin05 int,
    rC_Bill1 int, rC_Bill5 int, rC_Bill10 int, rC_Bill20 int, rC_Bill50 int, rC_Bill100 int, rPayMode int,
    rPayAdress varchar(50), rChargeMode int, rDataStatus int, rUpDownTime datetime, rAddMsg1 varchar(50),
    rAddMsg2 varchar(50), rAddMsg3 varchar(50))
BEGIN
    INSERT INTO PSPayDetil (PSPayDetilID, TradingID, PayTm, ShouldPay, RealPay, OddChange, R_Bill1, R_Bill5, R_Bill10,
        R_Bill20, R_Bill50, R_Bill100, R_Bill500, R_Coin1, R_Coin05, C_Coin1, C_Coin05, C_Bill1, C_Bill5, C_Bill10, C_Bill20,
        C_Bill50, C_Bill100, PayMode, PayAdress, ChargeMode, DataStatus, UpDownTime, AddMsg1, AddMsg2, AddMsg3)
    VALUES (rPSPayDetilID, rTradingID, rPayTm, rShouldPay, rRealPay, rOddChange, rR_Bill1, rR_Bill5, rR_Bill10, rR_Bill20,
        rR_Bill50, rR_Bill100, rR_Bill500, rR_Coin1, rR_Coin05, rC_Coin1, rC_Coin05, rC_Bill1, rC_Bill5, rC_Bill10, rC_Bill20,
        rC_Bill50, rC_Bill100, rPayMode, rPayAdress, rChargeMode, rDataStatus, rUpDownTime, rAddMsg1, rAddMsg2, rAddMsg3);
    SET rID = LAST_INSERT_ID();
    SELECT 0;
END$$
DELIMITER ;
