-- Stand-in for SQL Server: PostgreSQL runs the given T-SQL unchanged with what this file adds.
-- Only what the given SQL and the model need; the tables themselves come from HRContext (EnsureCreated).
CREATE SCHEMA IF NOT EXISTS dbo;

-- ISNULL(a, b) and GETDATE() of the given SQL.
CREATE OR REPLACE FUNCTION dbo.isnull(a anycompatible, b anycompatible) RETURNS anycompatible
    LANGUAGE sql IMMUTABLE AS 'SELECT coalesce(a, b)';
CREATE OR REPLACE FUNCTION dbo.getdate() RETURNS timestamp
    LANGUAGE sql STABLE AS 'SELECT localtimestamp';

-- dbo.f_split(@Codes, ','): the given SQL splits comma-separated lists of codes and compares them to int columns.
CREATE OR REPLACE FUNCTION dbo.f_split(list text, sep text) RETURNS TABLE (val int)
    LANGUAGE sql IMMUTABLE AS
    'SELECT trim(s)::int FROM unnest(string_to_array(list, sep)) AS s WHERE trim(s) <> ''''';

-- The model's `datetime` columns.
DO $$ BEGIN
    CREATE DOMAIN dbo.datetime AS timestamp;
EXCEPTION WHEN duplicate_object THEN NULL;
END $$;

-- HR statuses, read only by the given SQL (HRStatusCode, HRActive).
CREATE TABLE IF NOT EXISTS dbo.hrstatus (
    hrstatuscode int PRIMARY KEY,
    hractive int NOT NULL DEFAULT 1
);
