#!/usr/bin/env bash
# Starts the Simple DNS Plus stand-in (stubs/SimpleDns) on 127.0.0.1:8053 unless something answers there already.
# It runs from a copy of its build (stubs/SimpleDns/obj/run), so later builds do not overwrite the running program;
# its zones are kept in zones.json next to that copy.
set -eu
cd "$(dirname "$0")/../.."
up() { (exec 3<>/dev/tcp/127.0.0.1/8053) 2>/dev/null; }
up && exit 0
dotnet build stubs/SimpleDns/SimpleDns.csproj -c Release -nologo -v q
run=stubs/SimpleDns/obj/run
mkdir -p "$run"
cp stubs/SimpleDns/bin/Release/net48/SimpleDns.exe stubs/SimpleDns/bin/Release/net48/SimpleDns.exe.config "$run/"
nohup mono "$run/SimpleDns.exe" >"$run/simpledns.log" 2>&1 &
for i in $(seq 50); do up && exit 0; sleep 0.2; done
echo "Simple DNS Plus stand-in did not start, see $run/simpledns.log" >&2
exit 1
