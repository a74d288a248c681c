-- Read whole by Led_Dictionary_GetList_Tao; no code names a column, so it has the plainest two.
CREATE TABLE Led_Dictionary (
    id int NOT NULL AUTO_INCREMENT,
    name varchar(50),
    PRIMARY KEY (id)
);
