#!/bin/bash
# Builds the program and starts it under Mono, in Xvfb where there is no display.
set -e
cd "$(dirname "$0")"
dotnet build simpleledecs.csproj -nologo -v q
# The weather web service stand-in (stubs/WeatherService), at the address App.config names; it
# stops with the program and logs the requests it answered to bin/WeatherService.log.
dotnet build stubs/WeatherService/WeatherService.csproj -nologo -v q
mono stubs/WeatherService/bin/Debug/net48/WeatherService.exe </dev/null >bin/WeatherService.log 2>&1 &
weather=$!
# The stand-in controller card (stubs/Card), on this machine only: it listens on CARD_PORT for the
# TCP client mode, dials the program's server port SERVER_PORT, and offers the serial mode at
# $CARD_DIR/COM1. Its log goes to $CARD_DIR/card.log; it stops with the program.
dotnet build stubs/Card/Card.csproj -nologo -v q
CARD_DIR="${CARD_DIR:-/tmp/simpleledecs-card}"
mkdir -p "$CARD_DIR"
mono stubs/Card/bin/Debug/net48/Card.exe --listen "${CARD_PORT:-4612}" --dial "${SERVER_PORT:-6666}" \
    --serial "$CARD_DIR" --store "$CARD_DIR/state" >"$CARD_DIR/card.log" 2>&1 &
card=$!
trap 'kill $weather $card' EXIT
export MONO_IOMAP=all
cmd=(mono bin/Debug/net48/simpleledecs.exe "$@")
if [ -z "$DISPLAY" ]; then
    cmd=(xvfb-run -a -s "-screen 0 1280x1024x24" "${cmd[@]}")
fi
# The update and download server stand-in, stopped when the program ends.
stubs/UpdateServer/serve.sh $$ >/dev/null 2>&1 &
"${cmd[@]}"
