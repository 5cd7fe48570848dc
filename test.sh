#!/usr/bin/env bash
# Installs what the project needs, builds it and runs every test.
# Usage: ./test.sh   (TRX results go to TestResults/)
set -euo pipefail
cd "$(dirname "$0")"
ROOT=$(pwd)

# Debian packages: Mono runs the net48 tests and the site.
PKGS="mono-runtime mono-mcs libmono-system-web4.0-cil libmono-system-web-extensions4.0-cil
  libmono-system-data4.0-cil libmono-system-web-services4.0-cil mono-fastcgi-server4 nginx python3-aiosmtpd"
missing=""
for p in $PKGS; do dpkg -s "$p" >/dev/null 2>&1 || missing="$missing $p"; done
if [ -n "$missing" ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq --no-install-recommends $missing >/dev/null
fi
# npm brings Bootstrap 3 and jQuery into the site (start.sh).
command -v npm >/dev/null || { apt-get update -qq; DEBIAN_FRONTEND=noninteractive apt-get install -y -qq npm >/dev/null; }

dotnet build zalveRen.sln -nologo -v q

# The tests start what they need: the database stand-in (tests/Support) and the site (./start.sh, stopped after).
rm -rf TestResults
dotnet test tests/zalveRen.Tests.csproj --no-build -nologo \
  --logger "trx;LogFileName=results.trx" --results-directory "$ROOT/TestResults"
