#!/usr/bin/env bash
# Web server job (WebServerService, NginxServer): Debian's nginx run with its own configuration on
# 127.0.0.1. It includes the folder NginxServer writes (appSetting NginxSitesFolder); the default server
# on 127.0.0.1:18080 answers 404 for any host no site claims. acl gives setfacl/getfacl (SetPermissions).
set -eu
dir=/etc/brarenex/nginx
command -v nginx >/dev/null && command -v setfacl >/dev/null && command -v openssl >/dev/null || {
  apt-get install -y -q -o DPkg::Lock::Timeout=600 nginx-light acl openssl >/dev/null 2>&1 ||
    { apt-get update -q -o DPkg::Lock::Timeout=600 >/dev/null && apt-get install -y -q -o DPkg::Lock::Timeout=600 nginx-light acl openssl >/dev/null; }
  # The package may have started Debian's own nginx (all addresses, port 80): only ours runs.
  [ -s /run/nginx.pid ] && nginx -s quit 2>/dev/null || true
}
mkdir -p $dir/sites /var/log/brarenex-nginx
cat > $dir/nginx.conf.new <<CONF
user root;
worker_processes 1;
pid /run/brarenex-nginx.pid;
error_log /var/log/brarenex-nginx/error.log;
events { worker_connections 256; }
http {
    include /etc/nginx/mime.types;
    access_log /var/log/brarenex-nginx/access.log;
    server { listen 127.0.0.1:18080 default_server; server_name _; return 404; }
    include $dir/sites/*.conf;
}
CONF
cmp -s $dir/nginx.conf.new $dir/nginx.conf && rm $dir/nginx.conf.new || mv $dir/nginx.conf.new $dir/nginx.conf
# Sites that an earlier, interrupted run left behind with their files gone would keep nginx from loading.
nginx -t -c $dir/nginx.conf >/dev/null 2>&1 || rm -f $dir/sites/*.conf $dir/sites/*.stopped
if [ -s /run/brarenex-nginx.pid ] && kill -0 "$(cat /run/brarenex-nginx.pid)" 2>/dev/null; then
  nginx -c $dir/nginx.conf -s reload
else
  nginx -c $dir/nginx.conf
fi
for i in $(seq 50); do
  [ "$(curl -s -o /dev/null -w '%{http_code}' http://127.0.0.1:18080/)" = 404 ] && exit 0; sleep 0.2
done
echo "nginx does not answer on 127.0.0.1:18080" >&2; exit 1
