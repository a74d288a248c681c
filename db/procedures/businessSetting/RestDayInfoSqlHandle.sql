DELIMITER $$
CREATE PROCEDURE RestDayInfo_ADD_C_WJ(rSunday varchar(10), rMonday varchar(10), rTuesday varchar(10), rWednesday varchar(10),
    rThursday varchar(10), rFriday varchar(10), rSaturday varchar(10), rParkID varchar(100), rRestID varchar(100))
BEGIN
    INSERT INTO RestDayInfo (RestID, Sunday, Monday, Tuesday, Wednesday, Thursday, Friday, Saturday, ParkID)
    VALUES (rRestID, rSunday, rMonday, rTuesday, rWednesday, rThursday, rFriday, rSaturday, rParkID);
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE RestDayInfo_Update_C_WJ(rSunday varchar(10), rMonday varchar(10), rTuesday varchar(10), rWednesday varchar(10),
    rThursday varchar(10), rFriday varchar(10), rSaturday varchar(10), rParkID varchar(100), rRestID varchar(100))
BEGIN
    UPDATE RestDayInfo SET Sunday = rSunday, Monday = rMonday, Tuesday = rTuesday, Wednesday = rWednesday, Thursday = rThursday,
        Friday = rFriday, Saturday = rSaturday, ParkID = rParkID
    WHERE RestID = rRestID;
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE RestDayInfo_GetList_Li()
BEGIN
    SELECT RestID, Sunday, Monday, Tuesday, Wednesday, Thursday, Friday, Saturday, ParkID FROM RestDayInfo ORDER BY RestID;
END$$

CREATE PROCEDURE RestDayInfo_GetList_Li_EN()
BEGIN
    CALL RestDayInfo_GetList_Li();
END$$

CREATE PROCEDURE RestDayInfo_GetList_Li_CH()
BEGIN
    CALL RestDayInfo_GetList_Li();
END$$

CREATE PROCEDURE RestDayInfo_GetListByParkID_ZZW_CH(rParkID varchar(100))
BEGIN
    SELECT RestID, Sunday, Monday, Tuesday, Wednesday, Thursday, Friday, Saturday, ParkID FROM RestDayInfo
    WHERE ParkID = rParkID ORDER BY RestID;
END$$

CREATE PROCEDURE RestDayInfo_GetListByParkID_ZZW_EN(rParkID varchar(100))
BEGIN
    CALL RestDayInfo_GetListByParkID_ZZW_CH(rParkID);
END$$
DELIMITER ;
