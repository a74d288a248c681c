DELIMITER $$
-- One forced barrier opening with the tag of its device. The caller passes @id, so the parameter is named id.
CREATE PROCEDURE PushInfo_ForceOpenBanister_XN(id int)
BEGIN
    SELECT f.id, f.doTm, f.userCode, f.devAdr, f.devPic, f.openReason, d.devTag
    FROM ForceOpenBanister f LEFT JOIN DevConnDevInfo d ON d.devAdr = f.devAdr
    WHERE f.id = id;
END$$
DELIMITER ;
