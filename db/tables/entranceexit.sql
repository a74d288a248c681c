-- Entries (stateTag 0) and exits (stateTag 1) of each hour of a day, built by entranceexit_add_ZL.
CREATE TABLE entranceexit (
    dater date NOT NULL,
    stateTag int NOT NULL,
    hours int NOT NULL,
    num int NOT NULL DEFAULT 0,
    PRIMARY KEY (dater, stateTag, hours)
);
