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

INSERT INTO sys_user (login_name, password, rights) VALUES ('admin', 'admin', '101') ON CONFLICT DO NOTHING;
