DELIMITER $$
CREATE PROCEDURE UserType_Exists_LK(UserTypeID varchar(10))
BEGIN
    SELECT COUNT(*) > 0 FROM UserType t WHERE t.UserTypeID = UserTypeID;
END$$

CREATE PROCEDURE UserType_GetModel_WBQ(UserTypeID varchar(10))
BEGIN
    SELECT t.id, t.UserTypeID, t.name, t.feteDay_rateId, t.restDay_rateId, t.rateId FROM UserType t WHERE t.UserTypeID = UserTypeID;
END$$

-- The new type's UserTypeID is its id.
CREATE PROCEDURE UserType_ADD_Kai(name varchar(10), feteDay_rateId varchar(10), restDay_rateId varchar(10), rateId varchar(10))
BEGIN
    INSERT INTO UserType (name, feteDay_rateId, restDay_rateId, rateId) VALUES (name, feteDay_rateId, restDay_rateId, rateId);
    UPDATE UserType t SET t.UserTypeID = t.id WHERE t.id = LAST_INSERT_ID();
END$$

CREATE PROCEDURE UserType_Update_Kai(UserTypeID varchar(10), name varchar(10), feteDay_rateId varchar(10), restDay_rateId varchar(10),
    rateId varchar(10))
BEGIN
    UPDATE UserType t SET t.name = name, t.feteDay_rateId = feteDay_rateId, t.restDay_rateId = restDay_rateId, t.rateId = rateId
    WHERE t.UserTypeID = UserTypeID;
END$$

CREATE PROCEDURE UserType_Delete_WBQ(UserTypeID varchar(10))
BEGIN
    DELETE FROM UserType WHERE UserType.UserTypeID = UserTypeID;
END$$
DELIMITER ;
