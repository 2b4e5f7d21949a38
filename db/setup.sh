#!/usr/bin/env bash
# Installs MariaDB when it is missing, starts it, creates the database and its user, loads db/schema.sql.
set -euo pipefail
cd "$(dirname "$0")"
SUDO=""; [ "$(id -u)" -eq 0 ] || SUDO="sudo"
if ! command -v mariadbd >/dev/null; then
  $SUDO apt-get update -qq
  DEBIAN_FRONTEND=noninteractive $SUDO apt-get install -y -qq mariadb-server >/dev/null
fi
if ! $SUDO mariadb -e "SELECT 1" >/dev/null 2>&1; then
  $SUDO service mariadb start >/dev/null 2>&1 || { $SUDO mkdir -p /run/mysqld; $SUDO chown mysql:mysql /run/mysqld; $SUDO sh -c 'mysqld_safe >/dev/null 2>&1 &'; }
  for _ in $(seq 60); do $SUDO mariadb -e "SELECT 1" >/dev/null 2>&1 && break; sleep 1; done
fi
$SUDO mariadb <<'SQL'
CREATE DATABASE IF NOT EXISTS ixmetro;
CREATE USER IF NOT EXISTS 'ixmetro'@'127.0.0.1' IDENTIFIED BY 'ixmetro-local';
CREATE USER IF NOT EXISTS 'ixmetro'@'localhost' IDENTIFIED BY 'ixmetro-local';
GRANT ALL PRIVILEGES ON ixmetro.* TO 'ixmetro'@'127.0.0.1';
GRANT ALL PRIVILEGES ON ixmetro.* TO 'ixmetro'@'localhost';
SQL
$SUDO mariadb ixmetro < schema.sql
echo "database ixmetro ready on 127.0.0.1:3306"
