#!/usr/bin/env bash
# Starts the site on 127.0.0.1: the database stand-in, fastcgi-mono-server4 and nginx; prints the URL.
# Builds first when a source is newer than the last build. Run state and logs go to .run/; ./stop.sh stops it.
# Settings (environment): SITE_PORT (8080), FASTCGI_PORT (9000), SQL_PORT (14330; start.sh writes the
# site's connection strings with it), SQL_FRESH=1 rebuilds the database from Database/*.sql.
set -euo pipefail
cd "$(dirname "$0")"
ROOT=$(pwd)
SITE_PORT=${SITE_PORT:-8080}
FASTCGI_PORT=${FASTCGI_PORT:-9000}
SQL_PORT=${SQL_PORT:-14330}
RUN=$ROOT/.run
SITE=$ROOT/004_zalveRen/src/SelmeZa
SQL_DLL=$ROOT/stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll
URL="http://127.0.0.1:$SITE_PORT/"
mkdir -p "$RUN/logs" "$RUN/nginx/tmp"

alive() { [ -f "$RUN/$1.pid" ] && kill -0 "$(cat "$RUN/$1.pid")" 2>/dev/null; }
port_open() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }

if alive nginx && alive fastcgi && alive sqlserver; then
  echo "already running: $(cat "$RUN/url" 2>/dev/null || echo "$URL")"
  exit 0
fi

# Build when needed: any project source newer than the last build, or an output missing.
stamp=$RUN/build.stamp
if [ ! -f "$stamp" ] || [ ! -f "$SITE/bin/zalveRen.SelmeZa.dll" ] || [ ! -f "$SQL_DLL" ] ||
   [ -n "$(find 00*_* stubs zalveRen.sln -newer "$stamp" \( -name '*.cs' -o -name '*.csproj' -o -name '*.sln' \) \
           -not -path '*/obj/*' -not -path '*/bin/*' -print -quit)" ]; then
  echo "building..."
  : >"$RUN/logs/build.log"
  touch "$stamp.new"
  # The site's projects only (not the test project, which may be running this script).
  for proj in 004_zalveRen/004_zalveRen.csproj stubs/SqlServer/SqlServer.csproj; do
    dotnet build "$proj" -nologo -v q >>"$RUN/logs/build.log" 2>&1 || { grep -E 'error' "$RUN/logs/build.log" | sort -u | tail -20; exit 1; }
  done
  mkdir -p "$SITE/bin"
  cp -p 004_zalveRen/bin/Debug/*.dll "$SITE/bin/"
  mv "$stamp.new" "$stamp"
fi

# Bootstrap 3 and jQuery from npm into the site's lib/ (gitignored).
if [ ! -f "$SITE/lib/jquery/jquery.min.js" ] || [ ! -f "$SITE/lib/bootstrap/js/bootstrap.min.js" ]; then
  npm install --no-save --no-audit --no-fund --prefix "$RUN/npm" bootstrap@3 jquery@3 >"$RUN/logs/npm.log" 2>&1
  mkdir -p "$SITE/lib/bootstrap" "$SITE/lib/jquery"
  cp -r "$RUN/npm/node_modules/bootstrap/dist/." "$SITE/lib/bootstrap/"
  cp -r "$RUN/npm/node_modules/jquery/dist/." "$SITE/lib/jquery/"
fi

# The site's connection strings (Web.config's configSource) at the database stand-in's port.
cs="Data Source=127.0.0.1,$SQL_PORT;Initial Catalog=Equip;User ID=sa;Password=sa;Connect Timeout=10"
cat >"$SITE/connectionStrings.config.new" <<EOF
<connectionStrings>
  <add name="EquipConnectionString" connectionString="$cs" providerName="System.Data.SqlClient" />
  <add name="EquipContext" connectionString="$cs" providerName="System.Data.SqlClient" />
</connectionStrings>
EOF
cmp -s "$SITE/connectionStrings.config.new" "$SITE/connectionStrings.config" 2>/dev/null &&
  rm "$SITE/connectionStrings.config.new" || mv "$SITE/connectionStrings.config.new" "$SITE/connectionStrings.config"

# The database stand-in.
if ! alive sqlserver; then
  [ "${SQL_FRESH:-0}" = 1 ] && rm -f "$RUN/equip.sqlite"*
  # Run from a copy, so a rebuild of the stand-in does not pull the DLLs from under it.
  rm -rf "$RUN/sqlserver" && cp -r "$(dirname "$SQL_DLL")" "$RUN/sqlserver"
  setsid dotnet "$RUN/sqlserver/SqlServer.dll" --port "$SQL_PORT" --db "$RUN/equip.sqlite" --schema "$ROOT/Database" \
    >"$RUN/logs/sqlserver.log" 2>&1 </dev/null &
  echo $! >"$RUN/sqlserver.pid"
fi

# The FastCGI server hosting the site.
if ! alive fastcgi; then
  setsid fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:"$FASTCGI_PORT" \
    >"$RUN/logs/fastcgi.log" 2>&1 </dev/null &
  echo $! >"$RUN/fastcgi.pid"
fi

# nginx in front of it.
if ! alive nginx; then
  cat >"$RUN/nginx/nginx.conf" <<EOF
worker_processes 1;
pid $RUN/nginx.pid;
error_log $RUN/logs/nginx-error.log;
events { worker_connections 64; }
http {
  access_log $RUN/logs/nginx-access.log;
  client_body_temp_path $RUN/nginx/tmp; fastcgi_temp_path $RUN/nginx/tmp; proxy_temp_path $RUN/nginx/tmp;
  uwsgi_temp_path $RUN/nginx/tmp; scgi_temp_path $RUN/nginx/tmp;
  include /etc/nginx/mime.types;
  server {
    listen 127.0.0.1:$SITE_PORT;
    root $SITE;
    location /lib/ { }
    location / {
      fastcgi_pass 127.0.0.1:$FASTCGI_PORT;
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
      fastcgi_index Default.aspx;
    }
  }
}
EOF
  nginx -c "$RUN/nginx/nginx.conf" -p "$RUN/nginx/" -e "$RUN/logs/nginx-error.log"
fi

# Wait for the database, then for the first page (it compiles the markup).
for _ in $(seq 1 240); do port_open "$SQL_PORT" && break; sleep 0.5; done
port_open "$SQL_PORT" || { echo "database stand-in did not start; see $RUN/logs/sqlserver.log"; exit 1; }
code=000
for _ in $(seq 1 120); do
  code=$(curl -s -o /dev/null -w '%{http_code}' --max-time 60 "${URL}Default.aspx" || true)
  [ "$code" = 200 ] && break
  sleep 1
done
[ "$code" = 200 ] || { echo "site did not answer (HTTP $code); see $RUN/logs/"; exit 1; }
echo "$URL" >"$RUN/url"
echo "site running: $URL"
