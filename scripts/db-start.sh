#!/usr/bin/env bash
# Starts MariaDB (Debian's mariadb-server) if it is not running and makes the service's user.
set -euo pipefail
if ! command -v mariadbd >/dev/null && ! command -v mysqld >/dev/null; then
  export DEBIAN_FRONTEND=noninteractive
  apt-get update -qq && apt-get install -y -qq mariadb-server >/dev/null
fi
if ! mysqladmin ping --silent 2>/dev/null; then
  mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
  (mysqld_safe >/dev/null 2>&1 &)
  for i in $(seq 1 60); do mysqladmin ping --silent 2>/dev/null && break; sleep 1; done
fi
mysql -uroot <<'SQL'
CREATE USER IF NOT EXISTS 'erp'@'localhost' IDENTIFIED BY 'erp';
CREATE USER IF NOT EXISTS 'erp'@'127.0.0.1' IDENTIFIED BY 'erp';
GRANT ALL PRIVILEGES ON *.* TO 'erp'@'localhost';
GRANT ALL PRIVILEGES ON *.* TO 'erp'@'127.0.0.1';
FLUSH PRIVILEGES;
SQL
