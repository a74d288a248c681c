DELIMITER $$
-- 1 when the user exists, else 0.
CREATE PROCEDURE Employments_Exists_Li(ruCode varchar(50))
BEGIN
    SELECT EXISTS (SELECT 1 FROM Employments WHERE uCode = ruCode);
END$$

-- The login page's check: 1 when the user exists, else 0.
CREATE PROCEDURE Employments_GetListExist_LY(ruCode varchar(50))
BEGIN
    SELECT EXISTS (SELECT 1 FROM Employments WHERE uCode = ruCode);
END$$

-- 0 = added, 1 = the code is taken.
CREATE PROCEDURE Employments_ADD_C_WJ(ruRole_id int, ruCode varchar(50), ruName varchar(50), ruPwd varchar(20),
    ruPhoto varchar(100), ruStatus int, ruAreaType int, risAdmin int, rRoleID varchar(50), rParkID varchar(45))
BEGIN
    IF EXISTS (SELECT 1 FROM Employments WHERE uCode = ruCode) THEN
        SELECT 1;
    ELSE
        INSERT INTO Employments (uRole_id, uCode, uName, uPwd, uPhoto, uStatus, uAreaType, isAdmin, RoleID, ParkID)
        VALUES (ruRole_id, ruCode, ruName, ruPwd, ruPhoto, IFNULL(ruStatus, 0), IFNULL(ruAreaType, 0), IFNULL(risAdmin, 0),
            rRoleID, rParkID);
        SELECT 0;
    END IF;
END$$

-- The login page keeps a user's password and whether to remember it; 1 = added.
CREATE PROCEDURE Employments_GetListAdd_LY(ruCode varchar(50), ruPwd varchar(20), rIsMemory int)
BEGIN
    INSERT INTO Employments (uCode, uPwd, IsMemory) VALUES (ruCode, ruPwd, IFNULL(rIsMemory, 0));
    SELECT ROW_COUNT();
END$$

-- 1 = saved, 0 = no such user.
CREATE PROCEDURE Employments_Update_C_WJ(ruRole_id int, ruCode varchar(50), ruName varchar(50), ruPwd varchar(20),
    ruPhoto varchar(100), ruStatus int, ruAreaType int, risAdmin int, rRoleID varchar(50), rParkID varchar(45))
BEGIN
    UPDATE Employments SET uRole_id = ruRole_id, uName = ruName, uPwd = ruPwd, uPhoto = ruPhoto, uStatus = IFNULL(ruStatus, 0),
        uAreaType = IFNULL(ruAreaType, 0), isAdmin = IFNULL(risAdmin, 0), RoleID = rRoleID, ParkID = rParkID
    WHERE uCode = ruCode;
    SELECT EXISTS (SELECT 1 FROM Employments WHERE uCode = ruCode);
END$$

-- 1 = saved, 0 = no such user.
CREATE PROCEDURE Employments_GetListUpdate_LY(ruCode varchar(50), ruPwd varchar(20), rIsMemory int)
BEGIN
    UPDATE Employments SET uPwd = ruPwd, IsMemory = IFNULL(rIsMemory, 0) WHERE uCode = ruCode;
    SELECT EXISTS (SELECT 1 FROM Employments WHERE uCode = ruCode);
END$$

-- 0 = deleted (with the user's area rights and module permissions), 1 = no such user.
CREATE PROCEDURE Employments_Delete_Li(ruCode varchar(50))
BEGIN
    DELETE FROM Employments WHERE uCode = ruCode;
    IF ROW_COUNT() > 0 THEN
        DELETE FROM UserToArea WHERE uCode = ruCode;
        DELETE FROM EmploymentPowInfo WHERE uCode = ruCode;
        SELECT 0;
    ELSE
        SELECT 1;
    END IF;
END$$

CREATE PROCEDURE Employments_GetList_Li()
BEGIN
    SELECT e.uCode, e.uName, e.uRole_id, e.uPhoto, e.uStatus, e.uAreaType, e.isAdmin, e.RoleID, e.ParkID,
        r.name AS roleName, p.name AS pmtName
    FROM Employments e LEFT JOIN EmpRole r ON r.id = e.uRole_id LEFT JOIN ParkPmt p ON p.id = r.pmt_id
    ORDER BY e.uCode;
END$$

-- The users the login page offers.
CREATE PROCEDURE Employments_GetListName_LY()
BEGIN
    SELECT uCode, uName FROM Employments ORDER BY uCode;
END$$

CREATE PROCEDURE Employments_GetModel_Li(ruCode varchar(50))
BEGIN
    SELECT e.uCode, e.uName, e.uPwd, e.uPhoto, e.uStatus, e.uAreaType, e.uRole_id, e.isAdmin, e.RoleID, e.token, e.devId,
        e.ParkID AS parkingId, r.name AS roleName, p.name AS pmtName
    FROM Employments e LEFT JOIN EmpRole r ON r.id = e.uRole_id LEFT JOIN ParkPmt p ON p.id = r.pmt_id
    WHERE e.uCode = ruCode;
END$$

-- Gives the user area rareaKd1_Id; rid gives back the link's id. 1 = added, 0 = the user had it already.
CREATE PROCEDURE UserToArea_ADD_Li(OUT rid int, ruCode varchar(50), rareaKd1_Id int)
BEGIN
    IF EXISTS (SELECT 1 FROM UserToArea WHERE uCode = ruCode AND areaKd1_Id = rareaKd1_Id) THEN
        SELECT 0;
    ELSE
        INSERT INTO UserToArea (uCode, areaKd1_Id) VALUES (ruCode, rareaKd1_Id);
        SET rid = LAST_INSERT_ID();
        SELECT 1;
    END IF;
END$$

-- Takes the area of that name from the user; the number of links removed.
CREATE PROCEDURE UserToArea_Delete_Li(ruCode varchar(50), rareaKd1_Name varchar(50))
BEGIN
    DELETE u FROM UserToArea u JOIN AreaKd1 a ON a.id = u.areaKd1_Id WHERE u.uCode = ruCode AND a.name = rareaKd1_Name;
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE UserToArea_GetList_Li(ruCode varchar(50))
BEGIN
    SELECT u.id, u.uCode, u.areaKd1_Id, a.name AS areaKd1_Name FROM UserToArea u LEFT JOIN AreaKd1 a ON a.id = u.areaKd1_Id
    WHERE u.uCode = ruCode ORDER BY u.id;
END$$

CREATE PROCEDURE Employments_GetListPswd_LY(ruCode varchar(50))
BEGIN
    SELECT uPwd FROM Employments WHERE uCode = ruCode;
END$$

CREATE PROCEDURE Employments_GetListIsMemery_LY(ruCode varchar(50))
BEGIN
    SELECT IsMemory FROM Employments WHERE uCode = ruCode;
END$$

-- 1 when the user has the area, else 0.
CREATE PROCEDURE UserToArea_ExistsAreaToUser_YS(ruCode varchar(50), rareaKd1_Id int)
BEGIN
    SELECT EXISTS (SELECT 1 FROM UserToArea WHERE uCode = ruCode AND areaKd1_Id = rareaKd1_Id);
END$$

-- 1 = saved, 0 = no such user.
CREATE PROCEDURE Employments_UpdatePwd_ZZW(ruCode varchar(50), ruPwd varchar(20))
BEGIN
    UPDATE Employments SET uPwd = ruPwd WHERE uCode = ruCode;
    SELECT EXISTS (SELECT 1 FROM Employments WHERE uCode = ruCode);
END$$

-- The users whose code contains ruCode (empty = all), with their web role; rlan, the caller's language, changes
-- nothing, as no column here has a translation.
CREATE PROCEDURE employments_GetList_ZZW(ruCode varchar(50), rlan varchar(20))
BEGIN
    SELECT e.uCode, e.uName, e.uStatus, e.isAdmin, e.RoleID, w.RoleName, e.ParkID FROM Employments e
    LEFT JOIN WebPower_Role w ON w.RoleID = e.RoleID
    WHERE IFNULL(ruCode, '') = '' OR e.uCode LIKE CONCAT('%', ruCode, '%')
    ORDER BY e.uCode;
END$$

CREATE PROCEDURE WebFunctionPower_GetList_ZZW()
BEGIN
    SELECT FuncID, FuncName, FuncName_EN, ParentID FROM WebFunctionPower ORDER BY FuncID;
END$$

-- Logs the user in on device rdevId with a new token (rtoken). 1 = done, 0 = no such user (rtoken then NULL).
CREATE PROCEDURE Employments_UpdateUpdateToken_ZJD(OUT rtoken varchar(50), ruCode varchar(50), rdevId varchar(50))
BEGIN
    SET rtoken = REPLACE(UUID(), '-', '');
    UPDATE Employments SET token = rtoken, devId = rdevId WHERE uCode = ruCode;
    IF ROW_COUNT() = 0 THEN
        SET rtoken = NULL;
    END IF;
    SELECT rtoken IS NOT NULL;
END$$
DELIMITER ;
