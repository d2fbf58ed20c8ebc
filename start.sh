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
trap 'kill $weather' EXIT
export MONO_IOMAP=all
cmd=(mono bin/Debug/net48/simpleledecs.exe "$@")
if [ -z "$DISPLAY" ]; then
    cmd=(xvfb-run -a -s "-screen 0 1280x1024x24" "${cmd[@]}")
fi
# The update and download server stand-in, stopped when the program ends.
stubs/UpdateServer/serve.sh $$ >/dev/null 2>&1 &
"${cmd[@]}"
