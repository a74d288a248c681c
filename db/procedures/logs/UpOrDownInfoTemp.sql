DELIMITER $$
-- One message between the upper and lower machines; one row affected.
CREATE PROCEDURE UpOrDownInfoTemp_ADD_YS(rsrcAdr varchar(50), raimAdr varchar(50), rorderData varchar(10), rdoTm datetime,
    rupDownTag int)
BEGIN
    INSERT INTO UpOrDownInfoTemp (srcAdr, aimAdr, orderData, doTm, upDownTag)
    VALUES (rsrcAdr, raimAdr, rorderData, rdoTm, rupDownTag);
END$$
DELIMITER ;
