DELIMITER $$
-- Distributors.
CREATE PROCEDURE TradeCompany_Exists_TW(rcode varchar(50))
BEGIN
    SELECT COUNT(*) FROM TradeCompany WHERE code = rcode;
END$$

CREATE PROCEDURE TradeCompany_ADD_TW(OUT rid int, rcode varchar(50), rname varchar(50), rphone varchar(50), raddress varchar(50),
    rgetDiscount decimal(18,2), rallAddMon decimal(18,2), rallPayMon decimal(18,2), rleftMon decimal(18,2), rdiscountReel int)
BEGIN
    INSERT INTO TradeCompany (code, name, phone, address, getDiscount, allAddMon, allPayMon, leftMon, discountReel)
    VALUES (rcode, rname, rphone, raddress, IFNULL(rgetDiscount, 0), IFNULL(rallAddMon, 0), IFNULL(rallPayMon, 0),
        IFNULL(rleftMon, 0), IFNULL(rdiscountReel, 0));
    SET rid = LAST_INSERT_ID();
END$$

CREATE PROCEDURE TradeCompany_Update_TW(rid int, rcode varchar(50), rname varchar(50), rphone varchar(50), raddress varchar(50),
    rgetDiscount decimal(18,2), rallAddMon decimal(18,2), rallPayMon decimal(18,2), rleftMon decimal(18,2), rdiscountReel int)
BEGIN
    UPDATE TradeCompany SET code = rcode, name = rname, phone = rphone, address = raddress, getDiscount = IFNULL(rgetDiscount, 0),
        allAddMon = IFNULL(rallAddMon, 0), allPayMon = IFNULL(rallPayMon, 0), leftMon = IFNULL(rleftMon, 0),
        discountReel = IFNULL(rdiscountReel, 0)
    WHERE id = rid;
END$$

-- First cell: 1 when the distributor was deleted, 0 when there is none of that id.
CREATE PROCEDURE TradeCompany_Delete_TW(rid int)
BEGIN
    DELETE FROM TradeCompany WHERE id = rid;
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE TradeCompany_GetModel_TW(rcode varchar(50))
BEGIN
    SELECT * FROM TradeCompany WHERE code = rcode;
END$$

CREATE PROCEDURE TradeCompany_GetList_TW()
BEGIN
    SELECT * FROM TradeCompany ORDER BY id;
END$$
DELIMITER ;
