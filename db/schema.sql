-- The site's database, run by scripts/start as the postgres superuser; safe to run again.
-- :tsdir is the folder, owned by postgres, that holds the tablespaces' own folders.
SELECT 'CREATE ROLE smgw LOGIN PASSWORD ''smgw''' WHERE NOT EXISTS (SELECT FROM pg_roles WHERE rolname = 'smgw') \gexec
GRANT pg_read_all_stats TO smgw;
SELECT 'CREATE DATABASE smgw OWNER smgw' WHERE NOT EXISTS (SELECT FROM pg_database WHERE datname = 'smgw') \gexec
SELECT format('CREATE TABLESPACE %I OWNER smgw LOCATION %L', n, :'tsdir' || '/' || lower(n))
FROM unnest(ARRAY['SMGWDAT', 'SMGWLOG']) n WHERE NOT EXISTS (SELECT FROM pg_tablespace WHERE spcname = n) \gexec

\c smgw
SET ROLE smgw;
-- Tables and their indexes go to the site's data tablespace.
SET default_tablespace = 'SMGWDAT';

CREATE TABLE IF NOT EXISTS sys_user (
    user_id serial PRIMARY KEY,
    login_name varchar(50) NOT NULL UNIQUE,
    password varchar(50) NOT NULL,
    rights varchar(500) NOT NULL DEFAULT ''
);

CREATE TABLE IF NOT EXISTS gw_black_pool (
    pool_id serial PRIMARY KEY,
    pool_name varchar(100) NOT NULL
);

CREATE TABLE IF NOT EXISTS gw_black_user (
    pool_id int NOT NULL REFERENCES gw_black_pool ON DELETE CASCADE,
    mobile varchar(20) NOT NULL,
    PRIMARY KEY (pool_id, mobile)
);

CREATE TABLE IF NOT EXISTS gw_strategy (
    strategy_id serial PRIMARY KEY,
    strategy_name varchar(100) NOT NULL
);

-- The SMS log, written by the gateway: sm_type 1 短信, 2 彩信; sm_class 1 精确发送, 2 营销短信.
CREATE TABLE IF NOT EXISTS gw_sm_log (
    sm_id bigserial PRIMARY KEY USING INDEX TABLESPACE "SMGWLOG",
    submit_time timestamp NOT NULL,
    mobile varchar(20) NOT NULL,
    sm_type smallint NOT NULL CHECK (sm_type IN (1, 2)),
    sm_class smallint NOT NULL CHECK (sm_class IN (1, 2)),
    sm_level smallint NOT NULL DEFAULT 0,
    channel varchar(50) NOT NULL DEFAULT '',
    signature varchar(50) NOT NULL DEFAULT '',
    status varchar(20) NOT NULL DEFAULT '',
    allocated boolean NOT NULL DEFAULT false,
    sent boolean NOT NULL DEFAULT false,
    reported boolean NOT NULL DEFAULT false,
    replied boolean NOT NULL DEFAULT false,
    billed boolean NOT NULL DEFAULT false
) TABLESPACE "SMGWLOG";

INSERT INTO sys_user (login_name, password, rights) VALUES ('admin', 'admin', '101') ON CONFLICT DO NOTHING;
