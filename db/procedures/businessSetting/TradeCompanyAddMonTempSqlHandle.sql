DELIMITER $$
-- Distributors' top-ups.
CREATE PROCEDURE TradeCompanyAddMonTemp_ADD_TW(OUT rid int, rtcCode varchar(50), raddMon decimal(18,2), rpresentPay decimal(18,2),
    rrealPay decimal(18,2), rcashierCode varchar(50), rpayPcAdr varchar(50), rstatTag int)
BEGIN
    INSERT INTO TradeCompanyAddMonTemp (tcCode, addMon, presentPay, realPay, cashierCode, payPcAdr, statTag)
    VALUES (rtcCode, raddMon, rpresentPay, rrealPay, rcashierCode, rpayPcAdr, rstatTag);
    SET rid = LAST_INSERT_ID();
END$$

CREATE PROCEDURE TradeCompanyAddMonTemp_Delete_TW(rid int)
BEGIN
    DELETE FROM TradeCompanyAddMonTemp WHERE id = rid;
END$$
DELIMITER ;
