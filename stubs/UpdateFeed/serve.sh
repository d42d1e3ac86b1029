#!/usr/bin/env bash
# Stand-in for the update server that UpdateBackgroundService asks (UpdateServer in
# appsettings.Production.json): builds run/UpdateFeed from this folder (version.json, and
# Releases/<service>/<version>.zip zipped from release/) and serves it with python's static server
# on http://127.0.0.1:52490 (pid in run/update-feed.pid, so scripts/stop.sh stops it). Also writes
# the installed-version record the updater compares with, when the machine has none, as 1.0.0.
set -euo pipefail
cd "$(dirname "$0")/../.."
FEED=run/UpdateFeed
SERVICE="ERP Updater Service"
VERSION=$(python3 -c "import json; print(json.load(open('stubs/UpdateFeed/version.json'))['$SERVICE'])")
rm -rf "$FEED" && mkdir -p "$FEED/Releases/$SERVICE"
cp stubs/UpdateFeed/version.json "$FEED/"
(cd stubs/UpdateFeed/release && python3 -m zipfile -c "$OLDPWD/$FEED/Releases/$SERVICE/$VERSION.zip" .)
# Environment.SpecialFolder.CommonApplicationData is /usr/share on Linux
[ -f /usr/share/PELTATIA/version.json ] || { mkdir -p /usr/share/PELTATIA; echo "{ \"$SERVICE\": \"1.0.0\" }" > /usr/share/PELTATIA/version.json; }
nohup python3 -m http.server 52490 --bind 127.0.0.1 --directory "$FEED" > run/update-feed.log 2>&1 &
echo $! > run/update-feed.pid
for i in $(seq 1 40); do curl -fsS http://127.0.0.1:52490/version.json >/dev/null 2>&1 && exit 0; sleep 0.25; done
echo "update feed did not answer"; exit 1
