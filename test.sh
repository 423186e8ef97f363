#!/usr/bin/env bash
# Builds every part that compiles, then runs every NUnit test assembly under mono (in Xvfb for the
# Windows Forms tests) and ends with the line "N passed, N failed".
set -u
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build build.proj -nologo -v q -clp:ErrorsOnly || exit 1
packages=${NUGET_PACKAGES:-$HOME/.nuget/packages}
console=$packages/nunit.consolerunner/3.22.0/tools/nunit3-console.exe
assemblies=(PayrollNUnit/bin/Debug/PayrollNUnit.dll FITRunLiteNUnit/bin/Debug/FITRunLiteNUnit.dll tests/FITRunLiteTests/bin/Debug/FITRunLiteTests.dll tests/PayrollFITTests/bin/Debug/PayrollFITTests.dll tests/SmartTagTests/bin/Debug/SmartTagTests.dll tests/ServiceTests/bin/Debug/ServiceTests.dll)
# The web services' tests need the SQL Server stand-in on 127.0.0.1:1433 (their app.config).
mono stubs/SqlServer/bin/Debug/SqlServer.exe databases/MessengerData.sql databases/Grades.sql & sqlserver=$!
for _ in {1..50}; do (: </dev/tcp/127.0.0.1/1433) 2>/dev/null && break; sleep 0.1; done
xvfb-run -a mono "$console" "${assemblies[@]}" --inprocess --noheader --result=TestResult.xml
code=$?
kill $sqlserver
run=$(grep -m1 -o '<test-run [^>]*>' TestResult.xml 2>/dev/null)
passed=$(sed -n 's/.* passed="\([0-9]*\)".*/\1/p' <<<"$run")
failed=$(sed -n 's/.* failed="\([0-9]*\)".*/\1/p' <<<"$run")
echo "${passed:-0} passed, ${failed:-0} failed"
[[ $code == 0 && -n $run ]]
