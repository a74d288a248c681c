DELIMITER $$
CREATE PROCEDURE ReasonInfo_ADD_Tao(rReason varchar(255), rReasonType varchar(50))
BEGIN
    INSERT INTO ReasonInfo (Reason, ReasonType) VALUES (rReason, rReasonType);
END$$

CREATE PROCEDURE ReasonInfo_Update_Tao(rid int, rReason varchar(255), rReasonType varchar(50))
BEGIN
    UPDATE ReasonInfo SET Reason = rReason, ReasonType = rReasonType WHERE id = rid;
END$$

CREATE PROCEDURE ReasonInfo_Delete_Tao(rid int)
BEGIN
    DELETE FROM ReasonInfo WHERE id = rid;
END$$

-- An empty type lists every reason.
CREATE PROCEDURE ReasonInfo_GetList_Tao(rtype varchar(50))
BEGIN
    SELECT id, Reason, ReasonType FROM ReasonInfo WHERE IFNULL(rtype, '') = '' OR ReasonType = rtype ORDER BY id;
END$$
DELIMITER ;
