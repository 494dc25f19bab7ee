#!/usr/bin/env bash
# Starts the WMS server stand-in and the app on the console host (the stand-in for the Android
# device) together; the server stops when the app quits. Data stays in ./hostdata.
set -e
cd "$(dirname "$0")/.."
dotnet build SolviRixHH.slnx -v q -nologo
mkdir -p hostdata
dotnet stubs/WmsServer/bin/Debug/net10.0/WmsServer.dll --urls http://127.0.0.1:5080 --db hostdata/wms.db > hostdata/wms.log 2>&1 &
trap 'kill $!' EXIT
for i in $(seq 100); do (echo > /dev/tcp/127.0.0.1/5080) 2>/dev/null && break; sleep 0.2; done
dotnet stubs/SolviRix.HH.Host/bin/Debug/net10.0/SolviRix.HH.Host.dll --data hostdata
