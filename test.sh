#!/usr/bin/env bash
# Builds every project of Brivodex.sln and runs every test under Mono, on a clean checkout.
# Installs what is missing first: mono-complete, xvfb, xauth and fonts-dejavu-core from Debian.
set -euo pipefail
cd "$(dirname "$0")"

need=()
command -v mono >/dev/null || need+=(mono-complete)
command -v xvfb-run >/dev/null || need+=(xvfb)
command -v xauth >/dev/null || need+=(xauth)
fc-list 2>/dev/null | grep -q "DejaVu Sans" || need+=(fonts-dejavu-core)  # part 001: the skin's text and icon font
if [ ${#need[@]} -gt 0 ]; then
    sudo=""
    [ "$(id -u)" = 0 ] || sudo=sudo
    $sudo apt-get update -qq
    DEBIAN_FRONTEND=noninteractive $sudo apt-get install -y -qq "${need[@]}" >/dev/null
fi

dotnet build Brivodex.sln
xvfb-run -a dotnet test Brivodex.sln --no-build
