#!/usr/bin/env bash
# 启动示例站点: Mono 的 ASP.NET (fastcgi-mono-server4) 在 nginx 之后, 只监听 127.0.0.1.
# 端口取 PORT (默认 8080), FastCGI 用 PORT+1; 数据库不存在时先由 App_Data/data.sql 建立. 前台运行, Ctrl-C 停止.
set -euo pipefail
site=$(cd "$(dirname "$0")/src" && pwd)
port=${PORT:-8080}
[ -f "$site/App_Data/data.db" ] || sqlite3 "$site/App_Data/data.db" < "$site/App_Data/data.sql"
run=$(mktemp -d)
cat > "$run/nginx.conf" <<CONF
daemon off;
pid nginx.pid;
error_log error.log;
events {}
http {
    client_body_temp_path tmp; fastcgi_temp_path tmp; proxy_temp_path tmp; uwsgi_temp_path tmp; scgi_temp_path tmp;
    access_log off;
    server {
        listen 127.0.0.1:$port;
        root $site;
        index Default.aspx;
        location / {
            fastcgi_pass 127.0.0.1:$((port + 1));
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
        }
    }
}
CONF
trap 'rm -rf "$run"; kill 0' EXIT
fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$((port + 1)) &
nginx -p "$run" -c nginx.conf -e error.log
