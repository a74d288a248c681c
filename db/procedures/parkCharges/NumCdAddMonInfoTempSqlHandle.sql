DELIMITER $$
-- A top-up of a count card, with the period it buys; the new id in rid and as its first cell.
CREATE PROCEDURE NumCdAddMonInfoTemp_ADD_TW(OUT rid int, rcdId varchar(50), rdoTm datetime, rshouldPay decimal(18,2),
    rrealPay decimal(18,2), rPresentPay decimal(18,2), rcashierCode varchar(10), rpayPcAdr varchar(50), rst_tm datetime,
    rov_tm datetime, rdealStyle int)
BEGIN
    INSERT INTO NumCdAddMonInfoTemp (cdId, doTm, shouldPay, realPay, PresentPay, cashierCode, payPcAdr, st_tm, ov_tm, dealStyle)
    VALUES (rcdId, rdoTm, rshouldPay, rrealPay, rPresentPay, rcashierCode, rpayPcAdr, rst_tm, rov_tm, rdealStyle);
    SET rid = LAST_INSERT_ID();
    SELECT rid;
END$$
DELIMITER ;
