#!/usr/bin/env bash
# Creates the database afresh from db/schema.sql on the local MariaDB, starting MariaDB if it is
# not running; the database, user and password are the ones that src/App.config names.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
conn=$(grep -o 'connectionString="[^"]*"' "$here/../src/App.config" | head -n 1)
field() { sed -E "s/.*[\";]$1=([^;\"]*).*/\1/" <<< "$conn"; }
db=$(field Database) user=$(field 'User ID') pass=$(field Password)
if ! mysqladmin ping --silent >/dev/null 2>&1; then
  service mariadb start >/dev/null 2>&1 || { mkdir -p /run/mysqld; chown mysql: /run/mysqld; (mysqld_safe >/dev/null 2>&1 &); }
  for _ in $(seq 60); do mysqladmin ping --silent >/dev/null 2>&1 && break; sleep 1; done
fi
mysql -uroot <<SQL
DROP DATABASE IF EXISTS \`$db\`;
CREATE DATABASE \`$db\` CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;
CREATE USER IF NOT EXISTS '$user'@'localhost' IDENTIFIED BY '$pass';
GRANT ALL ON \`$db\`.* TO '$user'@'localhost';
SQL
mysql -uroot "$db" < "$here/schema.sql"
