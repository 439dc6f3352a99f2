#!/usr/bin/env bash
# Starts the program: builds, runs the stand-in game server in the background, then the Player; the server stops with it.
set -e
cd "$(dirname "$0")"
dotnet build Game.sln -v q -nologo
dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll &
server=$!
trap 'kill $server 2>/dev/null' EXIT
sleep 1
dotnet stubs/Player/bin/Debug/net10.0/Player.dll
