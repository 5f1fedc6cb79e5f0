#!/bin/sh
# Builds the stand-in for the macOS libFontIOCore.dylib with the machine's gcc. The file keeps the
# name the code's DllImport uses ("libFontIOCore.dylib"; .NET on Linux loads a file of exactly that
# name from the application folder). Usage: build.sh [output directory ...]
# (default: stubs/libFontIOCore/out); the library is copied into each directory given.
set -e
here=$(cd "$(dirname "$0")" && pwd)
mkdir -p "$here/out"
gcc -shared -fPIC -O2 -Wall -o "$here/out/libFontIOCore.dylib" "$here/fontiocore.c"
for dir in "$@"; do
    mkdir -p "$dir"
    cp "$here/out/libFontIOCore.dylib" "$dir/"
done
