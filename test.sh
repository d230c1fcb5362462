#!/usr/bin/env bash
# One check a job over HTTP, against the site that "bash site.sh test" starts ($APP1, $APP2).
passed=0 failed=0
check() { # name, expected, actual
    if [ "$2" = "$3" ]; then passed=$((passed + 1)); else failed=$((failed + 1)); printf 'FAIL %s: %s\n' "$1" "$3"; fi
}
post_json() { curl -s -X POST -H 'Content-Type: application/json' -d "$2" "$1" "${@:3}"; }
countries="$APP2/CountriesService.asmx/GetCountriesDetails"

check HelloWorld '{"d":"Hello World"}' "$(post_json "$APP1/WebService1.asmx/HelloWorld" '{}')"
check 'Default.aspx holds form1' 1 "$(curl -s "$APP1/Default.aspx" | grep -c '<form .*id="form1"')"
check LoadddlForm '{"d":[{"Id":1,"Stopage":"Dhaka"},{"Id":2,"Stopage":"Comilla"},{"Id":3,"Stopage":"Chittagong"},{"Id":4,"Stopage":"Sylhet"}]}' \
    "$(post_json "$APP1/WebService1.asmx/LoadddlForm" '{}')"
check 'GetCountriesDetails term=in' '[{"Id":1,"CountryName":"India","IconPath":"Images/blank.png"},{"Id":2,"CountryName":"Indonesia","IconPath":"Images/blank.png"}]' \
    "$(curl -s -d term=in "$countries")"
check 'GetCountriesDetails, no match' '[]' "$(curl -s -d term=zz "$countries")"
check 'GetCountriesDetails, null term fails' 500 "$(post_json "$countries" '{"term":null}' -o /dev/null -w '%{http_code}')"
check 'Demo.aspx sets up the autocomplete' 1 "$(chromium --headless --no-sandbox --disable-gpu --disable-background-networking --disable-component-update \
    --no-first-run --user-data-dir="$(mktemp -d)" --virtual-time-budget=10000 --dump-dom "$APP2/Demo.aspx" 2>/dev/null | grep -c 'ui-autocomplete-input')"

echo "$passed passed, $failed failed"
[ "$failed" = 0 ]
