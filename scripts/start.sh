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

dotnet build 003_ERPService/ERP_Service.csproj -c Release -o run/service -v q -nologo -clp:ErrorsOnly
dotnet build stubs/MainServer/MainServer.csproj -c Release -o run/mainserver -v q -nologo -clp:ErrorsOnly

cd run/mainserver
nohup dotnet MainServer.dll --urls http://localhost:52480 --DataFile "$ROOT/stubs/MainServer/data.json" > "$ROOT/run/mainserver.log" 2>&1 &
echo $! > "$ROOT/run/mainserver.pid"
cd "$ROOT"
for i in $(seq 1 60); do
  curl -s -o /dev/null http://localhost:52480/ && break
  kill -0 "$(cat run/mainserver.pid)" 2>/dev/null || { echo "Main server stand-in exited"; tail -20 run/mainserver.log; exit 1; }
  sleep 1
done

cd run/service
nohup dotnet ERP_Service.dll > "$ROOT/run/service.log" 2>&1 &
echo $! > "$ROOT/run/service.pid"
for i in $(seq 1 120); do
  if curl -fsS http://localhost:52425/Print/Status >/dev/null 2>&1; then
    echo "ERP Service started (pid $(cat "$ROOT/run/service.pid")), log: run/service.log"
    exit 0
  fi
  kill -0 "$(cat "$ROOT/run/service.pid")" 2>/dev/null || { echo "ERP Service exited"; tail -50 "$ROOT/run/service.log"; exit 1; }
  sleep 1
done
echo "ERP Service did not answer in time"; tail -50 "$ROOT/run/service.log"; exit 1
