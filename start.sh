#!/usr/bin/env bash
# Sestaví řešení, spustí náhradní server Sreality API na 127.0.0.1 a aplikaci v Mono (česká kultura),
# bez displeje pod Xvfb. Po zavření aplikace server zastaví. Port: STUB_PORT (výchozí 5080).
set -e
cd "$(dirname "$0")"
PORT=${STUB_PORT:-5080}
dotnet build LorbeBex.sln -v q -nologo
dotnet stubs/SrealityStub/bin/Debug/net10.0/SrealityStub.dll "$PORT" &
STUB=$!
trap 'kill $STUB' EXIT
export SREALITY_API_URL="http://127.0.0.1:$PORT"
cd LorbeBex/bin/Debug/net48
RUN="env LANG=cs_CZ.UTF-8 LC_ALL=cs_CZ.UTF-8 mono LorbeBex.exe"
if [ -n "$DISPLAY" ]; then $RUN; else xvfb-run -a -s "-screen 0 1280x1024x24" $RUN; fi
