DELIMITER $$
-- Each write gives the number of rows it changed as its first cell.
CREATE PROCEDURE PcVideoConnDev_ADD_YS(rpcAdr varchar(50), rvideoCode varchar(10), rdevAdr varchar(50))
BEGIN
    INSERT INTO PcVideoConnDev (pcAdr, videoCode, devAdr) VALUES (rpcAdr, rvideoCode, rdevAdr);
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE PcVideoConnDev_Update_YS(rid int, rpcAdr varchar(50), rvideoCode varchar(10), rdevAdr varchar(50))
BEGIN
    UPDATE PcVideoConnDev SET pcAdr = rpcAdr, videoCode = rvideoCode, devAdr = rdevAdr WHERE id = rid;
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE PcVideoConnDev_Update_YS_Tao(rstate int, rpcAdr varchar(50), rdevAdr varchar(50))
BEGIN
    UPDATE PcVideoConnDev SET state = rstate WHERE pcAdr = rpcAdr AND devAdr = rdevAdr;
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE PcVideoConnDev_Delete_YS(rid int)
BEGIN
    DELETE FROM PcVideoConnDev WHERE id = rid;
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE PcVideoConnDev_GetList_YS(rpcAdr varchar(50))
BEGIN
    SELECT id, pcAdr, videoCode, devAdr, state FROM PcVideoConnDev WHERE pcAdr = rpcAdr ORDER BY id;
END$$

CREATE PROCEDURE PcVideoConnDev_GetList_Tao(rGateAdr varchar(50))
BEGIN
    SELECT id, pcAdr, videoCode, devAdr, state FROM PcVideoConnDev WHERE devAdr = rGateAdr ORDER BY id;
END$$
DELIMITER ;
