#!/usr/bin/env bash
# Builds and starts the program here: the web service stand-in on 127.0.0.1:PORT (default 8750),
# the program's app settings pointing at it, and Xvfb when there is no display. The stand-in
# prints to webservice.log and stays up: stop it with pkill -f WebService.exe.
# UPDATE_VERSION sets the version the stand-in's update XML names.
set -euo pipefail
cd "$(dirname "$0")"
port=${PORT:-8750}
dotnet build src/AOGSN -c Release -nologo -v q
dotnet build stubs/WebService -c Release -nologo -v q

# The stand-in keeps running between starts, so that a web login is remembered.
if ! (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null; then
    nohup mono stubs/WebService/bin/Release/net48/WebService.exe "$port" ${UPDATE_VERSION:-} >> webservice.log 2>&1 &
    sleep 2
fi

cd src/AOGSN/bin/Release/net48
url=http://127.0.0.1:$port
sed -i -e 's#<add key="\(API_URL\|Autoupdate_URL\)"[^>]*/>##g' -e 's#<appSettings */>#<appSettings></appSettings>#' \
    -e "s#<appSettings>#<appSettings>\n    <add key=\"API_URL\" value=\"$url/api/aogsn_app_call\" />\n    <add key=\"Autoupdate_URL\" value=\"$url/static/autoupdate.xml\" />#" AOGSN.exe.config

if [ -n "${DISPLAY:-}" ]; then
    mono AOGSN.exe
else
    xvfb-run -a -s "-screen 0 1280x1024x24" mono AOGSN.exe
fi
