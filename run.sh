#!/usr/bin/env bash
# Starts 客服通 from bin/ (after the build) with the stand-ins it needs from stubs/: KftServer on port 82 of every
# address of this machine with its data in bin/KftServerData, pyftpdlib on port 821 of every address (uploads land in
# bin/ftp), and the phone line bin/qnvline.txt. The stand-ins stop when the last 客服通 ends.
set -u
cd "$(dirname "$0")/bin" || exit 1
mkdir -p ftp
touch qnvline.txt
mono KftServer.exe 82 KftServerData &
kft=$!
/usr/bin/python3 -m pyftpdlib -p 821 -w -u "<FTP_USER>" -P "<FTP_PASSWORD>" -d ftp >ftp.log 2>&1 &
ftp=$!
trap 'kill $kft $ftp 2>/dev/null' EXIT
sleep 1
MONO_IOMAP=all mono 客服通.exe "$@"
while pgrep -f '客服通\.exe' >/dev/null; do
    sleep 1
done
