#!/usr/bin/env bash
# Mail job (MailServerService, the `postfix` back end): Debian's Postfix and Dovecot on 127.0.0.1 only.
# Postfix takes mail for the virtual domains in the maps under $maps (written by the worker, appSetting
# PostfixMapsFolder), delivers it as the user vmail into the Maildirs those maps name and relays nowhere:
# any other destination bounces. Dovecot checks the mailbox passwords of $maps/dovecot-passwd (appSetting
# DovecotPasswdFile) and serves the Maildirs over IMAP on 127.0.0.1:143. Idempotent; fast when running.
set -eu
maps=/etc/brarenex/mail
conf=$maps/dovecot.conf
export DEBIAN_FRONTEND=noninteractive
if ! command -v postfix >/dev/null || ! command -v doveadm >/dev/null || [ ! -e /usr/lib/dovecot/imap ]; then
  echo "postfix postfix/main_mailer_type select Local only" | debconf-set-selections
  echo "postfix postfix/mailname string $(hostname)" | debconf-set-selections
  pkgs="postfix dovecot-core dovecot-imapd"
  apt-get install -y -q -o DPkg::Lock::Timeout=600 $pkgs >/dev/null 2>&1 ||
    { apt-get update -q -o DPkg::Lock::Timeout=600 >/dev/null && apt-get install -y -q -o DPkg::Lock::Timeout=600 $pkgs >/dev/null; }
  # The packages may have started their own daemons (Dovecot on every address): only ours run.
  postfix stop >/dev/null 2>&1 || true
  [ -s /run/dovecot/master.pid ] && kill "$(cat /run/dovecot/master.pid)" 2>/dev/null || true
fi
id vmail >/dev/null 2>&1 || useradd -r -M -d /nonexistent -s /usr/sbin/nologin vmail
mkdir -p $maps
for m in virtual_domains virtual_mailboxes virtual_aliases virtual_lists; do
  [ -e $maps/$m ] || { : > $maps/$m; postmap hash:$maps/$m; }
done
touch $maps/dovecot-passwd
chown root:dovecot $maps/dovecot-passwd && chmod 640 $maps/dovecot-passwd
uid=$(id -u vmail) gid=$(id -g vmail)
postconf -e inet_interfaces=127.0.0.1 inet_protocols=ipv4 mydestination=localhost mynetworks=127.0.0.0/8 \
  relayhost= default_transport=error:outbound_mail_disabled relay_transport=error:outbound_mail_disabled \
  virtual_mailbox_domains=hash:$maps/virtual_domains virtual_mailbox_maps=hash:$maps/virtual_mailboxes \
  "virtual_alias_maps=hash:$maps/virtual_aliases hash:$maps/virtual_lists" virtual_mailbox_base=/ \
  virtual_uid_maps=static:$uid virtual_gid_maps=static:$gid virtual_minimum_uid=$uid maillog_file=/var/log/brarenex-postfix.log
cat > $conf.new <<CONF
# Dovecot of the mail job (.ci/services/70-mail.sh): passwords and quota of the worker's passwd file.
protocols = imap
listen = 127.0.0.1
base_dir = /run/brarenex-dovecot/
ssl = no
disable_plaintext_auth = no
log_path = /var/log/brarenex-dovecot.log
mail_plugins = quota
passdb {
  driver = passwd-file
  args = username_format=%u $maps/dovecot-passwd
}
userdb {
  driver = passwd-file
  args = username_format=%u $maps/dovecot-passwd
  default_fields = uid=vmail gid=vmail
}
plugin {
  quota = maildir:User quota
}
CONF
cmp -s $conf.new $conf && rm $conf.new || { mv $conf.new $conf; doveadm -c $conf reload 2>/dev/null || true; }
postfix status >/dev/null 2>&1 && postfix reload >/dev/null 2>&1 || postfix start >/dev/null 2>&1
[ -s /run/brarenex-dovecot/master.pid ] && kill -0 "$(cat /run/brarenex-dovecot/master.pid)" 2>/dev/null || dovecot -c $conf
up() { (exec 3<>/dev/tcp/127.0.0.1/$1) 2>/dev/null; }
for i in $(seq 50); do up 25 && up 143 && exit 0; sleep 0.2; done
echo "postfix (127.0.0.1:25) or dovecot (127.0.0.1:143) does not answer" >&2; exit 1
