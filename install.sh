#!/usr/bin/env bash
# Installs the Debian packages that the build, the stand-ins and the tests need, when missing.
set -euo pipefail
packages="mono-complete xvfb xauth gcc pkg-config libmsi-dev libglib2.0-dev libssl-dev wixl msitools osslsigncode"
if ! dpkg -s $packages >/dev/null 2>&1; then
  export DEBIAN_FRONTEND=noninteractive
  apt-get update -qq
  apt-get install -y -qq $packages >/dev/null
fi
