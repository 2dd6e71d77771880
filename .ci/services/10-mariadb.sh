#!/usr/bin/env bash
# MariaDB for the databases job: Debian's server on 127.0.0.1:3306 with an admin login for the tests.
set -eu
export DEBIAN_FRONTEND=noninteractive
admin=provadmin pass=ProvAdmin-1
if ! command -v mariadbd >/dev/null; then
  apt-get install -y -q -o DPkg::Lock::Timeout=600 mariadb-server mariadb-client \
    || { apt-get update -q; apt-get install -y -q -o DPkg::Lock::Timeout=600 mariadb-server mariadb-client; }
fi
printf '[mysqld]\nbind-address = 127.0.0.1\nport = 3306\n' > /etc/mysql/mariadb.conf.d/90-provisioning.cnf
if ! mariadb-admin ping >/dev/null 2>&1; then
  [ -d /var/lib/mysql/mysql ] || mariadb-install-db --user=mysql --datadir=/var/lib/mysql >/dev/null
  mkdir -p /run/mysqld; chown mysql:mysql /run/mysqld
  (setsid mysqld_safe >/dev/null 2>&1 < /dev/null &)
  for i in $(seq 60); do mariadb-admin ping >/dev/null 2>&1 && break; sleep 1; done
fi
# A new data folder may hold anonymous users, which would take 127.0.0.1 logins before '$admin'@'%'.
mariadb -e "DROP USER IF EXISTS ''@'localhost', ''@'$(hostname)';"
mariadb -e "CREATE USER IF NOT EXISTS '$admin'@'%' IDENTIFIED BY '$pass'; ALTER USER '$admin'@'%' IDENTIFIED BY '$pass'; GRANT ALL PRIVILEGES ON *.* TO '$admin'@'%' WITH GRANT OPTION;"
mariadb -h 127.0.0.1 -u "$admin" -p"$pass" -e 'SELECT VERSION()' >/dev/null
