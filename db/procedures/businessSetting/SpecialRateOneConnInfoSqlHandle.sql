DELIMITER $$
-- Periods of a special fee rule (father_id), in order perOrder.
CREATE PROCEDURE SpecialRateOneConnInfo_Exists_Li(rfather_id int, rperOrder int)
BEGIN
    SELECT COUNT(*) FROM SpecialRateOneConnInfo WHERE father_id = rfather_id AND perOrder = rperOrder;
END$$

CREATE PROCEDURE SpecialRateOneConnInfo_ADD_Li(OUT rid int, rfather_id int, rperTm int, rperMon float, rperOrder int)
BEGIN
    INSERT INTO SpecialRateOneConnInfo (father_id, perTm, perMon, perOrder) VALUES (rfather_id, rperTm, rperMon, rperOrder);
    SET rid = LAST_INSERT_ID();
END$$

-- First cell: 1 when the period was updated, 0 when there is none of that id.
CREATE PROCEDURE SpecialRateOneConnInfo_Update_Li(rid int, rfather_id int, rperTm int, rperMon float, rperOrder int)
BEGIN
    UPDATE SpecialRateOneConnInfo SET father_id = rfather_id, perTm = rperTm, perMon = rperMon, perOrder = rperOrder WHERE id = rid;
    SELECT ROW_COUNT();
END$$

-- First cell: 1 when the period was deleted, 0 when there is none of that id.
CREATE PROCEDURE SpecialRateOneConnInfo_Delete_Li(rid int)
BEGIN
    DELETE FROM SpecialRateOneConnInfo WHERE id = rid;
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE SpecialRateOneConnInfo_GetList_Li(rfather_id int)
BEGIN
    SELECT * FROM SpecialRateOneConnInfo WHERE father_id = rfather_id ORDER BY perOrder, id;
END$$

CREATE PROCEDURE SpecialRateOneConnInfo_ADD_Cloud_Tao(OUT rid int, rfather_id int, rperTm int, rperMon float, rperOrder int,
    rRateOneID varchar(20))
BEGIN
    INSERT INTO SpecialRateOneConnInfo (father_id, perTm, perMon, perOrder, RateOneId)
    VALUES (rfather_id, rperTm, rperMon, rperOrder, rRateOneID);
    SET rid = LAST_INSERT_ID();
END$$

-- The period keeps the id it is given (0: a new one); first cell 1 when it was added.
CREATE PROCEDURE SpecialRateOneConnInfo_ADD_Cloud_Tao_WBM(rid int, rfather_id int, rperTm int, rperMon float, rperOrder int,
    rRateOneID varchar(20))
BEGIN
    INSERT INTO SpecialRateOneConnInfo (id, father_id, perTm, perMon, perOrder, RateOneId)
    VALUES (rid, rfather_id, rperTm, rperMon, rperOrder, rRateOneID);
    SELECT ROW_COUNT();
END$$
DELIMITER ;
