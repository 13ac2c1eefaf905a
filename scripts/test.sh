#!/bin/bash
# The test command: installs and sets up what is missing (scripts/setup.sh), then runs the
# tests under a virtual X display, on the data in data/.
set -e
cd "$(dirname "$0")/.."
bash scripts/setup.sh
xvfb-run -a -s "-screen 0 1280x900x24" dotnet test tests/BCracker.Tests "$@"
