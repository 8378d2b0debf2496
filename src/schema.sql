-- Tables of the upload form (database "archive").
CREATE TABLE IF NOT EXISTS CRMusers (
    CRMid BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    username VARCHAR(100) NOT NULL,
    password VARCHAR(100) NOT NULL,
    naam VARCHAR(100) NOT NULL,
    voornaam VARCHAR(100) NOT NULL
);

CREATE TABLE IF NOT EXISTS CRMpersonen (
    id BIGINT NOT NULL PRIMARY KEY,
    bedrijf_id BIGINT NOT NULL
);

CREATE TABLE IF NOT EXISTS clientsclientsjournaltypes (
    id BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    journal_omschrijving VARCHAR(100) NOT NULL
);

CREATE TABLE IF NOT EXISTS clientjournaaltijdelijk (
    companyid BIGINT NOT NULL,
    klantid VARCHAR(20) NOT NULL,
    journalid BIGINT NOT NULL,
    period DATE NOT NULL,
    from_invoice VARCHAR(20) NOT NULL,
    to_invoice VARCHAR(20) NOT NULL,
    bestand VARCHAR(255) NOT NULL,
    inserted DATETIME NOT NULL,
    deadline DATE NOT NULL,
    typeid INT NOT NULL
);
