#!/usr/bin/env bash
# Stops what ./start.sh started (nginx, fastcgi-mono-server4, the database stand-in), by their pid files in .run/.
cd "$(dirname "$0")"
RUN=$(pwd)/.run
for name in nginx fastcgi sqlserver; do
  f=$RUN/$name.pid
  [ -f "$f" ] || continue
  pid=$(cat "$f")
  if kill -0 "$pid" 2>/dev/null; then
    kill "$pid"
    for _ in $(seq 1 20); do kill -0 "$pid" 2>/dev/null || break; sleep 0.25; done
    kill -0 "$pid" 2>/dev/null && kill -9 "$pid"
    echo "stopped $name ($pid)"
  fi
  rm -f "$f"
done
