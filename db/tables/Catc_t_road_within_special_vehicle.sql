CREATE TABLE Catc_t_road_within_special_vehicle (
    id varchar(50) NOT NULL,
    plate_number varchar(50),
    plate_type varchar(50),
    remark varchar(100),
    del_flag int NOT NULL DEFAULT 0,
    cre_user_id varchar(50),
    cre_time datetime,
    up_user_id varchar(50),
    up_time datetime,
    ParkID varchar(50),
    PRIMARY KEY (id)
);
