#!/usr/bin/env bash
# Starts MariaDB if it isn't running, then creates the databases and accounts of the tests and the example.
set -e
service mariadb status >/dev/null 2>&1 || service mariadb start
mysql < "$(dirname "$0")/setup-db.sql"
