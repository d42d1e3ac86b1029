#!/usr/bin/env bash
# Trusts the shipped localhost certificate (Debian's ca-certificates), so that the service's
# CertificateManager finds it in the machine's root store and the start goes on.
set -euo pipefail
cd "$(dirname "$0")/.."
if ! cmp -s ERP_Service/src/Certificado/localhost-cert.crt /usr/local/share/ca-certificates/erp-service-localhost.crt; then
  command -v update-ca-certificates >/dev/null || { apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq ca-certificates >/dev/null; }
  cp ERP_Service/src/Certificado/localhost-cert.crt /usr/local/share/ca-certificates/erp-service-localhost.crt
  update-ca-certificates >/dev/null
fi
