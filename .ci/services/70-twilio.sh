#!/usr/bin/env bash
# Starts the Twilio SMS API stand-in (stubs/Twilio) on 127.0.0.1:8088 unless something answers there already.
# It runs from a copy of its build (stubs/Twilio/obj/run), so later builds do not overwrite the running program.
set -eu
cd "$(dirname "$0")/../.."
up() { (exec 3<>/dev/tcp/127.0.0.1/8088) 2>/dev/null; }
up && exit 0
dotnet build stubs/Twilio/Twilio.csproj -c Release -nologo -v q
run=stubs/Twilio/obj/run
mkdir -p "$run"
cp stubs/Twilio/bin/Release/net48/TwilioStandIn.exe stubs/Twilio/bin/Release/net48/TwilioStandIn.exe.config "$run/"
nohup mono "$run/TwilioStandIn.exe" >"$run/twilio.log" 2>&1 &
for i in $(seq 50); do up && exit 0; sleep 0.2; done
echo "Twilio stand-in did not start, see $run/twilio.log" >&2
exit 1
