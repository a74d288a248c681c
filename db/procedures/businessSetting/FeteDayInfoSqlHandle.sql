DELIMITER $$
CREATE PROCEDURE FeteDayInfo_Exists_Li(rtheDay varchar(50))
BEGIN
    SELECT COUNT(*) > 0 FROM FeteDayInfo WHERE theDay = rtheDay;
END$$

CREATE PROCEDURE FeteDayInfo_ADD_C_WJ(rtheDay varchar(20), rname varchar(50), rDiscount decimal(18,2), rParkID varchar(45))
BEGIN
    INSERT INTO FeteDayInfo (theDay, name, Discount, ParkID) VALUES (rtheDay, rname, rDiscount, rParkID);
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE FeteDayInfo_Update_Li(rtheDay varchar(20), rname varchar(50), rDiscount decimal(18,2))
BEGIN
    UPDATE FeteDayInfo SET name = rname, Discount = rDiscount WHERE theDay = rtheDay;
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE FeteDayInfo_GetList_Li(rname varchar(255))
BEGIN
    SELECT theDay, name, Discount, ParkID FROM FeteDayInfo WHERE IFNULL(rname, '') = '' OR name = rname ORDER BY theDay;
END$$

CREATE PROCEDURE FeteDayInfo_GetListByParkID_ZZW(rParkID varchar(255))
BEGIN
    SELECT theDay, name, Discount, ParkID FROM FeteDayInfo WHERE ParkID = rParkID ORDER BY theDay;
END$$

CREATE PROCEDURE FeteDayInfo_GetModel_Tao(rDay varchar(255))
BEGIN
    SELECT theDay, name, Discount, ParkID FROM FeteDayInfo WHERE theDay = rDay;
END$$

CREATE PROCEDURE GetServerTime_Tao()
BEGIN
    SELECT NOW() AS ServerTime;
END$$

CREATE PROCEDURE FeteDayInfo_Delete_C_Tao(rtheDay varchar(50), rparkID varchar(50))
BEGIN
    DELETE FROM FeteDayInfo WHERE theDay = rtheDay AND ParkID = rparkID;
    SELECT ROW_COUNT();
END$$
DELIMITER ;
