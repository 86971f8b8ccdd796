#!/usr/bin/env bash
# Builds the stand-ins: the native libraries into stubs/lib, and the stand-in tool folder
# stubs/tool (base installers, signtool.exe, a certificate store, a sample CSP and certificates).
set -euo pipefail
cd "$(dirname "$0")"
mkdir -p lib tool/DefaultInstallers/x32 tool/DefaultInstallers/x64 tool/CertStore tool/csp/NorriTor\ Stand-in\ CSP
gcc -shared -fPIC -O2 -o lib/libmsi.dll.so msi.c $(pkg-config --cflags --libs libmsi-1.0)
gcc -shared -fPIC -O2 -o lib/libbcrypt.dll.so bcrypt.c -lcrypto
gcc -shared -fPIC -O2 -o lib/libadvapi32.dll.so advapi32.c
for arch in x32:x86 x64:x64; do
  msi="tool/DefaultInstallers/${arch%%:*}/NorriTorAuthenticationClient-${arch%%:*}-10.4.msi"
  wixl -a "${arch##*:}" -o "$msi" NorriTorAuthenticationClient.wxs
  msibuild "$msi" -q "UPDATE Feature SET Attributes = 16 WHERE Feature = 'CoreFeature'"
done
install -m 755 signtool.sh tool/signtool.exe
# Sample keys and certificates, made here and never committed.
if [ ! -f tool/sample.pfx ]; then
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=BrandingTool sample" \
    -keyout tool/sample.key -out tool/sample.pem 2>/dev/null
  openssl x509 -in tool/sample.pem -outform DER -out tool/sample.cer
  openssl pkcs12 -export -in tool/sample.pem -inkey tool/sample.key -passout pass:sample \
    -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1 -out tool/sample.pfx
  cp tool/sample.key "tool/csp/NorriTor Stand-in CSP/SampleContainer"
  cp tool/sample.pem tool/CertStore/cert.pem
  cp tool/sample.key tool/CertStore/key.pem
fi
