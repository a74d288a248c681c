-- The pay stations' module switches; downDevAdr is the last pay station that took them.
CREATE TABLE DevModuleEnable (
    ModuleEnable varchar(100),
    downDevAdr varchar(50)
);
