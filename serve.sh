#!/bin/bash
# Compila y sirve src/melnoto en http://127.0.0.1:${PORT:-8080}/ hasta que se detenga (Ctrl-C o SIGTERM):
# nginx y mono-fastcgi-server4, unidos por un socket unix, hacen las veces de IIS.
set -e
cd "$(dirname "$0")"
dotnet build src/melnoto
PORT=${PORT:-8080}
SITIO=$PWD/src/melnoto
TEMP=$(mktemp -d)
cat > "$TEMP/nginx.conf" <<CONF
user $(id -un);
daemon off;
pid $TEMP/nginx.pid;
events {}
http {
    access_log off;
    client_body_temp_path $TEMP;
    server {
        listen 127.0.0.1:$PORT;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME $SITIO\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
            fastcgi_pass unix:$TEMP/mono.sock;
        }
    }
}
CONF
trap 'kill $(jobs -p) 2>/dev/null; wait; rm -rf "$TEMP"' EXIT
trap exit INT TERM
fastcgi-mono-server4 --applications=/:"$SITIO" --socket=unix:"$TEMP/mono.sock" &
nginx -e stderr -c "$TEMP/nginx.conf" &
wait -n
