#!/bin/sh
# Builds the stand-ins of stubs/ into DIR, the folder of KOSManager.exe: libadvapi32.so, KOSMain.exe, KOSkh.exe.
set -e
s=$(dirname "$0")
gcc -shared -fPIC -Wall -o "$1/libadvapi32.so" "$s/advapi32.c"
gcc -Wall -o "$1/KOSMain.exe" "$s/kos.c"
cp "$1/KOSMain.exe" "$1/KOSkh.exe"
