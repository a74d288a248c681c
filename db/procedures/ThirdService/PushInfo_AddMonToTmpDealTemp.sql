DELIMITER $$
-- also called by src/sysSetting/ParkSqlHandle.cs (GetList); PushInfo_AreaSpaceInfo reads it too. The push takes
-- the first park's PMSID.
CREATE PROCEDURE Park_GetList_Li()
BEGIN
    SELECT * FROM park ORDER BY PMSID;
END$$
DELIMITER ;
