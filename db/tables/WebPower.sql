CREATE TABLE WebPower (
    WebID int NOT NULL AUTO_INCREMENT,
    WebName varchar(50),
    WebName_EN varchar(50),
    Url varchar(100),
    KindDegree int,
    KindNo int,
    ParentID varchar(50),
    IsShow int,
    Logo varchar(50),
    MenuType int,
    IsDefaultBtns int,
    IsFrame int,
    Perms varchar(100),
    Component varchar(100),
    PermsShow varchar(100),
    TerraceType int NOT NULL DEFAULT 0,
    PRIMARY KEY (WebID)
);
