#!/usr/bin/env bash
# Starts what the program needs on this machine, each on a loopback port:
#  - a PostgreSQL cluster of its own (as the postgres user: PostgreSQL refuses root) on 54329,
#    loaded anew with database/schema.sql, procedures.sql and data.sql;
#  - the SQL Server stand-in (stubs/SqlServer) on 14330, which App.config points at;
#  - the SMTP stand-in (stubs/Smtp) on 2525, which writes each message to run/correo/.
# Run it again to start over with the sample data.
set -eu
raiz=$(cd "$(dirname "$0")/.." && pwd)
run=$raiz/run
pgdatos=/tmp/sicamu-pg
mkdir -p "$run/correo"
pgbin=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -n 1)
como() { if [ "$(id -u)" = 0 ]; then su postgres -s /bin/bash -c "$1"; else bash -c "$1"; fi; }

if ! "$pgbin/pg_isready" -q -h 127.0.0.1 -p 54329; then
  rm -rf "$pgdatos"; mkdir -p "$pgdatos"
  [ "$(id -u)" = 0 ] && chown postgres "$pgdatos"
  como "'$pgbin/initdb' -D '$pgdatos' -A trust -U postgres -E UTF8 >/dev/null"
  como "'$pgbin/pg_ctl' -D '$pgdatos' -o '-p 54329 -k /tmp -c listen_addresses=127.0.0.1' -l '$pgdatos/log' -w start >/dev/null"
fi
sql() { psql -h 127.0.0.1 -p 54329 -U postgres -v ON_ERROR_STOP=1 -q "$@"; }
sql -d postgres -c "DROP DATABASE IF EXISTS elecciones2021 WITH (FORCE)" -c "CREATE DATABASE elecciones2021"
for f in schema procedures data; do sql -d elecciones2021 -f "$raiz/database/$f.sql" >/dev/null; done

pkill -f "^dotnet .*SqlServerStandIn.dll 14330" || true
pkill -f "^dotnet .*SmtpStandIn.dll 2525" || true
dotnet build -v q -nologo "$raiz/stubs/SqlServer" >/dev/null
dotnet build -v q -nologo "$raiz/stubs/Smtp" >/dev/null
nohup dotnet "$raiz/stubs/SqlServer/bin/Debug/net10.0/SqlServerStandIn.dll" 14330 \
  "Host=127.0.0.1;Port=54329;Username=postgres;Database=elecciones2021" >"$run/SqlServer.log" 2>&1 &
nohup dotnet "$raiz/stubs/Smtp/bin/Debug/net10.0/SmtpStandIn.dll" 2525 "$run/correo" >"$run/Smtp.log" 2>&1 &
for puerto in 14330 2525; do
  for i in $(seq 50); do (echo >/dev/tcp/127.0.0.1/$puerto) 2>/dev/null && break; sleep 0.2; done
done
echo "PostgreSQL 54329, SQL Server stand-in 14330, SMTP stand-in 2525 (mail in run/correo)"
