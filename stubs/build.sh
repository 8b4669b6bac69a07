#!/bin/sh
# Builds the stand-in for the Windows HID stack and the i-Buddy (hid/ibuddy.c) into
# lib/libsetupapi.so, lib/libhid.so and lib/libkernel32.so, which Mono loads for
# "setupapi.dll", "hid.dll" and "kernel32.dll" with LD_LIBRARY_PATH=$PWD/stubs/lib, run from the
# repo's top folder.
set -e
cd "$(dirname "$0")"
mkdir -p lib
gcc -shared -fPIC -O2 -Wall -o lib/libhid.so hid/ibuddy.c
cp lib/libhid.so lib/libsetupapi.so
cp lib/libhid.so lib/libkernel32.so
