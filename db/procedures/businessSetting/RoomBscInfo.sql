DELIMITER $$
CREATE PROCEDURE RoomBscinfo_Exists_Ma(rroomName varchar(50))
BEGIN
    SELECT COUNT(*) > 0 FROM RoomBscInfo WHERE roomName = rroomName;
END$$

CREATE PROCEDURE RoomBscInfo_ADD_Ma(OUT rid int, rkd_id int, rroomName varchar(50), rroomStatus varchar(30))
BEGIN
    INSERT INTO RoomBscInfo (kd_id, roomName, roomStatus) VALUES (rkd_id, rroomName, rroomStatus);
    SET rid = LAST_INSERT_ID();
END$$

CREATE PROCEDURE RoomBscInfo_Update_Ma(rid int, rkd_id int, rroomName varchar(50), rroomStatus varchar(30))
BEGIN
    UPDATE RoomBscInfo SET kd_id = rkd_id, roomName = rroomName, roomStatus = rroomStatus WHERE id = rid;
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE RoomBscInfo_UpdateStatus_Ma(rroomName varchar(50), rstatus varchar(10))
BEGIN
    UPDATE RoomBscInfo SET roomStatus = rstatus WHERE roomName = rroomName;
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE RoomBscInfo_Delete_Ma(rid int)
BEGIN
    DELETE FROM RoomBscInfo WHERE id = rid;
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE RoomBscinfo_GetModel_Ma(rid int)
BEGIN
    SELECT id, kd_id, roomName, roomStatus FROM RoomBscInfo WHERE id = rid;
END$$

CREATE PROCEDURE RoomBscinfo_GetList_Ma()
BEGIN
    SELECT b.id, b.kd_id, k.name AS kd_name, b.roomName, b.roomStatus
    FROM RoomBscInfo b LEFT JOIN RoomKdInfo k ON k.id = b.kd_id ORDER BY b.id;
END$$

CREATE PROCEDURE RoomBscinfo_GetStatus_Ma(rroomStatus varchar(10))
BEGIN
    SELECT id, kd_id, roomName, roomStatus FROM RoomBscInfo WHERE roomStatus = rroomStatus ORDER BY id;
END$$

-- rroomType is the room kind's id, as GetRoomName passes it.
CREATE PROCEDURE RoomBscinfo_GetStatusByType_Ma(rroomStatus varchar(10), rroomType varchar(30))
BEGIN
    SELECT id, kd_id, roomName, roomStatus FROM RoomBscInfo WHERE roomStatus = rroomStatus AND kd_id = rroomType ORDER BY id;
END$$

CREATE PROCEDURE RoomBscinfo_GetRoomByType_Tao(rid int)
BEGIN
    SELECT id, roomName FROM RoomBscInfo WHERE kd_id = rid ORDER BY id;
END$$

CREATE PROCEDURE RoomBscinfo_GetStatusByName_Tao(rroomName varchar(50))
BEGIN
    SELECT roomStatus FROM RoomBscInfo WHERE roomName = rroomName;
END$$
DELIMITER ;
