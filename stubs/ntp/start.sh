#!/usr/bin/env bash
# Starts the stand-in NTP server (ntp-server.py, answering from this machine's clock) in the
# background unless something already answers SNTP on that address, and waits until it answers.
# Usage: stubs/ntp/start.sh [--host 127.0.0.1] [--port 123]
# Pid in /tmp/ntp-stub-<port>.pid, output in /tmp/ntp-stub-<port>.log; stop with
#   kill "$(cat /tmp/ntp-stub-123.pid)"
set -euo pipefail

here="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
host=127.0.0.1
port=123
while [ $# -gt 0 ]; do
  case "$1" in
    --host) host="$2"; shift 2 ;;
    --port) port="$2"; shift 2 ;;
    *) echo "usage: $0 [--host HOST] [--port PORT]" >&2; exit 2 ;;
  esac
done

pidfile="/tmp/ntp-stub-$port.pid"
logfile="/tmp/ntp-stub-$port.log"
ask() { python3 "$here/ntp-server.py" --query --host "$host" --port "$port" 2>/dev/null; }

if now="$(ask)"; then
  echo "ntp: $host:$port already answers ($now)"
  exit 0
fi

nohup python3 "$here/ntp-server.py" --host "$host" --port "$port" >"$logfile" 2>&1 </dev/null &
pid=$!
echo "$pid" >"$pidfile"

for _ in $(seq 1 50); do
  if now="$(ask)"; then
    echo "ntp: started on $host:$port, pid $pid ($now)"
    exit 0
  fi
  if ! kill -0 "$pid" 2>/dev/null; then
    echo "ntp: server exited; its log ($logfile):" >&2
    cat "$logfile" >&2
    rm -f "$pidfile"
    exit 1
  fi
  sleep 0.2
done
echo "ntp: no answer from $host:$port after 10 s; log in $logfile" >&2
exit 1
