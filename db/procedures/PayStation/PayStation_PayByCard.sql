DELIMITER $$
-- also called by src/PayStation/PayStationOperaSqlHandle.cs. The rates (normal, holiday, rest day) of the area the
-- entry device belongs to.
CREATE PROCEDURE GetRateByInDev_LK(rInDev varchar(50))
BEGIN
    SELECT d.devAdr, a.id AS areaKd1_id, a.name, a.nml_rateId, a.feteDay_rateId, a.restDay_rateId
    FROM DevConnDevInfo d JOIN AreaKd1 a ON a.id = d.areaKd1_id
    WHERE d.devAdr = rInDev;
END$$
DELIMITER ;
