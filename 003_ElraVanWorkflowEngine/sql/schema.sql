-- Tables that part 003's helpers read and write through config/maps; columns are named after the
-- properties of the classes they fill (ExchangeItem, Activity, KPI, XMLWorkflow).
-- Apply as the wf role: psql -h localhost -U wf -d wf -v ON_ERROR_STOP=1 -f sql/schema.sql
CREATE TABLE IF NOT EXISTS exchangeitem (
	id serial PRIMARY KEY,
	source text, object text, target text,
	priority int NOT NULL DEFAULT 0,
	processxml text,
	worked boolean NOT NULL DEFAULT false
);
CREATE TABLE IF NOT EXISTS workflow (
	processid bigserial PRIMARY KEY,
	name text, description text, status text
);
CREATE TABLE IF NOT EXISTS activity (
	processid bigint NOT NULL, activityid text NOT NULL,
	processname text, type text, description text, referenceactivity text, name text, status text,
	owner text, catchtype text, nrexecuted bigint NOT NULL DEFAULT 0,
	grants text, behaviour text, log text, logs text, reports text,
	PRIMARY KEY (processid, activityid)
);
CREATE TABLE IF NOT EXISTS kpi (
	id text NOT NULL, name text, value text, start timestamp, stop timestamp,
	elapsed int NOT NULL DEFAULT 0
);
