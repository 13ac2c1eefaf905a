#!/bin/bash
# Installs what BCracker needs (Debian packages), makes its data folder data/ and builds it.
# data/ gets torah.dat and BibleVerse.mdb from Debian's bibledit-data, Conf.mdb from
# src/Conf.sql (only when missing, so settings, dictionary and hits are kept), BibleCode.chm
# from help/, and libkernel32.so, the timing library that stands in for Kernel32.dll.
set -e
cd "$(dirname "$0")/.."
PKGS="mono-complete libgdiplus xvfb xauth x11-utils openbox imagemagick fonts-dejavu-core sqlite3 gcc
	fp-utils-3.2.2 xchm cups printer-driver-cups-pdf"
if ! dpkg -s $PKGS >/dev/null 2>&1; then
	apt-get update -qq
	DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $PKGS >/dev/null
fi

mkdir -p data
if [ ! -f data/torah.dat ] || [ ! -f data/BibleVerse.mdb ]; then
	tmp=$(mktemp -d)
	(cd "$tmp" && { apt-get download bibledit-data 2>/dev/null || { apt-get update -qq && apt-get download bibledit-data; }; } \
		&& dpkg -x bibledit-data_*.deb root)
	python3 scripts/make_data.py "$tmp/root/usr/share/bibledit/sources" data
	rm -rf "$tmp"
fi
[ -f data/Conf.mdb ] || sqlite3 data/Conf.mdb < src/Conf.sql
if [ ! -f data/BibleCode.chm ] || [ -n "$(find help -newer data/BibleCode.chm)" ]; then
	tmp=$(mktemp -d)
	cp help/* "$tmp" && (cd "$tmp" && chmcmd BibleCode.hhp >/dev/null) && cp "$tmp/BibleCode.chm" data/
	rm -rf "$tmp"
fi
[ data/libkernel32.so -nt stubs/kernel32.c ] || gcc -shared -fPIC -O2 -o data/libkernel32.so stubs/kernel32.c
dotnet build -nologo -v q src/BCracker.csproj
