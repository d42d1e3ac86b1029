#!/usr/bin/env bash
# Stops what scripts/start.sh started (MariaDB is left running).
cd "$(dirname "$0")/.."
for f in run/*.pid; do
  [ -f "$f" ] || continue
  pid=$(cat "$f")
  kill "$pid" 2>/dev/null && for i in $(seq 1 30); do kill -0 "$pid" 2>/dev/null || break; sleep 0.5; done
  kill -9 "$pid" 2>/dev/null
  rm -f "$f"
done
echo "stopped"
