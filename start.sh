#!/bin/bash
# Builds tegami and starts it in bin/Release/net48, the folder that holds what it reads: img/, db/
# and Readme.html from the build, fonts/ipa/ipag.ttf from Debian's fonts-ipafont-gothic.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build tegami.csproj -c Release
cd bin/Release/net48
mkdir -p fonts/ipa
cp -n /usr/share/fonts/opentype/ipafont-gothic/ipag.ttf fonts/ipa/
if [ -n "${DISPLAY:-}" ]; then exec mono tegami.exe; else exec xvfb-run -a mono tegami.exe; fi
