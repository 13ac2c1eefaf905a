#!/bin/bash
# Starts BCracker from its data folder, with the stand-ins: the CUPS-PDF printer (prints to
# ~/PDF), stubs/ first on PATH (xdg-open), xchm as the help viewer, and a window manager when
# the display has none. Runs on the current DISPLAY, or else under xvfb-run. Run
# scripts/setup.sh once first.
cd "$(dirname "$0")/.."
if ! pgrep -x cupsd >/dev/null; then
	cupsd
	sleep 1
fi
if ! lpstat -p PDF >/dev/null 2>&1; then
	lpadmin -p PDF -v cups-pdf:/ -E -P "$(dpkg -L printer-driver-cups-pdf | grep 'CUPS-PDF_opt.ppd$' | head -1)"
	lpadmin -d PDF
fi
if [ -z "$DISPLAY" ]; then
	exec xvfb-run -a -s "-screen 0 1280x900x24" "$PWD/scripts/start.sh" "$@"
fi
export PATH="$PWD/stubs:$PATH" MONO_HELP_VIEWER=xchm
# The main window opens maximized, which needs a window manager: start one on a bare display.
if ! xprop -root _NET_SUPPORTING_WM_CHECK 2>/dev/null | grep -q "window id"; then
	openbox &
	sleep 1
fi
cd data
exec mono ../src/bin/Debug/BCracker.exe "$@"
