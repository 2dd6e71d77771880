#!/usr/bin/env bash
# Active Directory for ActiveDirectoryService: Samba's AD domain controller (Debian), a test domain
# EXAMPLE.LOCAL provisioned in $AD_DIR, LDAP on 127.0.0.1:389 only. Idempotent; fast when already up.
set -eu
AD_DIR=${AD_DIR:-/var/lib/brarenex-ad}
AD_PASS=${AD_PASS:-Passw0rd!Adm}
export DEBIAN_FRONTEND=noninteractive
up() { ldapsearch -x -LLL -H ldap://127.0.0.1 -D Administrator@example.local -w "$AD_PASS" \
  -b DC=example,DC=local -s base dn >/dev/null 2>&1; }
if ! command -v samba-tool >/dev/null || ! command -v ldapsearch >/dev/null; then
  inst() { apt-get install -y -q -o DPkg::Lock::Timeout=600 --no-install-recommends \
    samba-ad-dc samba-ad-provision ldap-utils >/dev/null; }
  inst || { apt-get update -q -o DPkg::Lock::Timeout=600 >/dev/null; inst; }
fi
up && exit 0
if [ ! -f "$AD_DIR/etc/smb.conf" ]; then
  rm -rf "$AD_DIR"; mkdir -p "$AD_DIR"
  samba-tool domain provision --targetdir="$AD_DIR" --realm=EXAMPLE.LOCAL --domain=EXAMPLE \
    --adminpass="$AD_PASS" --server-role=dc --dns-backend=NONE --use-rfc2307 --host-name=dc1 \
    --host-ip=127.0.0.1 --option="interfaces=127.0.0.1" --option="bind interfaces only=yes" >"$AD_DIR/provision.log" 2>&1
  sed -i -e '/^\s*\(server services\|log file\|interfaces\) =/d' -e "/^\[global\]/a\\
\tserver services = ldap\\
\tinterfaces = 127.0.0.1\\
\tldap server require strong auth = no\\
\tlog file = $AD_DIR/log.%m\\
\tpid directory = $AD_DIR/run" "$AD_DIR/etc/smb.conf"
  mkdir -p "$AD_DIR/run"
fi
samba -s "$AD_DIR/etc/smb.conf" -D
for i in $(seq 60); do up && exit 0; sleep 1; done
echo "samba AD DC did not answer on 127.0.0.1:389" >&2; exit 1
