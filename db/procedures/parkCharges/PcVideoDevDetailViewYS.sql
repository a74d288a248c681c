DELIMITER $$
-- A PC's video devices with their lanes; lanes issue tickets at the entries (出票机) and check them at the exits (验票机).
CREATE PROCEDURE PcVideoDevDetailViewYS_GetAllInVideo_YS(rpcAdr varchar(50))
BEGIN
    SELECT v.id, v.pcAdr, v.videoCode, v.devAdr, v.state, d.devName, d.devWay, d.devTag
    FROM PcVideoConnDev v LEFT JOIN DevConnDevInfo d ON d.devAdr = v.devAdr WHERE v.pcAdr = rpcAdr ORDER BY v.videoCode, v.id;
END$$

-- Only the devices of entry and exit lanes.
CREATE PROCEDURE PcVideoDevDetailViewYS_GetAllVideo_Tao(rpcAdr varchar(50))
BEGIN
    SELECT v.id, v.pcAdr, v.videoCode, v.devAdr, v.state, d.devName, d.devWay, d.devTag
    FROM PcVideoConnDev v JOIN DevConnDevInfo d ON d.devAdr = v.devAdr
    WHERE v.pcAdr = rpcAdr AND d.devTag IN ('出票机', '验票机') ORDER BY v.videoCode, v.id;
END$$

CREATE PROCEDURE PcVideoDevDetailViewYS_GetAllOutVideo_YS(rpcAdr varchar(50))
BEGIN
    SELECT v.id, v.pcAdr, v.videoCode, v.devAdr, v.state, d.devName, d.devWay, d.devTag
    FROM PcVideoConnDev v JOIN DevConnDevInfo d ON d.devAdr = v.devAdr
    WHERE v.pcAdr = rpcAdr AND d.devTag = '验票机' ORDER BY v.videoCode, v.id;
END$$

-- The video device code and the lane of a lane device.
CREATE PROCEDURE PcVideoConnDev_GetVideoID_Tao(rdevAdr varchar(50))
BEGIN
    SELECT v.videoCode, v.devAdr, v.pcAdr, d.devName, d.devWay
    FROM PcVideoConnDev v LEFT JOIN DevConnDevInfo d ON d.devAdr = v.devAdr WHERE v.devAdr = rdevAdr ORDER BY v.id;
END$$
DELIMITER ;
