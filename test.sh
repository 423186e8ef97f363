#!/usr/bin/env bash
# Builds every part that compiles, then runs every NUnit test assembly under mono (in Xvfb for the
# Windows Forms tests) and ends with the line "N passed, N failed".
set -u
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build build.proj -nologo -v q -clp:ErrorsOnly || exit 1
packages=${NUGET_PACKAGES:-$HOME/.nuget/packages}
console=$packages/nunit.consolerunner/3.22.0/tools/nunit3-console.exe
assemblies=(006_PayrollNUnit/bin/Debug/PayrollNUnit.dll)
xvfb-run -a mono "$console" "${assemblies[@]}" --inprocess --noheader --result=TestResult.xml
code=$?
run=$(grep -m1 -o '<test-run [^>]*>' TestResult.xml 2>/dev/null)
passed=$(sed -n 's/.* passed="\([0-9]*\)".*/\1/p' <<<"$run")
failed=$(sed -n 's/.* failed="\([0-9]*\)".*/\1/p' <<<"$run")
echo "${passed:-0} passed, ${failed:-0} failed"
[[ $code == 0 && -n $run ]]
