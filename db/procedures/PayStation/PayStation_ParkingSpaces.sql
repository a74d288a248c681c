DELIMITER $$
-- The free spaces (never below 0 an area) of the areas of the pay station's parking area, as text; NULL for an
-- unknown station.
CREATE PROCEDURE ParkingSpaces_Get_LK(rPcAdr varchar(50), OUT rSpacesInfo varchar(50))
BEGIN
    SELECT CAST(SUM(GREATEST(a.maxCarNum - a.curCarNum, 0)) AS char) INTO rSpacesInfo
    FROM PayStation p JOIN AreaKd1 a ON a.ParkingAreaID = p.ParkingAreaID
    WHERE p.PayStationID = rPcAdr;
END$$
DELIMITER ;
