#!/usr/bin/env bash
# Starts QuateLin: builds it if needed, starts the SQL Server stand-in on the port that
# src/App.config's connection string names (a new database is made from
# src/Database/NewDataSQL.sql), then runs the program under Mono. Data stays in ./data.
set -euo pipefail
cd "$(dirname "$0")"
exe=src/bin/Debug/net48/QuateLin.exe
server=stubs/SqlServer/bin/Debug/net48/SqlServerStandIn.exe
[ -f "$exe" ] && [ -f "$server" ] || dotnet build QuateLin.sln
port=$(sed -n 's/.*Data Source=[^,;"]*,\([0-9]*\).*/\1/p' src/App.config | head -n 1)
if [ ! -f data/NewDataSQL.db ]; then
  mono "$server" --data data --script src/Database/NewDataSQL.sql
fi
mono "$server" --data data --port "${port:-1433}" &
server_pid=$!
trap 'kill $server_pid' EXIT
sleep 1
mono "$exe"
