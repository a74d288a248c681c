DELIMITER $$
-- A detail of group rid: status 0.
CREATE PROCEDURE areakdgroupdetails_add_ZL(rid int, rcount varchar(10))
BEGIN
    INSERT INTO AreakdGroupDetails (id, count) VALUES (rid, rcount);
    SELECT 0;
END$$

-- The number of details of the group.
CREATE PROCEDURE areakdgroupdetails_ExitsID_ZL(rgroupid int)
BEGIN
    SELECT COUNT(*) FROM AreakdGroupDetails WHERE id = rgroupid;
END$$

CREATE PROCEDURE areakdgroupdetails_GetList_ZL(rgroupid varchar(20))
BEGIN
    SELECT id, count FROM AreakdGroupDetails WHERE id = rgroupid;
END$$

-- The details of the group when it belongs to the area named rownerArea.
CREATE PROCEDURE areakdgroupdetails_Get_ZL(rownerArea varchar(20), rgroupid int)
BEGIN
    SELECT d.id, d.count, g.groupname, a.name AS ownerArea
    FROM AreakdGroupDetails d JOIN AreakdGroup g ON g.groupid = d.id JOIN AreaKd1 a ON a.id = g.areakd1ID
    WHERE d.id = rgroupid AND a.name = rownerArea;
END$$

-- Removes the details of group rid: status 0 when there were some, else 1.
CREATE PROCEDURE areakdgroupdetails_Delete_ZL(rid int)
BEGIN
    DELETE FROM AreakdGroupDetails WHERE id = rid;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$
DELIMITER ;
