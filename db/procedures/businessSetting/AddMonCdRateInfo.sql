DELIMITER $$
CREATE PROCEDURE AddMonCdRateInfo_Exists(rid int)
BEGIN
    SELECT COUNT(*) > 0 FROM AddMonCdRateInfo WHERE id = rid;
END$$

CREATE PROCEDURE AddMonCdRateInfo_ADD_Tao(OUT rid int, rAddMonKindID varchar(50), rStartTm int, rEndTm int, rRate varchar(50), rAddMsg varchar(50))
BEGIN
    INSERT INTO AddMonCdRateInfo (AddMonKindID, StartTm, EndTm, Rate, AddMsg) VALUES (rAddMonKindID, rStartTm, rEndTm, rRate, rAddMsg);
    SET rid = LAST_INSERT_ID();
END$$

CREATE PROCEDURE AddMonCdRateInfo_Update_Tao(rid int, rAddMonKindID varchar(50), rStartTm int, rEndTm int, rRate varchar(50), rAddMsg varchar(50))
BEGIN
    UPDATE AddMonCdRateInfo SET AddMonKindID = rAddMonKindID, StartTm = rStartTm, EndTm = rEndTm, Rate = rRate, AddMsg = rAddMsg
    WHERE id = rid;
END$$

CREATE PROCEDURE AddMonCdRateInfo_Delete_Tao(rid int)
BEGIN
    DELETE FROM AddMonCdRateInfo WHERE id = rid;
END$$

CREATE PROCEDURE AddMonCdRateInfo_GetModel(rid int)
BEGIN
    SELECT id, AddMonKindID, StartTm, EndTm, Rate, AddMsg FROM AddMonCdRateInfo WHERE id = rid;
END$$

CREATE PROCEDURE AddMonCdRateInfo_GetList_Tao(rKind varchar(50))
BEGIN
    SELECT id, AddMonKindID, StartTm, EndTm, Rate, AddMsg FROM AddMonCdRateInfo WHERE AddMonKindID = rKind ORDER BY StartTm;
END$$

-- The rate whose period of the kind holds the given time.
CREATE PROCEDURE AddMonCdRateInfo_GetRateByInTm_Tao(rKind varchar(50), rInTm int)
BEGIN
    SELECT id, AddMonKindID, StartTm, EndTm, Rate, AddMsg FROM AddMonCdRateInfo
    WHERE AddMonKindID = rKind AND StartTm <= rInTm AND EndTm >= rInTm
    ORDER BY StartTm LIMIT 1;
END$$

CREATE PROCEDURE AddMonCdRateInfo_GetRateByBgnAndEnd_Tao(rKind varchar(50), rbgn int, rend int)
BEGIN
    SELECT id, AddMonKindID, StartTm, EndTm, Rate, AddMsg FROM AddMonCdRateInfo
    WHERE AddMonKindID = rKind AND StartTm = rbgn AND EndTm = rend LIMIT 1;
END$$
DELIMITER ;
