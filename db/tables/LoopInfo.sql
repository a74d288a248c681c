-- One row a loop of the lane controller: its index, the lane device it belongs to (set when the site is set up)
-- and its last reported status.
CREATE TABLE LoopInfo (
    loopIndex int NOT NULL,
    devAdr varchar(20),
    p_status varchar(10),
    PRIMARY KEY (loopIndex)
);
