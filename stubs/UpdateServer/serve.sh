#!/bin/bash
# Stand-in for the update and download server: serves the files/ folder beside this script over
# plain HTTP on 127.0.0.1, at the port of the address in the program's update link file
# (Data/DownloadLink/update.txt). With a process id as argument it stops when that process ends.
cd "$(dirname "$0")"
port=$(sed -E 's#^[a-z]+://[^:/]+:([0-9]+).*#\1#' ../../Data/DownloadLink/update.txt)
python3 -m http.server "$port" --bind 127.0.0.1 --directory files >/dev/null 2>&1 &
server=$!
if [ -n "$1" ]; then
    while kill -0 "$1" 2>/dev/null; do sleep 1; done
    kill "$server"
else
    wait "$server"
fi
