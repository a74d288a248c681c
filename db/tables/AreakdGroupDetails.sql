-- One row a detail of a display-area group: id is the group's id.
CREATE TABLE AreakdGroupDetails (
    id int NOT NULL,
    count varchar(10),
    KEY (id)
);
