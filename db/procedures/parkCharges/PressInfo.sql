DELIMITER $$
-- The last capture of each lane device, the queued-vehicle flag of a lane and the loops of the lane controller.
-- The capture of the device rdevAdr, written over its last one.
CREATE PROCEDURE PressInfo_Update_C_WJ(rdevAdr varchar(20), rpicAdr varchar(100), rcarNum varchar(20), rparkId varchar(45))
BEGIN
    IF EXISTS (SELECT 1 FROM PressInfo WHERE devAdr = rdevAdr) THEN
        UPDATE PressInfo SET picAdr = rpicAdr, carNum = rcarNum, ParkID = rparkId WHERE devAdr = rdevAdr;
    ELSE
        INSERT INTO PressInfo (devAdr, picAdr, carNum, ParkID) VALUES (rdevAdr, rpicAdr, rcarNum, rparkId);
    END IF;
END$$

CREATE PROCEDURE PressInfo_Delete_Tao(rdevAdr varchar(20))
BEGIN
    DELETE FROM PressInfo WHERE devAdr = rdevAdr;
END$$

CREATE PROCEDURE UP_PressInfo_Delete(rid int)
BEGIN
    DELETE FROM PressInfo WHERE id = rid;
END$$

CREATE PROCEDURE PressInfo_GetModel_Ma(rdevAdr varchar(20))
BEGIN
    SELECT * FROM PressInfo WHERE devAdr = rdevAdr ORDER BY id DESC LIMIT 1;
END$$

CREATE PROCEDURE PressInfo_GetModelByCarNo_Tao(rinCarNo varchar(20))
BEGIN
    SELECT * FROM PressInfo WHERE carNum = rinCarNo ORDER BY id DESC LIMIT 1;
END$$

-- The loop rindex reports the status rp_status; rdevadr gives back the lane device of that loop.
CREATE PROCEDURE LoopInfo_Add_Ma(OUT rdevadr varchar(20), rindex int, rp_status varchar(2))
BEGIN
    INSERT INTO LoopInfo (loopIndex, p_status) VALUES (rindex, rp_status) ON DUPLICATE KEY UPDATE p_status = rp_status;
    SELECT devAdr INTO rdevadr FROM LoopInfo WHERE loopIndex = rindex;
END$$

-- The lane device and status of the loop rindex while it is in the status rp_status.
CREATE PROCEDURE LoopInfo_GetModel_Ma(rindex smallint, rp_status varchar(10))
BEGIN
    SELECT devAdr, p_status FROM LoopInfo WHERE loopIndex = rindex AND p_status = rp_status;
END$$

CREATE PROCEDURE PressVehicles_Add_Tao(rdevAdr varchar(20), risPress varchar(2))
BEGIN
    REPLACE INTO PressVehicles (devAdr, isPress) VALUES (rdevAdr, risPress);
END$$

CREATE PROCEDURE PressVehicles_GetModel_Tao(rdevAdr varchar(20))
BEGIN
    SELECT isPress FROM PressVehicles WHERE devAdr = rdevAdr;
END$$

CREATE PROCEDURE PressVehicles_Delete_Tao(rdevAdr varchar(20))
BEGIN
    DELETE FROM PressVehicles WHERE devAdr = rdevAdr;
END$$
DELIMITER ;
