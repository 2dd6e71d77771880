#!/bin/sh
# Stand-in for the outside bandwidth parser that IOService.ParseForUsedBandwidth runs (setting
# BandwidthParserPath). Usage: bwparser.sh <log folder> <report folder> [latest]
# Reads the *.log files of the log folder (only the newest one with "latest"); each line is
#   <yyyy-MM-dd> <HH:mm:ss> <machine name> <input bytes> <output bytes>
# (blank lines and lines starting with # are skipped), sums the traffic per machine and date, and writes
# <report folder>/bandwidth.csv with the header MachineName,Date,InputTraffic,OutputTraffic,TotalTraffic.
set -eu
[ $# -ge 2 ] || { echo "usage: $0 <log folder> <report folder> [latest]" >&2; exit 2; }
[ -d "$1" ] || { echo "log folder not found: $1" >&2; exit 3; }
mkdir -p "$2"
if [ "${3:-}" = latest ]; then logs=$(ls -t "$1"/*.log 2>/dev/null | head -n 1); else logs=$(ls "$1"/*.log 2>/dev/null || true); fi
{
  echo "MachineName,Date,InputTraffic,OutputTraffic,TotalTraffic"
  [ -z "$logs" ] || echo "$logs" | while IFS= read -r f; do cat "$f"; echo; done | awk '
    NF >= 5 && $1 !~ /^#/ { k = $3 "," $1; i[k] += $4; o[k] += $5 }
    END { for (k in i) printf "%s,%.0f,%.0f,%.0f\n", k, i[k], o[k], i[k] + o[k] }' | sort
} > "$2/bandwidth.csv"
