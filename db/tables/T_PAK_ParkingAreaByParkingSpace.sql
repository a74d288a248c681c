CREATE TABLE T_PAK_ParkingAreaByParkingSpace (
    id int NOT NULL AUTO_INCREMENT,
    ParkingAreaID varchar(30),
    totalNum int NOT NULL DEFAULT 0,
    oilNum int NOT NULL DEFAULT 0,
    oilUseNum int NOT NULL DEFAULT 0,
    extend varchar(50),
    extend1 varchar(50),
    totalUseNum int NOT NULL DEFAULT 0,
    status int NOT NULL DEFAULT 0,
    PRIMARY KEY (id)
);
