DELIMITER $$
-- A top-up of a monthly card, with the period it buys. 0.
CREATE PROCEDURE MonCdAddMonInfoTemp_ADD_Li(rcdId varchar(50), rdoTm datetime, rshouldPay decimal(18,2), rrealPay decimal(18,2),
    rPresentPay decimal(18,2), rcashierCode varchar(10), rpayPcAdr varchar(50), rst_tm datetime, rov_tm datetime, rdealStyle int)
BEGIN
    INSERT INTO MonCdAddMonInfoTemp (cdId, doTm, shouldPay, realPay, PresentPay, cashierCode, payPcAdr, st_tm, ov_tm, dealStyle)
    VALUES (rcdId, rdoTm, rshouldPay, rrealPay, rPresentPay, rcashierCode, rpayPcAdr, rst_tm, rov_tm, rdealStyle);
    SELECT 0;
END$$
DELIMITER ;
