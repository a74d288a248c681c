DELIMITER $$
-- The menu pages of one terrace (0 web, 1 mobile, 2 reports) that the user's role holds (RolePages,
-- RolePages_m, RolePages_Rpt: lists of page ids), or all of them in maintenance (risMaintance 1). The title is
-- the Chinese name (rlan 0) or the English one.
CREATE PROCEDURE WebPower_GetListByPage_WBM(ruserId varchar(50), risMaintance int, rTerraceType int, rlan int)
BEGIN
    SELECT IF(IFNULL(rlan, 0) = 0, p.WebName, p.WebName_EN) AS title, p.* FROM WebPower p
    WHERE p.TerraceType = rTerraceType
      AND (risMaintance = 1 OR EXISTS (SELECT 1 FROM Employments e JOIN WebPower_Role r ON r.RoleID = e.RoleID
          WHERE e.uCode = ruserId
            AND FIND_IN_SET(p.WebID, CASE rTerraceType WHEN 1 THEN r.RolePages_m WHEN 2 THEN r.RolePages_Rpt ELSE r.RolePages END)))
    ORDER BY p.KindDegree, p.KindNo, p.WebID;
END$$

-- Adds a web page (risAdd 1) and gives it to the user's role, or changes page rid. 0 = saved, 1 = no such page.
CREATE PROCEDURE WebPower_AddWebRole_Vue_CanChange_Tao(ruserId varchar(50), ricon varchar(50), rindex varchar(100),
    rtitle varchar(50), rid int, rpid varchar(50), rKindDegree int, rKindNo int, risShow int, risAdd int, rMenuType int,
    risDefaultBtns int, rWebName_EN varchar(50), risFrame int, rperms varchar(100), rcomponent varchar(100),
    rpermsShow varchar(100))
BEGIN
    IF risAdd = 1 THEN
        INSERT INTO WebPower (WebName, WebName_EN, Url, KindDegree, KindNo, ParentID, IsShow, Logo, MenuType, IsDefaultBtns,
            IsFrame, Perms, Component, PermsShow, TerraceType)
        VALUES (rtitle, rWebName_EN, rindex, rKindDegree, rKindNo, rpid, risShow, ricon, rMenuType, risDefaultBtns, risFrame,
            rperms, rcomponent, rpermsShow, 0);
        UPDATE WebPower_Role r JOIN Employments e ON e.RoleID = r.RoleID
        SET r.RolePages = CONCAT_WS(',', NULLIF(r.RolePages, ''), LAST_INSERT_ID()) WHERE e.uCode = ruserId;
        SELECT 0;
    ELSE
        UPDATE WebPower SET WebName = rtitle, WebName_EN = rWebName_EN, Url = rindex, KindDegree = rKindDegree,
            KindNo = rKindNo, ParentID = rpid, IsShow = risShow, Logo = ricon, MenuType = rMenuType,
            IsDefaultBtns = risDefaultBtns, IsFrame = risFrame, Perms = rperms, Component = rcomponent, PermsShow = rpermsShow
        WHERE WebID = rid AND TerraceType = 0;
        SELECT IF(ROW_COUNT() > 0, 0, 1);
    END IF;
END$$

-- The same for a report page (terrace 2, RolePages_Rpt).
CREATE PROCEDURE WebPower_AddWebRpt_Vue_WBM(ruserId varchar(50), ricon varchar(50), rindex varchar(100),
    rtitle varchar(50), rid int, rpid varchar(50), rKindDegree int, rKindNo int, risShow int, risAdd int, rMenuType int,
    risDefaultBtns int, rWebName_EN varchar(50), risFrame int, rperms varchar(100), rcomponent varchar(100),
    rpermsShow varchar(100))
BEGIN
    IF risAdd = 1 THEN
        INSERT INTO WebPower (WebName, WebName_EN, Url, KindDegree, KindNo, ParentID, IsShow, Logo, MenuType, IsDefaultBtns,
            IsFrame, Perms, Component, PermsShow, TerraceType)
        VALUES (rtitle, rWebName_EN, rindex, rKindDegree, rKindNo, rpid, risShow, ricon, rMenuType, risDefaultBtns, risFrame,
            rperms, rcomponent, rpermsShow, 2);
        UPDATE WebPower_Role r JOIN Employments e ON e.RoleID = r.RoleID
        SET r.RolePages_Rpt = CONCAT_WS(',', NULLIF(r.RolePages_Rpt, ''), LAST_INSERT_ID()) WHERE e.uCode = ruserId;
        SELECT 0;
    ELSE
        UPDATE WebPower SET WebName = rtitle, WebName_EN = rWebName_EN, Url = rindex, KindDegree = rKindDegree,
            KindNo = rKindNo, ParentID = rpid, IsShow = risShow, Logo = ricon, MenuType = rMenuType,
            IsDefaultBtns = risDefaultBtns, IsFrame = risFrame, Perms = rperms, Component = rcomponent, PermsShow = rpermsShow
        WHERE WebID = rid AND TerraceType = 2;
        SELECT IF(ROW_COUNT() > 0, 0, 1);
    END IF;
END$$

-- 0 = deleted, 1 = no such page on that terrace.
CREATE PROCEDURE WebPower_DeleteWebRole_Vue_CanChange_WBM(ruserId varchar(50), rid varchar(50), rTerraceType int)
BEGIN
    DELETE FROM WebPower WHERE WebID = rid AND TerraceType = rTerraceType;
    SELECT IF(ROW_COUNT() > 0, 0, 1);
END$$
DELIMITER ;
