DELIMITER $$
-- The caller passes @-named parameters (@name, @serverID, ...), so the parameters carry those names and the
-- columns are always qualified to keep them apart.

-- The pushes with the name of their server; an empty name or table name, or a negative type, matches all.
CREATE PROCEDURE PushOperateInfo_GetList_ZL(name varchar(20), pushtablename varchar(20), pushtype int)
BEGIN
    SELECT o.*, s.Name FROM PushOperateInfo o LEFT JOIN PushServerInfo s ON s.ServerID = o.ServerID
    WHERE (IFNULL(name, '') = '' OR s.Name LIKE CONCAT('%', name, '%'))
      AND (IFNULL(pushtablename, '') = '' OR o.PushTableName = pushtablename)
      AND (IFNULL(pushtype, -1) < 0 OR o.PushType = pushtype)
    ORDER BY o.id;
END$$

CREATE PROCEDURE PushOperateInfo_Exits_ZL(serverID varchar(20), pushtablename varchar(20), pushtype int)
BEGIN
    SELECT o.id FROM PushOperateInfo o
    WHERE o.ServerID = serverID AND o.PushTableName = pushtablename AND o.PushType = pushtype;
END$$

CREATE PROCEDURE PushOperateInfo_Add_ZL(serverID varchar(20), pushtablename varchar(20), pushtype int,
    AddMessage1 varchar(50), AddMessage2 varchar(50), AddMessage3 varchar(50))
BEGIN
    INSERT INTO PushOperateInfo (ServerID, PushTableName, PushType, AddMessage1, AddMessage2, AddMessage3)
    VALUES (serverID, pushtablename, pushtype, AddMessage1, AddMessage2, AddMessage3);
END$$

CREATE PROCEDURE PushOperateInfo_Delete_ZL(id int)
BEGIN
    DELETE FROM PushOperateInfo WHERE PushOperateInfo.id = id;
END$$

-- The free spaces left at a vehicle's entry or exit, which the in/out pushes report as RemainSpace.
CREATE PROCEDURE PushLeftNumber_AddLeftNum_Tao(rserialNum varchar(50), rdealtag smallint, rleftNum smallint, rinDevAdr varchar(50))
BEGIN
    INSERT INTO PushLeftNumber (serialNum, dealtag, leftNum, inDevAdr) VALUES (rserialNum, rdealtag, rleftNum, rinDevAdr);
END$$
DELIMITER ;
