DELIMITER $$
CREATE PROCEDURE Roomkdinfo_Exists_Ma(rname varchar(10))
BEGIN
    SELECT COUNT(*) > 0 FROM RoomKdInfo WHERE name = rname;
END$$

CREATE PROCEDURE RoomKdInfo_ADD_Ma(OUT rid int, rname varchar(10), rdevInfo varchar(100), rprice float, rdeposit float)
BEGIN
    INSERT INTO RoomKdInfo (name, devInfo, price, deposit) VALUES (rname, rdevInfo, rprice, rdeposit);
    SET rid = LAST_INSERT_ID();
END$$

-- Takes back the last room kind added: deletes the newest kind and gives its id (0 when there is none).
CREATE PROCEDURE RoomKdInfo_Delete_Tao(OUT rid int)
BEGIN
    SELECT IFNULL(MAX(id), 0) INTO rid FROM RoomKdInfo;
    DELETE FROM RoomKdInfo WHERE id = rid;
END$$

CREATE PROCEDURE RoomKdInfo_Update_Ma(rid int, rname varchar(10), rdevInfo varchar(100), rprice double, rdeposit double)
BEGIN
    UPDATE RoomKdInfo SET name = rname, devInfo = rdevInfo, price = rprice, deposit = rdeposit WHERE id = rid;
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE RoomKdInfo_Delete_Ma(rid int)
BEGIN
    DELETE FROM RoomKdInfo WHERE id = rid;
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE UP_RoomKdInfo_GetModel(rid int)
BEGIN
    SELECT id, name, devInfo, price, deposit FROM RoomKdInfo WHERE id = rid;
END$$

CREATE PROCEDURE Roomkdinfo_GetList_Ma()
BEGIN
    SELECT id, name, devInfo, price, deposit FROM RoomKdInfo ORDER BY id;
END$$
DELIMITER ;
