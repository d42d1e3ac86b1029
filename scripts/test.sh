#!/usr/bin/env bash
# Builds everything and runs every test: MariaDB and the trusted certificate first, since the
# service's tests start it as Program.Main does. Stop a running service first (scripts/stop.sh):
# the service holds a single-instance lock.
set -euo pipefail
cd "$(dirname "$0")/.."
bash scripts/db-start.sh
bash scripts/trust-cert.sh
dotnet test ERPService.sln "$@"
