#!/bin/bash
# Builds the program and starts it under Mono, in Xvfb where there is no display.
set -e
cd "$(dirname "$0")"
dotnet build simpleledecs.csproj -nologo -v q
# The stand-in controller card (stubs/Card), on this machine only: it listens on CARD_PORT for the
# TCP client mode, dials the program's server port SERVER_PORT, and offers the serial mode at
# $CARD_DIR/COM1. Its log goes to $CARD_DIR/card.log; it stops with the program.
dotnet build stubs/Card/Card.csproj -nologo -v q
CARD_DIR="${CARD_DIR:-/tmp/simpleledecs-card}"
mkdir -p "$CARD_DIR"
mono stubs/Card/bin/Debug/net48/Card.exe --listen "${CARD_PORT:-4612}" --dial "${SERVER_PORT:-6666}" \
    --serial "$CARD_DIR" --store "$CARD_DIR/state" >"$CARD_DIR/card.log" 2>&1 &
card=$!
trap 'kill $card' EXIT
export MONO_IOMAP=all
cmd=(mono bin/Debug/net48/simpleledecs.exe "$@")
if [ -z "$DISPLAY" ]; then
    cmd=(xvfb-run -a -s "-screen 0 1280x1024x24" "${cmd[@]}")
fi
"${cmd[@]}"
