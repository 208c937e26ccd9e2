#!/usr/bin/env bash
# The start: builds and starts the rank server stand-in and the game (given `demo`, the SDK's demo
# scene), which reads typed commands from standard input. The game reaches the rank server through
# http_proxy, as its address names a host that is not here. The server logs each request to
# stubs/RankServer/bin/RankServer.log.
cd "$(dirname "$0")/.." || exit 1
dotnet build host/Host.csproj -nologo -v q >&2 && dotnet build stubs/RankServer -nologo -v q >&2 || exit 1
dotnet stubs/RankServer/bin/Debug/net10.0/RankServer.dll >stubs/RankServer/bin/RankServer.log 2>&1 &
server=$!
trap 'kill $server' EXIT
http_proxy=http://127.0.0.1:8080 dotnet host/bin/Debug/net10.0/Host.dll "$@"
