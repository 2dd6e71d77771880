#!/usr/bin/env bash
# FTP target of the IO job's backup work (IOService): vsftpd from Debian on 127.0.0.1:2121, one local user
# (hcbackup / hcbackup-pw, home /home/hcbackup) that may log in and write. Idempotent; fast when running.
set -eu
PORT=2121
up() { (exec 3<>/dev/tcp/127.0.0.1/$PORT) 2>/dev/null; }
if up; then exit 0; fi
if ! command -v vsftpd >/dev/null; then
  export DEBIAN_FRONTEND=noninteractive
  apt-get install -y -q -o DPkg::Lock::Timeout=600 vsftpd >/dev/null \
    || { apt-get update -q >/dev/null; apt-get install -y -q -o DPkg::Lock::Timeout=600 vsftpd >/dev/null; }
fi
id hcbackup >/dev/null 2>&1 || useradd -m -s /bin/bash hcbackup
echo 'hcbackup:hcbackup-pw' | chpasswd
mkdir -p /var/run/vsftpd/empty
cat > /etc/vsftpd-hc.conf <<EOF
listen=YES
listen_ipv6=NO
listen_address=127.0.0.1
listen_port=$PORT
anonymous_enable=NO
local_enable=YES
write_enable=YES
local_umask=022
pasv_enable=YES
pasv_address=127.0.0.1
pasv_min_port=40100
pasv_max_port=40199
pam_service_name=vsftpd
secure_chroot_dir=/var/run/vsftpd/empty
seccomp_sandbox=NO
background=NO
xferlog_enable=NO
EOF
nohup vsftpd /etc/vsftpd-hc.conf >/tmp/vsftpd-hc.log 2>&1 &
for i in $(seq 1 50); do up && exit 0; sleep 0.2; done
echo "vsftpd did not start on 127.0.0.1:$PORT" >&2; cat /tmp/vsftpd-hc.log >&2; exit 1
