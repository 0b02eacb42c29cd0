#!/bin/bash
# Local stand-in for the Oracle 9 server: a MariaDB server (Debian's mariadb-server) in
# sql_mode=ORACLE on 127.0.0.1:13306, run as root with its own data folder <repo>/.db.
# "start" starts it (installing mariadb-server if missing), waits until it answers, creates the
# user appuser/appuser with its row in Oracle's user catalog SYS.ALL_USERS (USER_ID numbered by
# the server) and the database appuser, and loads OracleDb9/schema.sql the first time, so
# what was saved stays from one start to the next. The server's pid is kept in
# .db/mariadbd.pid. "stop" stops that process and waits until it is gone.
set -e

ROOT="$(cd "$(dirname "$0")/.." && pwd)"
DB="$ROOT/.db"
DATA="$DB/data"
SOCK="$DB/mariadbd.sock"
PIDFILE="$DB/mariadbd.pid"
PORT=13306

running() {
    [ -f "$PIDFILE" ] && kill -0 "$(cat "$PIDFILE")" 2>/dev/null
}

case "$1" in
start)
    if ! command -v mariadbd >/dev/null || ! command -v mariadb-install-db >/dev/null; then
        apt-get update
        DEBIAN_FRONTEND=noninteractive apt-get install -y mariadb-server
    fi
    mkdir -p "$DB"
    if [ ! -d "$DATA/mysql" ]; then
        mariadb-install-db --no-defaults --user=root --datadir="$DATA" \
            --auth-root-authentication-method=normal >"$DB/install.log" 2>&1 \
            || { cat "$DB/install.log"; exit 1; }
    fi
    if ! running; then
        rm -f "$PIDFILE" "$SOCK"
        setsid mariadbd --no-defaults --user=root --datadir="$DATA" --socket="$SOCK" \
            --port=$PORT --bind-address=127.0.0.1 --skip-name-resolve \
            --pid-file="$PIDFILE" --log-error="$DB/mariadbd.err" \
            --sql-mode=ORACLE </dev/null >/dev/null 2>&1 &
        echo $! >"$PIDFILE"
    fi
    for i in $(seq 1 60); do
        if mariadb-admin --no-defaults --socket="$SOCK" -uroot ping >/dev/null 2>&1; then
            break
        fi
        if ! running; then
            echo "mariadbd did not start:" >&2
            tail -20 "$DB/mariadbd.err" >&2
            exit 1
        fi
        sleep 1
    done
    mariadb-admin --no-defaults --socket="$SOCK" -uroot ping >/dev/null
    mariadb --no-defaults --socket="$SOCK" -uroot <<'SQL'
CREATE DATABASE IF NOT EXISTS appuser;
CREATE USER IF NOT EXISTS 'appuser'@'%' IDENTIFIED BY 'appuser';
CREATE USER IF NOT EXISTS 'appuser'@'localhost' IDENTIFIED BY 'appuser';
GRANT ALL PRIVILEGES ON appuser.* TO 'appuser'@'%';
GRANT ALL PRIVILEGES ON appuser.* TO 'appuser'@'localhost';
CREATE DATABASE IF NOT EXISTS SYS;
CREATE TABLE IF NOT EXISTS SYS.ALL_USERS (USERNAME VARCHAR2(30) PRIMARY KEY, USER_ID INT AUTO_INCREMENT UNIQUE);
INSERT IGNORE INTO SYS.ALL_USERS (USERNAME) VALUES ('APPUSER');
GRANT SELECT ON SYS.ALL_USERS TO 'appuser'@'%';
GRANT SELECT ON SYS.ALL_USERS TO 'appuser'@'localhost';
SQL
    if [ -z "$(mariadb --no-defaults --socket="$SOCK" -uroot -N -e "SHOW TABLES FROM appuser")" ]; then
        mariadb --no-defaults --socket="$SOCK" -uroot appuser <"$ROOT/OracleDb9/schema.sql"
    fi
    echo "mariadb running on 127.0.0.1:$PORT (pid $(cat "$PIDFILE"))"
    ;;
stop)
    if running; then
        PID="$(cat "$PIDFILE")"
        kill "$PID"
        while kill -0 "$PID" 2>/dev/null; do
            sleep 0.5
        done
        echo "mariadb stopped (pid $PID)"
    fi
    rm -f "$PIDFILE"
    ;;
*)
    echo "usage: bash $0 start|stop" >&2
    exit 2
    ;;
esac
