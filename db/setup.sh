#!/usr/bin/env bash
# Idempotent MariaDB setup: installs the server when missing, starts it when not running, waits
# for it, then creates the program's database and user (from src/App.config) and the tests'
# database and user (from tests/JalvaTor.Tests/hibernate.cfg.xml). Each user sees only its own
# database, since NHibernate's schema update looks for its tables in every database it can see.
set -euo pipefail
top=$(cd "$(dirname "$0")/.." && pwd)

conn() { # the value of a key of the first connection string in a file
  grep -o "$2=[^;<\"]*" "$1" | head -n 1 | cut -d= -f2
}
app_config="$top/src/App.config"
test_config="$top/tests/JalvaTor.Tests/hibernate.cfg.xml"
db=$(conn "$app_config" Database); user=$(conn "$app_config" "User ID"); pass=$(conn "$app_config" Password)
test_db=$(conn "$test_config" Database); test_user=$(conn "$test_config" "User ID"); test_pass=$(conn "$test_config" Password)

if ! command -v mariadb-admin >/dev/null 2>&1; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mariadb-server >/dev/null
fi
if ! mariadb-admin ping --silent >/dev/null 2>&1; then
  service mariadb start >/dev/null 2>&1 || (mysqld_safe --user=mysql >/dev/null 2>&1 &)
fi
for _ in $(seq 1 60); do
  mariadb-admin ping --silent >/dev/null 2>&1 && break
  sleep 1
done
mariadb-admin ping --silent >/dev/null

mariadb <<SQL
CREATE DATABASE IF NOT EXISTS \`$db\` CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;
CREATE DATABASE IF NOT EXISTS \`$test_db\` CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;
CREATE USER IF NOT EXISTS '$user'@'localhost' IDENTIFIED BY '$pass';
CREATE USER IF NOT EXISTS '$user'@'127.0.0.1' IDENTIFIED BY '$pass';
CREATE USER IF NOT EXISTS '$test_user'@'localhost' IDENTIFIED BY '$test_pass';
CREATE USER IF NOT EXISTS '$test_user'@'127.0.0.1' IDENTIFIED BY '$test_pass';
GRANT ALL PRIVILEGES ON \`$db\`.* TO '$user'@'localhost', '$user'@'127.0.0.1';
GRANT ALL PRIVILEGES ON \`$test_db\`.* TO '$test_user'@'localhost', '$test_user'@'127.0.0.1';
FLUSH PRIVILEGES;
SQL
echo "MariaDB ready: $db for $user, $test_db for $test_user"
