#!/bin/bash
# Builds the site, starts MariaDB, fastcgi-mono-server4 and nginx on 127.0.0.1, and prints the page's address.
set -e
cd "$(dirname "$0")"
dotnet build src/Program.csproj -nologo -v q

DB=$(sed -n 's/.*key="DBName" value="\([^"]*\)".*/\1/p' src/Web.config)
service mariadb start >/dev/null
mysql -e "CREATE DATABASE IF NOT EXISTS $DB CHARACTER SET utf8mb4;
          CREATE USER IF NOT EXISTS 'pos'@'127.0.0.1' IDENTIFIED BY 'pos';
          GRANT ALL ON $DB.* TO 'pos'@'127.0.0.1';"
mysql "$DB" < src/App_Data/schema.sql

pkill -f fastcgi-mono-server4.exe || true
nginx -s stop 2>/dev/null || true
sleep 1
nohup fastcgi-mono-server4 /applications=/:"$PWD/src/" /socket=tcp:127.0.0.1:9000 >/tmp/fastcgi-mono.log 2>&1 &
cat > /tmp/pos-nginx.conf <<CONF
error_log /tmp/pos-nginx.log;
events {}
http {
    server {
        listen 127.0.0.1:8080;
        root $PWD/src;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:9000;
        }
    }
}
CONF
nginx -c /tmp/pos-nginx.conf

URL="http://127.0.0.1:8080/MenuMaintenance/addMenuDept.aspx"
for i in $(seq 60); do
    curl -sf -o /dev/null "$URL?page=add&productLevelId=1&groupId=1" && break
    sleep 1
done
echo "$URL?page=add&productLevelId=1&groupId=1"
