-- Schema of Conf.mdb: the program's settings (one row), the hits of its searches and its
-- English-Hebrew dictionary. Hebrew (heb, hebrew) is kept in the single-byte code of torah.dat.
CREATE TABLE Settings (cols INTEGER, offset INTEGER, skipMax INTEGER, matchWidth INTEGER, bdayDate DATETIME, searches INTEGER);
CREATE TABLE Hits (word TEXT, heb TEXT, offset INTEGER, skip INTEGER);
CREATE INDEX HitsWord ON Hits (word);
CREATE TABLE Dictionary (english TEXT, hebrew TEXT);
