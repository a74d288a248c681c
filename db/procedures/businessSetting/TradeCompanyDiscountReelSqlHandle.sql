DELIMITER $$
-- Distributors' trial vouchers.
CREATE PROCEDURE TradeCompanyDiscountReel_ADD_TW(OUT rid int, rdrCode varchar(50), rtcCode varchar(50), rendTime datetime,
    rdiscount decimal(18,2), risUsed int, ruserCode varchar(50), rpcAdr varchar(50))
BEGIN
    INSERT INTO TradeCompanyDiscountReel (drCode, tcCode, endTime, discount, isUsed, userCode, pcAdr)
    VALUES (rdrCode, rtcCode, rendTime, rdiscount, IFNULL(risUsed, 0), ruserCode, rpcAdr);
    SET rid = LAST_INSERT_ID();
END$$

CREATE PROCEDURE TradeCompanyDiscountReel_Delete_TW(rid int, rdrCode varchar(50))
BEGIN
    DELETE FROM TradeCompanyDiscountReel WHERE id = rid AND drCode = rdrCode;
END$$
DELIMITER ;
