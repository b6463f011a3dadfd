#!/usr/bin/env bash
# Starts the plug-in the way its users do: builds what is missing, makes the sample card database
# if it is not there, starts the blog server replacement in the background on port 8765 and the
# stand-in host on the sample database, and stops the server when the host closes.
set -e
cd "$(dirname "$0")"
dotnet build -v q Host/Host.csproj
[ -f sample/cards.db ] || python3 -c 'import sqlite3, sys; sqlite3.connect(sys.argv[1]).executescript(open(sys.argv[2]).read())' sample/cards.db sample.sql
python3 blog_server.py --port 8765 --blog 1 --user demo --password demo --categories "1=News,2=Diary" --dir sample/blog &
trap 'kill $!' EXIT
mono Host/bin/Debug/net48/Host.exe sample/cards.db "$@"
