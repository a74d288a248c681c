DELIMITER $$
CREATE PROCEDURE UP_MonCdLimitTmInfo_Exists(rid int)
BEGIN
    SELECT COUNT(*) > 0 FROM MonCdLimitTmInfo WHERE id = rid;
END$$

CREATE PROCEDURE MonCdLimitTmInfo_ADD_C_WJ(rkd_id int, rSunday varchar(50), rMonday varchar(50), rTuesday varchar(50), rWednesday varchar(50),
    rThursday varchar(50), rFriday varchar(50), rSaturday varchar(50), rLimDay varchar(50), rparkId varchar(45))
BEGIN
    INSERT INTO MonCdLimitTmInfo (kd_id, Sunday, Monday, Tuesday, Wednesday, Thursday, Friday, Saturday, LimDay, ParkID)
    VALUES (rkd_id, rSunday, rMonday, rTuesday, rWednesday, rThursday, rFriday, rSaturday, rLimDay, rparkId);
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE MonCdLimitTmInfo_Update_Tao(rkd_id int, rSunday varchar(50), rMonday varchar(50), rTuesday varchar(50), rWednesday varchar(50),
    rThursday varchar(50), rFriday varchar(50), rSaturday varchar(50), rLimDay varchar(50))
BEGIN
    UPDATE MonCdLimitTmInfo SET Sunday = rSunday, Monday = rMonday, Tuesday = rTuesday, Wednesday = rWednesday, Thursday = rThursday,
        Friday = rFriday, Saturday = rSaturday, LimDay = rLimDay
    WHERE kd_id = rkd_id;
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE UP_MonCdLimitTmInfo_Delete(rid int)
BEGIN
    DELETE FROM MonCdLimitTmInfo WHERE id = rid;
END$$

-- Also read by MonCdKdInfoSqlHandle.GetLimList (rkd_id, the whole row as a table).
CREATE PROCEDURE MonCdLimitTmInfo_GetModel_Tao(rkd_id int)
BEGIN
    SELECT * FROM MonCdLimitTmInfo WHERE kd_id = rkd_id ORDER BY id;
END$$
DELIMITER ;
