#!/usr/bin/env bash
# Starts DocumentScan with the database stand-in, a display and a PDF printer; the program
# opens with its licence check. Stops them again when the program ends.
set -e
source "$(dirname "$0")/services.sh"
install_and_build
start_services
trap stop_services EXIT
cd "$root/DocumentScan/bin/Debug"
mono DocumentScan.exe
