#!/usr/bin/env bash
# Starts the SQL Server stand-in, the three web services (fastcgi-mono-server4) and nginx in front
# of them on 127.0.0.1, prints each service's address and runs until stopped (Ctrl-C).
set -u
cd "$(dirname "$0")"
for project in stubs/SqlServer/SqlServer.csproj 001_ResearchService/ResearchService.csproj \
    004_ResearchService/ResearchService.csproj grades/grades.csproj; do
  dotnet build "$project" -nologo -v q -clp:ErrorsOnly >/dev/null || exit 1
done
run=$(mktemp -d)
trap exit INT TERM
trap 'kill $(jobs -p) 2>/dev/null; wait; rm -rf "$run"' EXIT
mono stubs/SqlServer/bin/Debug/SqlServer.exe databases/MessengerData.sql databases/Grades.sql &
for app in 9001:001_ResearchService 9004:004_ResearchService 9005:grades; do
  fastcgi-mono-server4 /applications=/:"$PWD/${app#*:}" /socket=tcp:127.0.0.1:${app%%:*} &
done
nginx -p "$run" -e stderr -c "$PWD/hosting/nginx.conf" -g 'daemon off;' &
echo "001_ResearchService: http://127.0.0.1:8001/ResearchService.asmx"
echo "004_ResearchService: http://127.0.0.1:8004/ResearchService.asmx"
echo "grades:              http://127.0.0.1:8005/Service.asmx"
wait
