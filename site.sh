#!/usr/bin/env bash
# Builds and starts the site at http://127.0.0.1:8080 until stopped; "bash site.sh test" runs test.sh against it instead.
cd "$(dirname "$0")" || exit 1
npm install --no-audit --no-fund --silent && dotnet build -nologo -v q || exit 1
mkdir -p obj/nginx
trap 'kill $(jobs -p) 2>/dev/null; wait' EXIT
python3 stubs/sqlserver.py 1433 001_DropDownWebService/src/booking.sql 002_jQueryUIAutocompleteWithIcons/src/Countries.sql &
fastcgi-mono-server4 /applications=/:"$PWD" /socket=tcp:127.0.0.1:9000 &
nginx -p "$PWD/" -c nginx.conf -e stderr &
site=http://127.0.0.1:8080
export APP1=$site/001_DropDownWebService/src APP2=$site/002_jQueryUIAutocompleteWithIcons/src
for _ in $(seq 90); do curl -sf -o /dev/null "$APP1/Default.aspx" && break; sleep 1; done
[ "$1" = test ] && { bash test.sh; exit; }
printf '%s\n' "$APP1/Default.aspx" "$APP1/WebService1.asmx" "$APP2/Demo.aspx" "$APP2/CountriesService.asmx" "Ctrl-C stops the site."
wait
