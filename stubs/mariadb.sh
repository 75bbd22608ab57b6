#!/usr/bin/env bash
# Stand-in database server: Debian's MariaDB on 127.0.0.1 in place of SQL Server and
# Access, for the OLE DB stand-in (stubs/OleDb.cs). Also makes the sample databases:
# CallerId (empty, for the settings panel) and Sepidz (the other program's Pos_Calls).
# Usage: stubs/mariadb.sh start | stop
set -e
dir=${FENRAREL_DB_DIR:-/tmp/fenrarel-mariadb}
me=$(id -un)
sql() { mariadb --no-defaults --socket="$dir/sock" -u "$me" "$@"; }
case "$1" in
start)
  if ! dpkg -s mariadb-server >/dev/null 2>&1; then
    apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mariadb-server >/dev/null
  fi
  if [ ! -d "$dir/data/mysql" ]; then
    mkdir -p "$dir/data"
    mariadb-install-db --no-defaults --user="$me" --datadir="$dir/data" >"$dir/install.log"
  fi
  mariadbd --no-defaults --user="$me" --datadir="$dir/data" --socket="$dir/sock" --pid-file="$dir/pid" \
    --bind-address=127.0.0.1 --port=3306 --skip-name-resolve --character-set-server=utf8mb4 >"$dir/log" 2>&1 &
  for i in $(seq 60); do sql -e 'select 1' >/dev/null 2>&1 && break; sleep 1; done
  # SQL sign-in: User ID=fenrarel;Password=fenrarel. Integrated sign-in (and Access): the OS user.
  sql <<SQL
CREATE USER IF NOT EXISTS 'fenrarel'@'127.0.0.1' IDENTIFIED BY 'fenrarel';
GRANT ALL ON *.* TO 'fenrarel'@'127.0.0.1';
CREATE USER IF NOT EXISTS '$me'@'127.0.0.1';
GRANT ALL ON *.* TO '$me'@'127.0.0.1';
CREATE DATABASE IF NOT EXISTS CallerId;
CREATE DATABASE IF NOT EXISTS Sepidz;
CREATE TABLE IF NOT EXISTS Sepidz.Pos_Calls (IdNumber INT, LineNumber INT, TotalNumber NVARCHAR(50),
  TarYY NVARCHAR(4), TarMM NVARCHAR(2), TarDD NVARCHAR(2), Time NVARCHAR(20));
SQL
  ;;
stop)
  [ -f "$dir/pid" ] && kill "$(cat "$dir/pid")" && while [ -f "$dir/pid" ]; do sleep 0.5; done
  ;;
esac
