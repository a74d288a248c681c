DELIMITER $$
CREATE PROCEDURE ICInitInfo_GetList_MZP()
BEGIN
    SELECT userTag, cdInitCode, use1, use2, use3 FROM ICInitInfo ORDER BY userTag;
END$$

-- One row for each user tag: the first save of a tag writes its row, later ones change it.
CREATE PROCEDURE ICInitInfo_Update_Tao(ruserTag varchar(30), rcdInitCode varchar(100), ruse1 varchar(50), ruse2 varchar(50), ruse3 varchar(50))
BEGIN
    INSERT INTO ICInitInfo (userTag, cdInitCode, use1, use2, use3) VALUES (ruserTag, rcdInitCode, ruse1, ruse2, ruse3)
    ON DUPLICATE KEY UPDATE cdInitCode = rcdInitCode, use1 = ruse1, use2 = ruse2, use3 = ruse3;
    SELECT 1;
END$$
DELIMITER ;
