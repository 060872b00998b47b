-- The data-entry masters' tables. Each has a serial integer key; the other columns are those the
-- screens read and write, as long as the screens' text boxes allow.
CREATE TABLE IF NOT EXISTS Category (
    CateID serial PRIMARY KEY,
    Description varchar(25) NOT NULL
);

CREATE TABLE IF NOT EXISTS Department (
    DeptID serial PRIMARY KEY,
    DeptName varchar(25) NOT NULL,
    UserID varchar(64)
);

CREATE TABLE IF NOT EXISTS Designation (
    DesiID serial PRIMARY KEY,
    DesiName varchar(25) NOT NULL,
    ModiBy varchar(64)
);

CREATE TABLE IF NOT EXISTS Rating (
    RatiID serial PRIMARY KEY,
    RatiCode varchar(5) NOT NULL,
    Description varchar(25) NOT NULL,
    ModiBy varchar(64)
);

CREATE TABLE IF NOT EXISTS SalesChannelGroup (
    SaleChanGrouID serial PRIMARY KEY,
    SaleChanGrouCode varchar(4) NOT NULL,
    SaleChanGrouDesc varchar(30) NOT NULL
);
