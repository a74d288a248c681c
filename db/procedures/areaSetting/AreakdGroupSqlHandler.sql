DELIMITER $$
-- One group; an empty id lists all groups.
CREATE PROCEDURE areakdgroup_GetList_ZL(rgroupid varchar(20))
BEGIN
    SELECT groupid, groupname, areakd1ID, isused FROM AreakdGroup
    WHERE IFNULL(rgroupid, '') = '' OR groupid = rgroupid ORDER BY groupid;
END$$

-- Status 0.
CREATE PROCEDURE areakdgroup_add_ZL(rgroupname varchar(20), rareakd1id int, risused int)
BEGIN
    INSERT INTO AreakdGroup (groupname, areakd1ID, isused) VALUES (rgroupname, rareakd1id, risused);
    SELECT 0;
END$$

-- Status 0 when the group exists (and is updated), else 1.
CREATE PROCEDURE areakdgroup_update_ZL(rgroupname varchar(20), rareakd1id int, risused int, rgroupid int)
BEGIN
    UPDATE AreakdGroup SET groupname = rgroupname, areakd1ID = rareakd1id, isused = risused WHERE groupid = rgroupid;
    SELECT IF(EXISTS(SELECT 1 FROM AreakdGroup WHERE groupid = rgroupid), 0, 1);
END$$

-- Turns the group on (isused 1): status 0 when the group exists, else 1.
CREATE PROCEDURE areakdgroup_updateState_ZL(rgroupid int)
BEGIN
    UPDATE AreakdGroup SET isused = 1 WHERE groupid = rgroupid;
    SELECT IF(EXISTS(SELECT 1 FROM AreakdGroup WHERE groupid = rgroupid), 0, 1);
END$$

-- 1 when a group of that name exists, else 0.
CREATE PROCEDURE areakdgroup_Exits_ZL(rgroupname varchar(20))
BEGIN
    SELECT IF(EXISTS(SELECT 1 FROM AreakdGroup WHERE groupname = rgroupname), 1, 0);
END$$

-- Status 0 when deleted, else 1.
CREATE PROCEDURE areakdgroup_delete_ZL(rid int)
BEGIN
    DELETE FROM AreakdGroup WHERE groupid = rid;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$
DELIMITER ;
