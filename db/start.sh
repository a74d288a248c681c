#!/usr/bin/env bash
# Starts the car park's database on this machine and loads the project's schema into it, from scratch:
# installs mariadb-server when it is missing, starts it on 127.0.0.1:3306 with its own data folder
# (PMS_DB_DIR, default /tmp/pms-mariadb), creates the databases pms and pms_sec (the second car park)
# and the user pms (password pms), then loads db/tables and db/procedures into both.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
dir=${PMS_DB_DIR:-/tmp/pms-mariadb}
sock=$dir/mysqld.sock

if ! command -v mariadbd >/dev/null 2>&1 && [ ! -x /usr/sbin/mariadbd ]; then
    export DEBIAN_FRONTEND=noninteractive
    apt-get update -qq
    apt-get install -y -qq mariadb-server >/dev/null
    service mariadb stop >/dev/null 2>&1 || true  # the packaged server, where apt started it, would hold the port
fi
export PATH=$PATH:/usr/sbin

if ! mariadb-admin --socket="$sock" -uroot ping >/dev/null 2>&1; then
    rm -rf "$dir"
    mkdir -p "$dir"
    mariadb-install-db --no-defaults --user="$(id -un)" --datadir="$dir/data" --auth-root-authentication-method=socket >/dev/null
    # lower_case_table_names: the code spells one table in several cases.
    # character-set-server: Chinese literals and data.
    nohup mariadbd --no-defaults --user="$(id -un)" --datadir="$dir/data" --socket="$sock" \
        --pid-file="$dir/mysqld.pid" --bind-address=127.0.0.1 --port=3306 --skip-log-bin \
        --lower_case_table_names=1 --character-set-server=utf8mb4 --collation-server=utf8mb4_general_ci \
        >"$dir/mysqld.log" 2>&1 &
    for _ in $(seq 60); do
        mariadb-admin --socket="$sock" -uroot ping >/dev/null 2>&1 && break
        sleep 1
    done
fi

sql() { mariadb --socket="$sock" -uroot --default-character-set=utf8mb4 "$@"; }
sql -e "CREATE USER IF NOT EXISTS 'pms'@'localhost' IDENTIFIED BY 'pms';
        CREATE USER IF NOT EXISTS 'pms'@'127.0.0.1' IDENTIFIED BY 'pms';"
for db in pms pms_sec; do
    sql -e "DROP DATABASE IF EXISTS $db; CREATE DATABASE $db DEFAULT CHARACTER SET utf8mb4;
            GRANT ALL ON $db.* TO 'pms'@'localhost'; GRANT ALL ON $db.* TO 'pms'@'127.0.0.1';"
    find "$here/tables" -name '*.sql' | sort | xargs -r awk 1 | sql "$db"
    find "$here/procedures" -name '*.sql' | sort | xargs -r awk 1 | sql "$db"
done
echo "database ready: server=127.0.0.1;port=3306;user id=pms;password=pms;database=pms (and pms_sec)"
