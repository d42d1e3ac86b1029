#!/usr/bin/env bash
# Starts the ERP Service with all it needs: MariaDB, the trusted localhost certificate, the build,
# the main-server stand-in (stubs/MainServer on http://localhost:52480, data stubs/MainServer/data.json,
# log: run/mainserver.log), then the service itself in the background (log: run/service.log).
# scripts/stop.sh stops both.
set -euo pipefail
cd "$(dirname "$0")/.."
ROOT=$PWD
mkdir -p run

bash scripts/db-start.sh

bash scripts/trust-cert.sh

# Update server stand-in for UpdateBackgroundService (stubs/UpdateFeed, http://127.0.0.1:52490)
bash stubs/UpdateFeed/serve.sh

dotnet build ERP_Service/ERP_Service.csproj -c Release -o run/service -v q -nologo -clp:ErrorsOnly
dotnet build stubs/MainServer/MainServer.csproj -c Release -o run/mainserver -v q -nologo -clp:ErrorsOnly

# start NAME DLL URL STATUS TRIES ARGS...: starts run/NAME/DLL in the background (log run/NAME.log,
# pid run/NAME.pid) and waits, at most TRIES seconds, until URL answers with an HTTP status matching
# the pattern STATUS; stops the script if it exits or takes too long.
start() {
  local name=$1 dll=$2 url=$3 status=$4 tries=$5; shift 5
  (cd "run/$name" && exec nohup dotnet "$dll" "$@" > "$ROOT/run/$name.log" 2>&1) &
  echo $! > "run/$name.pid"
  for i in $(seq 1 "$tries"); do
    [[ $(curl -s -o /dev/null -w '%{http_code}' "$url") == $status ]] && { echo "$name started (pid $(cat "run/$name.pid")), log: run/$name.log"; return; }
    kill -0 "$(cat "run/$name.pid")" 2>/dev/null || { echo "$name exited"; tail -50 "run/$name.log"; exit 1; }
    sleep 1
  done
  echo "$name did not answer in time"; tail -50 "run/$name.log"; exit 1
}

start mainserver MainServer.dll http://localhost:52480/ '[1-5]??' 60 --urls http://localhost:52480 --DataFile "$ROOT/stubs/MainServer/data.json"
start service ERP_Service.dll http://localhost:52425/Print/Status 200 120
