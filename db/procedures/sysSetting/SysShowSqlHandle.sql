DELIMITER $$
-- Sets the settings every car park shares (the rows without a ParkID). 1 = saved, 0 = there is no such row.
CREATE PROCEDURE SysShow_Update_Li(rchgeUserInfo varchar(50), rDayStatInfo varchar(50), rsysType varchar(150),
    rnowOut varchar(100), rhis varchar(100))
BEGIN
    UPDATE SysShow SET chgeUserInfo = rchgeUserInfo, DayStatInfo = rDayStatInfo, sysType = rsysType, nowOut = rnowOut,
        his = rhis
    WHERE IFNULL(ParkID, '') = '';
    SELECT EXISTS (SELECT 1 FROM SysShow WHERE IFNULL(ParkID, '') = '');
END$$

-- Sets the settings rSysID of car park rParkID. 1 = saved, 0 = there is no such row.
CREATE PROCEDURE SysShow_UpdateByParkID_ZZW(rchgeUserInfo varchar(50), rDayStatInfo varchar(50), rsysType varchar(150),
    rnowOut varchar(100), rhis varchar(100), rSysID varchar(2), rParkID varchar(45))
BEGIN
    UPDATE SysShow SET chgeUserInfo = rchgeUserInfo, DayStatInfo = rDayStatInfo, sysType = rsysType, nowOut = rnowOut,
        his = rhis
    WHERE SysID = rSysID AND ParkID = rParkID;
    SELECT EXISTS (SELECT 1 FROM SysShow WHERE SysID = rSysID AND ParkID = rParkID);
END$$

-- The shared settings.
CREATE PROCEDURE SysShow_GetList_Li()
BEGIN
    SELECT SysID, ParkID, chgeUserInfo, DayStatInfo, sysType, nowOut, his FROM SysShow WHERE IFNULL(ParkID, '') = ''
    ORDER BY SysID;
END$$

CREATE PROCEDURE SysShow_GetListByParkID_ZZW(rParkID varchar(45))
BEGIN
    SELECT SysID, ParkID, chgeUserInfo, DayStatInfo, sysType, nowOut, his FROM SysShow WHERE ParkID = rParkID
    ORDER BY SysID;
END$$

-- 1 = added.
CREATE PROCEDURE SysShow_ADD_C_WJ(rchgeUserInfo varchar(50), rDayStatInfo varchar(50), rsysType varchar(150),
    rnowOut varchar(100), rhis varchar(100), rSysID varchar(2), rParkID varchar(45))
BEGIN
    INSERT INTO SysShow (chgeUserInfo, DayStatInfo, sysType, nowOut, his, SysID, ParkID)
    VALUES (rchgeUserInfo, rDayStatInfo, rsysType, rnowOut, rhis, rSysID, rParkID);
    SELECT ROW_COUNT();
END$$
DELIMITER ;
