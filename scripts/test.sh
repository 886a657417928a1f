#!/usr/bin/env bash
# Builds FTP_doc and runs its tests against the services of scripts/services.sh under a virtual display.
set -e
cd "$(dirname "$0")/.."
bash scripts/services.sh
export LANG=ru_RU.UTF-8 MONO_IOMAP=all DOTNET_CLI_UI_LANGUAGE=en
# xvfb-run may hand over before the display accepts connections
xvfb-run -a -s "-screen 0 1400x900x24" bash -c \
  'until [ -S /tmp/.X11-unix/X${DISPLAY#:} ]; do sleep 0.2; done; dotnet test tests/FTP_doc.Tests'
