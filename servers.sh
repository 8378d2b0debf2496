#!/usr/bin/env bash
# Starts the servers of src/App.config on this machine, each unless it already runs; data in .servers/.
# MariaDB on 127.0.0.1:3306 with the database "archive", src/schema.sql and the user "dbuser";
# FTP (pyftpdlib): the archive on 127.0.0.1:21 (ftpuser), the portal on 127.0.0.2:21 (uploaduser).
set -euo pipefail
cd "$(dirname "$0")"
run=$PWD/.servers
sock=$run/mysql.sock
mkdir -p "$run/ftp-archive/AcArchive2" "$run/ftp-portal/bridalio/clients_invoices_temp"

up() { (exec 3<>"/dev/tcp/$1/$2") 2>/dev/null; }

if ! up 127.0.0.1 3306; then
    [ -d "$run/db/mysql" ] || mariadb-install-db --no-defaults --user="$(whoami)" --datadir="$run/db" >"$run/db-install.log" 2>&1
    setsid mariadbd --no-defaults --user="$(whoami)" --datadir="$run/db" --socket="$sock" \
        --bind-address=127.0.0.1 --port=3306 --skip-name-resolve >"$run/db.log" 2>&1 < /dev/null &
    for _ in $(seq 60); do up 127.0.0.1 3306 && break; sleep 0.5; done
fi
mariadb -S "$sock" -uroot -e "CREATE DATABASE IF NOT EXISTS archive;
    CREATE USER IF NOT EXISTS 'dbuser'@'%' IDENTIFIED BY '<db-password>';
    GRANT ALL ON archive.* TO 'dbuser'@'%';"
mariadb -S "$sock" -uroot archive < src/schema.sql

ftp() { # address folder user
    up "$1" 21 && return
    setsid /usr/bin/python3 -m pyftpdlib -i "$1" -p 21 -w -d "$run/$2" -u "$3" -P '<ftp-password>' \
        >"$run/$2.log" 2>&1 < /dev/null &
    for _ in $(seq 40); do up "$1" 21 && return; sleep 0.25; done
    echo "FTP server on $1 did not start, see $run/$2.log" >&2; exit 1
}
ftp 127.0.0.1 ftp-archive ftpuser
ftp 127.0.0.2 ftp-portal uploaduser
echo "servers ready (data in $run)"
