#!/usr/bin/env bash
# Stand-in for signtool.exe in the tool folder, over osslsigncode. Takes
#   sign /f <pfx> /p <password> <msi>
#   sign /f <cer> /csp <provider> /kc <container> <msi>   (the container's key under $CSP_ROOT)
#   sign /a [/sm] <msi>                                  (the stand-in's CertStore folder)
set -u
[ "${1:-}" = sign ] || { echo "usage: signtool sign ... file" >&2; exit 1; }
shift
here="$(cd "$(dirname "$0")" && pwd)"
file="" pass="" csp="" kc="" auto=0
while [ $# -gt 1 ]; do
  case "$1" in
    /f) file="$2"; shift 2;;
    /p) pass="$2"; shift 2;;
    /csp) csp="$2"; shift 2;;
    /kc) kc="$2"; shift 2;;
    /a) auto=1; shift;;
    /sm) shift;;
    *) echo "SignTool Error: unknown option $1" >&2; exit 1;;
  esac
done
msi="${1:-}"
[ -f "$msi" ] || { echo "SignTool Error: file not found: $msi" >&2; exit 1; }
if [ "$auto" = 1 ]; then
  set -- -certs "$here/CertStore/cert.pem" -key "$here/CertStore/key.pem"
elif [ -n "$csp" ]; then
  set -- -certs "$file" -key "${CSP_ROOT:-}/$csp/$kc"
else
  set -- -pkcs12 "$file" -pass "$pass"
fi
osslsigncode sign "$@" -in "$msi" -out "$msi.signed" >&2 && mv -f "$msi.signed" "$msi" || { rm -f "$msi.signed"; exit 1; }
echo "Successfully signed: $msi"
