#!/usr/bin/env bash
# Builds every project of Brivodex.sln and runs every test under Mono, on a clean checkout.
# Installs what is missing first: mono-complete, xvfb, xauth, libsqlite3-0 (SQL Server Compact stand-in) and npm from
# Debian, Azurite from npm (tools/azurite).
set -euo pipefail
cd "$(dirname "$0")"

need=()
command -v mono >/dev/null || need+=(mono-complete)
command -v xvfb-run >/dev/null || need+=(xvfb)
command -v xauth >/dev/null || need+=(xauth)
/sbin/ldconfig -p | grep -q 'libsqlite3\.so\.0' || need+=(libsqlite3-0)
command -v npm >/dev/null || need+=(nodejs npm)
if [ ${#need[@]} -gt 0 ]; then
    sudo=""
    [ "$(id -u)" = 0 ] || sudo=sudo
    $sudo apt-get update -qq
    DEBIAN_FRONTEND=noninteractive $sudo apt-get install -y -qq "${need[@]}" >/dev/null
fi

# Azurite (Azure Storage emulator) for part 005, in memory on ports of its own, stopped on exit.
[ -x tools/azurite/node_modules/.bin/azurite ] || npm ci --prefix tools/azurite --no-audit --no-fund --silent
tools/azurite/node_modules/.bin/azurite --inMemoryPersistence --silent --disableTelemetry \
    --blobHost 127.0.0.1 --blobPort 10100 --queueHost 127.0.0.1 --queuePort 10101 --tableHost 127.0.0.1 --tablePort 10102 &
azurite=$!
trap 'kill $azurite' EXIT
export AZURE_STORAGE_CONNECTION_STRING="DefaultEndpointsProtocol=http;AccountName=devstoreaccount1;AccountKey=Eby8vdM02xNOcqFlqUwJPLlmEtlCDXJ1OUzFT50uSRZ6IFsuFq2UVErCz4I6tq/K1SZFPTOtr/KBHBeksoGMGw==;BlobEndpoint=http://127.0.0.1:10100/devstoreaccount1;QueueEndpoint=http://127.0.0.1:10101/devstoreaccount1;TableEndpoint=http://127.0.0.1:10102/devstoreaccount1;"

dotnet build Brivodex.sln
xvfb-run -a dotnet test Brivodex.sln --no-build
