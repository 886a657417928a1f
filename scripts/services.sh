#!/usr/bin/env bash
# Starts what a run of BTS Client (FTP_doc) needs on this machine, each on 127.0.0.1:
# - MariaDB (Debian's) on port 3306: database bts, user bts / bts, schema and sample data;
# - FTP stand-in (Debian's python3-pyftpdlib) on port 2121: user bts / bts;
# - update-server stand-in (python3 http.server) on port 8765 serving version.txt and criticalornot.txt;
# - a self-signed RSA certificate "BTS Operator" with its key in Mono's CurrentUser My store,
#   standing in for the operator's crypto token.
# Services already running are left as they are. State lives in $FTP_DOC_RUN (default /tmp/ftp_doc_run).
set -e
cd "$(dirname "$0")/.."
RUN=${FTP_DOC_RUN:-/tmp/ftp_doc_run}
mkdir -p "$RUN/ftp/100001" "$RUN/update"
up() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }
wait_port() { for _ in $(seq 50); do up "$1" && return; sleep 0.2; done; echo "port $1 did not open" >&2; exit 1; }

if ! up 3306; then
  if [ ! -d "$RUN/db/mysql" ]; then
    mariadb-install-db --user=root --datadir="$RUN/db" --auth-root-authentication-method=normal --skip-test-db > "$RUN/db-install.log" 2>&1
  fi
  mariadbd --user=root --datadir="$RUN/db" --socket="$RUN/mysqld.sock" --port=3306 --bind-address=127.0.0.1 > "$RUN/db.log" 2>&1 &
  wait_port 3306
fi
sql() { mariadb -uroot --socket="$RUN/mysqld.sock" "$@"; }
sql -e "CREATE DATABASE IF NOT EXISTS bts CHARACTER SET utf8mb4;
  CREATE USER IF NOT EXISTS 'bts'@'127.0.0.1' IDENTIFIED BY 'bts';
  CREATE USER IF NOT EXISTS 'bts'@'localhost' IDENTIFIED BY 'bts';
  GRANT ALL ON bts.* TO 'bts'@'127.0.0.1'; GRANT ALL ON bts.* TO 'bts'@'localhost';"
sql bts < src/schema.sql
[ "$(sql -N bts -e 'SELECT COUNT(*) FROM documents')" != 0 ] || sql bts < scripts/sample.sql

echo '<?xml version="1.0" encoding="utf-8"?><zayavlenie><fio>Петров Пётр Петрович</fio></zayavlenie>' > "$RUN/ftp/100001/zayavlenie.xml"
if ! up 2121; then
  /usr/bin/python3 -m pyftpdlib -i 127.0.0.1 -p 2121 -u bts -P bts -d "$RUN/ftp" -w > "$RUN/ftp.log" 2>&1 &
  wait_port 2121
fi

[ -f "$RUN/update/version.txt" ] || printf 1.0.0.0 > "$RUN/update/version.txt"
[ -f "$RUN/update/criticalornot.txt" ] || printf false > "$RUN/update/criticalornot.txt"
if ! up 8765; then
  /usr/bin/python3 -m http.server 8765 --bind 127.0.0.1 --directory "$RUN/update" > "$RUN/update.log" 2>&1 &
  wait_port 8765
fi

# asked of Mono itself: on x86-64 its store drops the private key of some certificates
key_ok() { csharp -e 'var s = new System.Security.Cryptography.X509Certificates.X509Store("My", System.Security.Cryptography.X509Certificates.StoreLocation.CurrentUser); s.Open(0);
  foreach (var c in s.Certificates) if (c.Subject == "CN=BTS Operator" && c.HasPrivateKey) print("key");' 2>/dev/null | grep -q key; }
for _ in 1 2 3 4 5; do
  key_ok && break
  for h in $(certmgr -list -c My | awk '/Subject Name:.*CN=BTS Operator/ {f=1} f && /Unique Hash:/ {print $3; f=0}'); do
    certmgr -del -c My "$h" > /dev/null
  done
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=BTS Operator" \
    -keyout "$RUN/operator.key" -out "$RUN/operator.crt" 2>/dev/null
  openssl pkcs12 -export -legacy -in "$RUN/operator.crt" -inkey "$RUN/operator.key" -passout pass:bts -out "$RUN/operator.pfx"
  certmgr -add -c -p bts My "$RUN/operator.pfx" > /dev/null
done
key_ok || { echo "no BTS Operator certificate with its key in Mono's store" >&2; exit 1; }
echo "services ready in $RUN"
