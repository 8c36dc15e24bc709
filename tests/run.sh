#!/usr/bin/env bash
# Builds once, runs the program on device files written to a temporary folder and compares its whole output.
cd "$(dirname "$0")/.."
t=$(mktemp -d)
trap 'rm -rf "$t"' EXIT
dotnet build -nologo -v q -o "$t/bin" >"$t/log" || { cat "$t/log"; exit 1; }
passed=0
failed=0

# check NAME DEVICE EXPECTED: DEVICE is the device file's text, or - for no file.
check()
{
    [ "$2" = - ] || printf '%s\n' "$2" >"$t/$1"
    actual=$(ZNPDS_DEVICE="$t/$1" dotnet "$t/bin/Program.dll")
    if [ "$actual" = "$3" ]; then
        passed=$((passed + 1))
    else
        failed=$((failed + 1))
        printf 'FAIL %s:\n%s\n' "$1" "$actual"
    fi
}

check job $'@ERROR_STATUS=0\n@MODE=AUTO\n@MEASUREMENT=1.5,2.25,3' $'@ERROR_STATUS:0\n@MODE:AUTO\n@MEASUREMENT:1.5,2.25,3'
check empty-fields $'@ERROR_STATUS=\n@MODE=MANUAL\n@MEASUREMENT=7' $'@ERROR_STATUS:\n@MODE:MANUAL\n@MEASUREMENT:'
check no-device - 'Controller ZNPDS_Sample could not be connected.'

echo "$passed passed, $failed failed"
[ "$failed" = 0 ]
