CREATE TABLE SysShow (
    SysID varchar(2),
    ParkID varchar(45),
    chgeUserInfo varchar(50),
    DayStatInfo varchar(50),
    sysType varchar(150),
    nowOut varchar(100),
    his varchar(100)
);
