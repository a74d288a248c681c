DELIMITER $$
CREATE PROCEDURE CommunicateDevManager_Exists_TY(rdevAdr varchar(50))
BEGIN
    SELECT IF(COUNT(*) > 0, 1, 0) FROM CommunicateDevManager WHERE devAdr = rdevAdr;
END$$

CREATE PROCEDURE CommunicateDevManager_ADD_TY(rdevAdr varchar(10), rdevIP varchar(20), rdevType varchar(10))
BEGIN
    INSERT INTO CommunicateDevManager (devAdr, devIP, devType) VALUES (rdevAdr, rdevIP, rdevType);
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE CommunicateDevManager_Update_TY(rdevAdr varchar(10), rdevIP varchar(20), rdevType varchar(10))
BEGIN
    UPDATE CommunicateDevManager SET devIP = rdevIP, devType = rdevType WHERE devAdr = rdevAdr;
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE CommunicateDevManager_Delete_TY(rdevAdr varchar(50))
BEGIN
    DELETE FROM CommunicateDevManager WHERE devAdr = rdevAdr;
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE CommunicateDevManager_GetModel_TY(rdevAdr varchar(50))
BEGIN
    SELECT devAdr, devIP, devType FROM CommunicateDevManager WHERE devAdr = rdevAdr;
END$$

CREATE PROCEDURE CommunicateDevManager_GetLists_TY()
BEGIN
    SELECT devAdr, devIP, devType FROM CommunicateDevManager ORDER BY devAdr;
END$$

CREATE PROCEDURE CommunicateDevManager_GetTypeByIP_TY(rdevIP varchar(50))
BEGIN
    SELECT devType, devAdr FROM CommunicateDevManager WHERE devIP = rdevIP;
END$$

CREATE PROCEDURE CommunicateDevManager_GetModelByType_Tao(rdevType varchar(50))
BEGIN
    SELECT devIP, devAdr, devType FROM CommunicateDevManager WHERE devType = rdevType ORDER BY devAdr;
END$$

-- The IP of the video server of a device: the communication device whose address is the PC that the
-- device's video is linked to (PcVideoConnDev).
CREATE PROCEDURE Device_GetVedioServerIp_LI(rdevAdr varchar(50))
BEGIN
    SELECT c.devIP FROM PcVideoConnDev p JOIN CommunicateDevManager c ON c.devAdr = p.pcAdr
    WHERE p.devAdr = rdevAdr ORDER BY p.id LIMIT 1;
END$$
DELIMITER ;
