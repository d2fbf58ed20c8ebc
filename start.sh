#!/bin/bash
# Builds the program and starts it under Mono, in Xvfb where there is no display.
set -e
cd "$(dirname "$0")"
dotnet build simpleledecs.csproj -nologo -v q
export MONO_IOMAP=all
cmd=(mono bin/Debug/net48/simpleledecs.exe "$@")
if [ -z "$DISPLAY" ]; then
    cmd=(xvfb-run -a -s "-screen 0 1280x1024x24" "${cmd[@]}")
fi
# The update and download server stand-in, stopped when the program ends.
stubs/UpdateServer/serve.sh $$ >/dev/null 2>&1 &
exec "${cmd[@]}"
