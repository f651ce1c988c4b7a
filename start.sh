#!/usr/bin/env bash
# Starts the program: the stand-in server on 127.0.0.1 and the app on the stand-in phone's console.
set -euo pipefail
cd "$(dirname "$0")"
port=${PORT:-5080}
log=/tmp/jallanor-server-$port.log
dotnet build Jallanor.sln -v q -nologo
rm -f "$log"
dotnet stubs/ApiServer/bin/Debug/net10.0/Jallanor.ApiServer.dll --urls "http://127.0.0.1:$port" >"$log" 2>&1 &
server=$!
trap 'kill $server 2>/dev/null' EXIT
until grep -q "JALLANOR_API_URL" "$log" 2>/dev/null; do sleep 0.2; done
export JALLANOR_API_URL="http://127.0.0.1:$port/api/" JALLANOR_BLOG_URL="http://127.0.0.1:$port/blog/"
dotnet stubs/Device/bin/Debug/net10.0/Jallanor.Device.dll "$@"
