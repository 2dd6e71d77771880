#!/usr/bin/env bash
# Registers the certificate the SharePoint farm shell encodes claims with (subject CertificateAssert, 017
# HCProvisioning) in the personal store of this user, which Mono keeps in ~/.config/.mono/certs/My.
set -eu
certmgr -list -c My 2>/dev/null | grep "CN=CertificateAssert" >/dev/null && exit 0
d=$(mktemp -d)
openssl req -x509 -newkey rsa:2048 -nodes -subj "/CN=CertificateAssert" -days 3650 -keyout "$d/key.pem" -out "$d/cert.pem" 2>/dev/null
openssl x509 -in "$d/cert.pem" -outform DER -out "$d/cert.cer"
certmgr -add -c My "$d/cert.cer" >/dev/null
rm -rf "$d"
