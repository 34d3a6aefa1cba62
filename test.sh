#!/bin/bash
# Builds Read and the PLC stand-in into out/, runs Read as a user does and checks what it prints
cd "$(dirname "$0")"
dotnet build stubs -o out/stubs && dotnet build src -o out/src || exit 1
Pass=0 Fail=0
Check() { if [ "$2" = "$3" ]; then Pass=$((Pass+1)); else Fail=$((Fail+1)); echo "FAIL $1:"; echo "$2"; fi; }
Read() { timeout $1 dotnet out/src/Read.dll D100 127.0.0.1; }
Plc() { dotnet out/stubs/Plc.dll <&3 & P=$!; sleep 2; }

# connect: with no PLC running, NG and the program ends on its own
Check connect "$(Read 30; echo $?)" $'[Program Start!!]\n[PLC Connect]:NG\n0'

# monitor: the first value, a change, and a change across failed reads
rm -f out/fifo; mkfifo out/fifo; exec 3<>out/fifo
Plc
Read 16 > out/read.txt & R=$!
sleep 5; echo D100=5 >&3; sleep 1; echo D101=7 >&3; sleep 1; echo D100=5 >&3; sleep 1
kill $P; sleep 2; Plc; wait $R; kill $P
Check monitor "$(uniq out/read.txt)" $'[Program Start!!]\n[PLC Connect]:OK\n0\n5\n[PLC GetDevice]:NG\n0'

echo "$Pass passed, $Fail failed"
[ $Fail = 0 ]
