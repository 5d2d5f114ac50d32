-- The module's own tables. Dates are kept as text in one sortable form; money as NUMERIC; the nvarchar
-- columns compare without case, as under SQL Server's default collation.
CREATE TABLE junkets_representatives (
    jr_id             INTEGER PRIMARY KEY AUTOINCREMENT,
    jr_code           TEXT    NOT NULL COLLATE NOCASE,
    jr_name           TEXT    NOT NULL COLLATE NOCASE,
    jr_internal       INTEGER,
    jr_status         INTEGER NOT NULL,
    jr_deposit_amount NUMERIC NOT NULL,
    jr_comment        TEXT COLLATE NOCASE,
    jr_creation       TEXT    NOT NULL,
    jr_update         TEXT    NOT NULL
);
CREATE TABLE junkets (
    ju_id                INTEGER PRIMARY KEY AUTOINCREMENT,
    ju_representative_id INTEGER NOT NULL,
    ju_code              TEXT    NOT NULL COLLATE NOCASE,
    ju_name              TEXT    NOT NULL COLLATE NOCASE,
    ju_comment           TEXT COLLATE NOCASE,
    ju_date_from         TEXT    NOT NULL,
    ju_date_to           TEXT    NOT NULL,
    ju_creation          TEXT    NOT NULL,
    ju_update            TEXT    NOT NULL
);
CREATE TABLE junkets_flyers (
    jf_id                   INTEGER PRIMARY KEY AUTOINCREMENT,
    jf_junket_id            INTEGER NOT NULL,
    jf_promotion_id         INTEGER,
    jf_code                 TEXT    NOT NULL COLLATE NOCASE,
    jf_num_created          INTEGER,
    jf_allow_reuse          INTEGER NOT NULL,
    jf_comment              TEXT COLLATE NOCASE,
    jf_show_pop_up          INTEGER NOT NULL,
    jf_text_pop_up          TEXT COLLATE NOCASE,
    jf_print_voucher        INTEGER NOT NULL,
    jf_title_voucher        TEXT COLLATE NOCASE,
    jf_text_voucher         TEXT COLLATE NOCASE,
    jf_print_text_promotion INTEGER NOT NULL,
    jf_text_promotion       TEXT COLLATE NOCASE,
    jf_creation             TEXT    NOT NULL,
    jf_update               TEXT    NOT NULL
);
CREATE TABLE junkets_flyers_flags (
    jff_flyer_id   INTEGER NOT NULL,
    jff_flag_id    INTEGER NOT NULL,
    jff_flag_count INTEGER NOT NULL,
    PRIMARY KEY (jff_flyer_id, jff_flag_id)
);
CREATE TABLE junkets_commissions (
    jc_id             INTEGER PRIMARY KEY AUTOINCREMENT,
    jc_junket_id      INTEGER NOT NULL,
    jc_type           INTEGER NOT NULL,
    jc_fixed_value    NUMERIC NOT NULL,
    jc_variable_value NUMERIC NOT NULL,
    jc_date_from      TEXT    NOT NULL,
    jc_date_to        TEXT    NOT NULL,
    jc_creation       TEXT    NOT NULL,
    jc_update         TEXT    NOT NULL
);
CREATE TABLE junkets_commissions_movements (
    jcm_id           INTEGER PRIMARY KEY AUTOINCREMENT,
    jcm_account_id   INTEGER NOT NULL,
    jcm_flyer_id     INTEGER NOT NULL,
    jcm_operation_id INTEGER NOT NULL,
    jcm_type         INTEGER NOT NULL,
    jcm_status       INTEGER NOT NULL,
    jcm_amount       NUMERIC NOT NULL,
    jcm_creation     TEXT    NOT NULL,
    jcm_paid         TEXT
);
CREATE TABLE junkets_commissions_pending (
    jcp_id         INTEGER PRIMARY KEY AUTOINCREMENT,
    jcp_account_id INTEGER NOT NULL,
    jcp_datetime   TEXT    NOT NULL
);
