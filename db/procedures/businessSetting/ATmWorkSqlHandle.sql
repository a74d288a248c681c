DELIMITER $$
CREATE PROCEDURE ATmWork_Exists_Li(rname varchar(255))
BEGIN
    SELECT COUNT(*) > 0 FROM ATmWork WHERE name = rname;
END$$

CREATE PROCEDURE ATmWork_GetList_Li(rname varchar(255), rbgTm datetime, rendTm datetime)
BEGIN
    SELECT id, name, bgnTm, endTm FROM ATmWork WHERE name = rname AND bgnTm = rbgTm AND endTm = rendTm;
END$$

CREATE PROCEDURE ATmWork_ADD_Li(OUT rid int, rname varchar(10), rbgnTm datetime, rendTm datetime)
BEGIN
    INSERT INTO ATmWork (name, bgnTm, endTm) VALUES (rname, rbgnTm, rendTm);
    SET rid = LAST_INSERT_ID();
END$$

CREATE PROCEDURE ATmWork_Update_Li(rid int, rname varchar(10), rbgnTm datetime, rendTm datetime)
BEGIN
    UPDATE ATmWork SET name = rname, bgnTm = rbgnTm, endTm = rendTm WHERE id = rid;
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE ATmWork_Delete_Li(rid int)
BEGIN
    DELETE FROM ATmWork WHERE id = rid;
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE ATmWork_GetModel_TY(rname varchar(255), rbgTm datetime, rendTm datetime)
BEGIN
    SELECT id, name, bgnTm, endTm FROM ATmWork WHERE name = rname AND bgnTm = rbgTm AND endTm = rendTm LIMIT 1;
END$$
DELIMITER ;
