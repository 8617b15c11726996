#!/bin/bash
# Stand-in printer: Debian's CUPS with a PDF queue named PDF as the default printer.
# Mono needs an installed printer even for a print preview; printed pages land as
# PDF files in ~/PDF. Run as root; safe to run again.
set -e
if ! command -v cupsd >/dev/null || [ ! -e /usr/lib/cups/backend/cups-pdf ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq cups printer-driver-cups-pdf >/dev/null
fi
if ! pgrep -x cupsd >/dev/null; then
    cupsd
    sleep 2
fi
if ! lpstat -p PDF >/dev/null 2>&1; then
    lpadmin -p PDF -v cups-pdf:/ -E -m lsb/usr/cups-pdf/CUPS-PDF_noopt.ppd
fi
lpadmin -d PDF
