DELIMITER $$
-- The functions under rParentID (all when empty), named in Chinese (rlan 0) or English.
CREATE PROCEDURE WebFunctionPower_GetListByPage_ZZW(rParentID varchar(50), rlan int)
BEGIN
    SELECT FuncID, IF(IFNULL(rlan, 0) = 0, FuncName, FuncName_EN) AS FuncName, ParentID FROM WebFunctionPower
    WHERE IFNULL(rParentID, '') = '' OR ParentID = rParentID
    ORDER BY FuncID;
END$$
DELIMITER ;
