#!/usr/bin/env bash
# Builds the site and serves it on 127.0.0.1:PORT in the foreground (Ctrl-C stops it):
#   ./start.sh [PORT] [DATA_FOLDER]     defaults: 8080 and ./data
# nginx passes every request to Mono's fastcgi-mono-server4. The data folder holds the membership
# database (made from src/Membership.sql when missing) and the MongoDB stand-in's files.
set -eu
root=$(cd "$(dirname "$0")" && pwd)
port=${1:-8080}
data=${2:-$root/data}
mkdir -p "$data" && data=$(cd "$data" && pwd)
dotnet build "$root/src/MangoMONGO.csproj" -nologo -v q
[ -f "$data/aspnetdb.sqlite" ] || sqlite3 "$data/aspnetdb.sqlite" < "$root/src/Membership.sql"
run=$(mktemp -d)
trap 'kill $(jobs -p) 2>/dev/null; rm -rf "$run"' EXIT
cat > "$run/nginx.conf" <<CONF
user $(id -un);
daemon off;
pid $run/nginx.pid;
error_log stderr;
events {}
http {
    access_log off;
    client_body_temp_path $run;
    fastcgi_temp_path $run;
    server {
        listen 127.0.0.1:$port;
        root $root/src;
        index Default.aspx;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
            fastcgi_pass unix:$run/fastcgi.socket;
        }
    }
}
CONF
cd "$data"
TMPDIR="$run" MONGO_STANDIN_DATA="$data/mongo" fastcgi-mono-server4 /applications=/:"$root/src" /socket=unix:"$run/fastcgi.socket" &
nginx -c "$run/nginx.conf" &
wait -n
