#!/bin/sh
# Builds the matrix.dll stand-in into the given folder (the one holding CashFlow.exe).
# Usage: sh stubs/matrix/build.sh <output folder>
set -e
out="${1:?output folder}"
mkdir -p "$out"
gcc -shared -fPIC -O2 -Wall -o "$out/matrix.dll" "$(dirname "$0")/matrix.c"
