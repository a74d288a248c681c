DELIMITER $$
CREATE PROCEDURE PushInfo_T_PAK_Parkinglot_Cloud_XN(rParkinglotID varchar(10))
BEGIN
    SELECT * FROM T_PAK_Parkinglot WHERE ParkinglotID = rParkinglotID ORDER BY ID;
END$$
DELIMITER ;
