#!/usr/bin/env bash
# Installs what the back end needs on Debian (Mono, PostgreSQL, Xvfb), starts PostgreSQL and (re)creates the
# database "his" (or $HIS_DB) from HisServer/db/schema.sql. Run as root. Used by test.sh and .ci/run.
set -euo pipefail
cd "$(dirname "$0")"
need=""
command -v mono >/dev/null || need="$need mono-complete"
command -v pg_ctlcluster >/dev/null || need="$need postgresql"
command -v xvfb-run >/dev/null || need="$need xvfb xauth"
if [ -n "$need" ]; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y $need
fi
service postgresql start
for i in $(seq 1 30); do su postgres -c "psql -qtAc 'select 1'" >/dev/null 2>&1 && break; sleep 1; done
su postgres -c "psql -qtAc \"select 1 from pg_roles where rolname='his'\"" | grep -q 1 \
  || su postgres -c "psql -qc \"create user his password 'his'\""
su postgres -c "psql -qc 'drop database if exists ${HIS_DB:-his}'" >/dev/null
su postgres -c "psql -qc 'create database ${HIS_DB:-his} owner his'"
PGOPTIONS=--client-min-messages=warning PGPASSWORD=his psql -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -U his -d ${HIS_DB:-his} -f HisServer/db/schema.sql >/dev/null
echo "database ${HIS_DB:-his} ready"
