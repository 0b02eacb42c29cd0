-- Schema of the appuser tables and sequences used by OracleDb9 (SelDbPasient, SelDbScanning).
-- Oracle DDL; stubs/mariadb.sh loads it as it is into MariaDB in sql_mode=ORACLE.

CREATE TABLE appuser.PASIENT_NR (
    PASIENTNR1              NUMBER(12)      NOT NULL,
    ETTERNAVN               VARCHAR2(30)    NOT NULL,
    FORNAVN                 VARCHAR2(30)    NOT NULL,
    FODSELSDATO             DATE            NOT NULL,
    ADRESSE                 VARCHAR2(60),
    POSTNUMMER              VARCHAR2(5),
    STED                    VARCHAR2(40),
    KOMMUNE                 VARCHAR2(30),
    TELEFON                 VARCHAR2(12),
    ARBEIDSGIVER            VARCHAR2(80),
    ARBEIDSGIVER_ADRESSE    VARCHAR2(80),
    FAST_LEGE               NUMBER(4),
    KJONN                   NUMBER(1),
    SIVILSTATUS             NUMBER(2),
    STILLINGSKATEGORI       NUMBER(2),
    CAVE                    VARCHAR2(255),
    FRIKORT                 NUMBER(1),
    PERSONNUMMER            NUMBER(5),
    TELEFON_ARBEIDSGIVER    VARCHAR2(20),
    SISTE_HENVISNING        DATE,
    KONTRAKTPAS             NUMBER(1),
    KONTRAKTINST            VARCHAR2(10),
    CONSTRAINT PK_PASIENT_NR PRIMARY KEY (PASIENTNR1)
);

CREATE TABLE appuser.SCANREP (
    SCANREPID               NUMBER(12)      NOT NULL,
    PASIENTNR               NUMBER(12)      NOT NULL,
    USERID                  NUMBER(12),
    SCANDATO                DATE            NOT NULL,
    DOKTYPE                 NUMBER(2),
    KOMMENTAR               VARCHAR2(255),
    CONSTRAINT PK_SCANREP PRIMARY KEY (SCANREPID)
);

CREATE TABLE appuser.SCANIMAGE (
    SCANIMAGEID             NUMBER(12)      NOT NULL,
    SCANREPID               NUMBER(12)      NOT NULL,
    PASIENTNR               NUMBER(12)      NOT NULL,
    SIDENR                  NUMBER(4)       NOT NULL,
    IMAGELENGTH             NUMBER(12),
    IMAGE                   BLOB,
    CONSTRAINT PK_SCANIMAGE PRIMARY KEY (SCANIMAGEID),
    CONSTRAINT FK_SCANIMAGE_SCANREP FOREIGN KEY (SCANREPID) REFERENCES appuser.SCANREP (SCANREPID)
);

CREATE SEQUENCE appuser.SEQ_SCANREP START WITH 1 INCREMENT BY 1 NOCACHE;

CREATE SEQUENCE appuser.SEQ_SCANIMAGE START WITH 1 INCREMENT BY 1 NOCACHE;
