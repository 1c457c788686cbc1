#!/usr/bin/env bash
# Starts the site: the SQL Server stand-in (stubs/SqlServer), fastcgi-mono-server4 and nginx,
# serving http://127.0.0.1:8080/ until Ctrl-C. A new install begins at /Install/install.aspx.
# The tests start a copy the same way: SITE (web root), RUN (data, logs), PORT, FCGI_PORT, DB_PORT
# and NOBUILD=1 override the defaults.
set -euo pipefail
root=$(cd "$(dirname "$0")" && pwd)
SITE=${SITE:-$root/site}
RUN=${RUN:-$root/.run}
PORT=${PORT:-8080}
FCGI_PORT=${FCGI_PORT:-9000}
DB_PORT=${DB_PORT:-14330}
[ -n "${NOBUILD:-}" ] || dotnet build "$root/Privirix.sln" -v q -nologo
mkdir -p "$RUN/data" "$RUN/nginx/logs"
cat > "$RUN/nginx/nginx.conf" <<CONF
daemon off;
pid $RUN/nginx/nginx.pid;
error_log $RUN/nginx/logs/error.log;
events {}
http {
  access_log off;
  client_body_temp_path $RUN/nginx/body;
  fastcgi_temp_path $RUN/nginx/fastcgi;
  proxy_temp_path $RUN/nginx/proxy;
  uwsgi_temp_path $RUN/nginx/uwsgi;
  scgi_temp_path $RUN/nginx/scgi;
  client_max_body_size 20m;
  server {
    listen 127.0.0.1:$PORT;
    root $SITE;
    # the blog's post addresses /blog/{bh}.aspx and /blog/s{bh}.aspx
    rewrite "^/blog/s?(\d+)\.aspx$" /blog/articles.aspx?bh=\$1 last;
    # the member home that the login and register controls send to, relative to blog/login.aspx
    rewrite "^/blog/space\.aspx$" /space.aspx redirect;
    # the news, download and shop pages that the site writes from its templates are plain HTML:
    # served as they are (Mono's page compiler fails on an .aspx without a Page directive)
    location ~ "^/(articls|downloads|shops)/(.+/)?[0-9]+\.aspx$" {
      default_type "text/html; charset=utf-8";
      types {}
      try_files \$uri @mono;
    }
    location / {
      try_files /nonexistent @mono;
    }
    location @mono {
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
      include /etc/nginx/fastcgi_params;
      # the browser's Host header, with its port, for the redirects Mono builds
      fastcgi_param HTTP_HOST \$http_host;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
    }
  }
}
CONF
trap 'kill $(jobs -p) 2>/dev/null; wait' EXIT
trap 'exit 0' INT TERM
dotnet "$root/stubs/SqlServer/bin/Debug/net10.0/SqlServerStandIn.dll" "$RUN/data" "$DB_PORT" > "$RUN/sqlserver.log" 2>&1 &
fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:"$FCGI_PORT" > "$RUN/mono.log" 2>&1 &
nginx -c "$RUN/nginx/nginx.conf" -p "$RUN/nginx" &
echo "serving http://127.0.0.1:$PORT/ (Ctrl-C stops)"
wait
