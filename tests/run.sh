#!/usr/bin/env bash
# Installs what the build, the tests and the start need (Debian, as root, beside the dotnet SDK),
# builds the stand-in's modem_lines.so and the program, and runs all the tests under Xvfb.
set -euo pipefail
cd "$(dirname "$0")/.."
export DEBIAN_FRONTEND=noninteractive
apt-get update -q
apt-get install -y -q mono-devel libmono-system-windows-forms4.0-cil xvfb xauth socat gcc
gcc -shared -fPIC -o stubs/modem_lines.so stubs/modem_lines.c -ldl
LD_PRELOAD="$PWD/stubs/modem_lines.so" xvfb-run -a dotnet test tests
