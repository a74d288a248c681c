DELIMITER $$
-- The screens of a control card: "index" is a screen's place on the card (x_index), "area" the car park area it shows.
CREATE PROCEDURE LEDInfo_ExistsByIndex_TY(rcardNum int, rindex int)
BEGIN
    SELECT EXISTS (SELECT 1 FROM LEDInfo WHERE cardAdr = rcardNum AND x_index = rindex);
END$$

CREATE PROCEDURE LEDInfo_Exists_Li(rcardAdr int)
BEGIN
    SELECT EXISTS (SELECT 1 FROM LEDInfo WHERE cardAdr = rcardAdr);
END$$

CREATE PROCEDURE LEDInfo_ExistsByArea_TY(rcardNum int, rindex int, rarea int)
BEGIN
    SELECT EXISTS (SELECT 1 FROM LEDInfo WHERE cardAdr = rcardNum AND x_index = rindex AND area = rarea);
END$$

CREATE PROCEDURE LEDInfo_ExistsByDir_TY(rcardNum int, rindex int, rarea int, rdir int)
BEGIN
    SELECT EXISTS (SELECT 1 FROM LEDInfo WHERE cardAdr = rcardNum AND x_index = rindex AND area = rarea AND direction = rdir);
END$$

CREATE PROCEDURE LEDInfo_ADD_Li(rcardAdr int, rscreeWidth int, rscreeHeight int, rname varchar(20), rdirection int, rarea int,
    rx_index int, ry_index int)
BEGIN
    INSERT INTO LEDInfo (cardAdr, screeWidth, screeHeight, name, direction, area, x_index, y_index)
    VALUES (rcardAdr, rscreeWidth, rscreeHeight, rname, rdirection, rarea, rx_index, ry_index);
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE LEDInfo_Update_Li(rcardAdr int, rscreeWidth int, rscreeHeight int, rname varchar(20), rdirection int, rarea int,
    rx_index int, ry_index int, rid int)
BEGIN
    UPDATE LEDInfo SET cardAdr = rcardAdr, screeWidth = rscreeWidth, screeHeight = rscreeHeight, name = rname, direction = rdirection,
        area = rarea, x_index = rx_index, y_index = ry_index
    WHERE id = rid;
    SELECT ROW_COUNT();
END$$

-- 0 when the screen was deleted, 1 when there is no such screen.
CREATE PROCEDURE LEDInfo_Delete_Li(rledId varchar(50))
BEGIN
    DELETE FROM LEDInfo WHERE id = rledId;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$

CREATE PROCEDURE LEDInfo_GetList_Li()
BEGIN
    SELECT * FROM LEDInfo ORDER BY cardAdr, id;
END$$

-- A device's control cards are the ControlCard rows whose addStr2 holds its address (ControlCard_Delete_addStr2_Tao).
CREATE PROCEDURE LEDInfo_GetModel_Li(rdevAdr varchar(50))
BEGIN
    SELECT l.* FROM LEDInfo l JOIN ControlCard c ON c.CardAddress = l.cardAdr WHERE c.addStr2 = rdevAdr ORDER BY l.id;
END$$

CREATE PROCEDURE CardAdr_GetListByAdr_TY(rdevAdr varchar(50))
BEGIN
    SELECT CardAddress AS cardAdr FROM ControlCard WHERE addStr2 = rdevAdr ORDER BY CardAddress;
END$$

-- Each screen with the free spaces of the area it shows.
CREATE PROCEDURE LEDInfo_GetSpaces_Tao()
BEGIN
    SELECT l.id, l.cardAdr, l.area, a.maxCarNum - a.curCarNum AS spaces FROM LEDInfo l JOIN AreaKd1 a ON a.id = l.area ORDER BY l.id;
END$$

-- The screens of a device's control cards.
CREATE PROCEDURE LEDInfo_Delete_All_Tao(rname varchar(20))
BEGIN
    DELETE FROM LEDInfo WHERE cardAdr IN (SELECT CardAddress FROM ControlCard WHERE addStr2 = rname);
    SELECT ROW_COUNT();
END$$

-- An entry/exit's screens and its control cards.
CREATE PROCEDURE LEDInfo_Delete_EntryExit_Tao(rDevAdr varchar(20))
BEGIN
    DECLARE n int;
    DELETE FROM LEDInfo WHERE cardAdr IN (SELECT CardAddress FROM ControlCard WHERE addStr2 = rDevAdr);
    SET n = ROW_COUNT();
    DELETE FROM ControlCard WHERE addStr2 = rDevAdr;
    SELECT n + ROW_COUNT();
END$$
DELIMITER ;
