-- Schema of the worklist's local database (LocalDB\dmw_local.db), run once when the file is
-- created. Columns are those the worklist's SQL reads and writes.

CREATE TABLE TBL_PATIENT (
    pat_key         INTEGER PRIMARY KEY AUTOINCREMENT,
    pat_id          TEXT,
    pat_nm_first    TEXT,
    pat_nm_middle   TEXT,
    pat_nm_last     TEXT,
    pat_nm_prefix   TEXT,
    pat_nm_suffix   TEXT,
    pat_gender      INTEGER
);

CREATE TABLE TBL_ORDER (
    order_key       INTEGER PRIMARY KEY AUTOINCREMENT,
    external_key    TEXT,
    pat_key         INTEGER,
    prsc_code       TEXT,
    request_dt      TEXT,
    request_dept    TEXT
);

CREATE TABLE TBL_STUDY (
    study_key       INTEGER PRIMARY KEY AUTOINCREMENT,
    order_key       INTEGER,
    pat_key         INTEGER,
    test_dt         TEXT,
    age_at_test     TEXT,
    accession_no    TEXT,
    prsc_code       TEXT,
    performer_id    TEXT,
    performed_dept  TEXT,
    performed_room  TEXT,
    device_code     TEXT,
    doc_type        INTEGER,
    doc_path        TEXT,
    instance_cnt    INTEGER,
    register_dt     TEXT
);

CREATE TABLE TBL_INSTANCE (
    instance_key    INTEGER PRIMARY KEY AUTOINCREMENT,
    study_key       INTEGER,
    file_seq        INTEGER,
    file_path       TEXT
);

CREATE TABLE TBL_MATCH (
    match_key       INTEGER PRIMARY KEY AUTOINCREMENT,
    order_key       INTEGER,
    study_key       INTEGER,
    match_dt        TEXT
);

-- Exams not yet matched to an order, with their patient.
-- pat_nm_lastfirst is the family, middle and given names in one string, for name searches.
CREATE VIEW VEW_STUDY_UNMATCH AS
SELECT s.study_key, s.pat_key, s.test_dt, s.age_at_test, s.accession_no, s.prsc_code,
       s.performer_id, s.performed_dept, s.performed_room, s.device_code, s.doc_type,
       s.doc_path, s.instance_cnt, s.register_dt,
       p.pat_id, p.pat_nm_first, p.pat_nm_middle, p.pat_nm_last, p.pat_nm_prefix,
       p.pat_nm_suffix, p.pat_gender,
       IFNULL(p.pat_nm_last, '') || IFNULL(p.pat_nm_middle, '') || IFNULL(p.pat_nm_first, '') AS pat_nm_lastfirst
  FROM TBL_STUDY s
  JOIN TBL_PATIENT p ON p.pat_key = s.pat_key
 WHERE s.order_key IS NULL;

-- Matched exams with their order and the order's patient; accession_no is the order's.
CREATE VIEW VEW_STUDY_MATCH AS
SELECT m.match_key, m.match_dt,
       o.order_key, o.external_key, o.external_key AS accession_no, o.prsc_code, o.request_dt,
       o.request_dept,
       s.study_key, s.test_dt, s.age_at_test, s.performer_id, s.performed_dept,
       s.performed_room, s.device_code, s.doc_type, s.doc_path, s.instance_cnt, s.register_dt,
       p.pat_id, p.pat_nm_first, p.pat_nm_middle, p.pat_nm_last, p.pat_nm_prefix,
       p.pat_nm_suffix, p.pat_gender,
       IFNULL(p.pat_nm_last, '') || IFNULL(p.pat_nm_middle, '') || IFNULL(p.pat_nm_first, '') AS pat_nm_lastfirst
  FROM TBL_MATCH m
  JOIN TBL_ORDER o ON o.order_key = m.order_key
  JOIN TBL_STUDY s ON s.study_key = m.study_key
  JOIN TBL_PATIENT p ON p.pat_key = o.pat_key;
