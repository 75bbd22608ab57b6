#!/usr/bin/env bash
# ./run.sh test     installs what is missing, builds, and runs the tests
# ./run.sh example  the same, then starts the example window
# Starts the stand-in database server (stubs/mariadb.sh, which installs it where missing)
# and, where there is no display, Xvfb; stops them at the end.
set -e
cd "$(dirname "$0")"
missing=
for package in mono-complete xvfb; do
  dpkg -s $package >/dev/null 2>&1 || missing="$missing $package"
done
if [ -n "$missing" ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing >/dev/null
fi
export MONO_IOMAP=all
xvfb=
trap 'stubs/mariadb.sh stop; [ -z "$xvfb" ] || kill "$xvfb"' EXIT
stubs/mariadb.sh start
if [ -z "$DISPLAY" ]; then
  n=99
  while [ -e /tmp/.X$n-lock ]; do n=$((n + 1)); done
  Xvfb :$n -screen 0 1024x768x24 >/dev/null 2>&1 &
  xvfb=$!
  export DISPLAY=:$n
  sleep 1
fi
case "$1" in
  test) dotnet build examples/Fenrarel.Example.csproj && dotnet test tests/Fenrarel.Tests.csproj ;;
  example) dotnet build examples/Fenrarel.Example.csproj && mono examples/bin/Debug/net48/Fenrarel.Example.exe ;;
  *) echo "usage: $0 test | example"; exit 2 ;;
esac
