#!/bin/sh
# Restarts PostgreSQL 15 and makes the database booklibrary afresh from src/Books.sql.
set -e
pg_ctlcluster 15 main restart
runuser -u postgres -- psql -q -c "ALTER USER postgres PASSWORD 'postgres'" -c "DROP DATABASE IF EXISTS booklibrary WITH (FORCE)" -c "CREATE DATABASE booklibrary"
runuser -u postgres -- psql -q -v ON_ERROR_STOP=1 -d booklibrary < "$(dirname "$0")/src/Books.sql"
