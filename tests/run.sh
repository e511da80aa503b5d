#!/usr/bin/env bash
# Builds the program, then runs it under Mono with its registry kept in a temporary folder.
cd "$(dirname "$0")/.." || exit 2
dotnet build -nologo -v q || exit 1
line='Loksim Dateien wie XML-Dateien bei der Suche behandeln...'
passed=0 failed=0
check() { if [ "$2" = "$3" ]; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $1: got '$2', want '$3'"; fi; }
run() { MONO_REGISTRY_PATH=$1 mono bin/Debug/net48/SearchInstaller.exe; }

reg=$(mktemp -d)
check "output of two runs" "$(run "$reg"; run "$reg")" "$line"$'\n'"$line"
for ext in .l3dfont .l3dfpl .l3dgrp .l3dkbs .l3dlok .l3dobj .l3dstr .l3drail .l3dsky .l3dwth; do
  check "$ext handler" "$(echo $(< "$reg/ClassesRoot/$ext/persistenthandler/values.xml"))" \
    '<values> <value name="" type="string">{7E9D8D44-6926-426F-AA2B-217A819A5CCE}</value> </values>'
done

file=$(mktemp)
out=$(run "$file"); code=$?
check "exit code when the registry can't be written" "$code" 1
check "output when the registry can't be written" "$out" "$line"$'\n'"The file '$file' already exists."
check "bytes written to the registry path" "$(wc -c < "$file")" 0
rm -rf "$reg" "$file"

echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ]
