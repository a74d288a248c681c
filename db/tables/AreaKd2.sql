CREATE TABLE AreaKd2 (
    id int NOT NULL AUTO_INCREMENT,
    areaKd1_id int NOT NULL DEFAULT 0,
    name varchar(50) NOT NULL,
    maxCarNum int NOT NULL DEFAULT 0,
    curCarNum int NOT NULL DEFAULT 0,
    isIn int NOT NULL DEFAULT 0,
    freeTm int NOT NULL DEFAULT 0,
    is_valid int NOT NULL DEFAULT 1,
    leaveTm int NOT NULL DEFAULT 0,
    ParkID varchar(30),
    virtualCarNum int NOT NULL DEFAULT 0,
    maxCarNumLED int NOT NULL DEFAULT 0,
    minCarNumLED int NOT NULL DEFAULT 0,
    PRIMARY KEY (id)
);
