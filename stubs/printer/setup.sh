#!/bin/sh
# Stand-in for the printer: installs CUPS and its PDF printer (cups-pdf), starts cupsd and makes a PDF queue the default; a printed job ends as a PDF.
# Usage (as root): stubs/printer/setup.sh   The PDFs land in $PDF_DIR (default /var/spool/cups-pdf/out).
set -e
queue="${PRINTER_NAME:-PDF}"
out="${PDF_DIR:-/var/spool/cups-pdf/out}"

if ! command -v cupsd >/dev/null 2>&1 || [ ! -x /usr/lib/cups/backend/cups-pdf ]; then
    apt-get update -q
    DEBIAN_FRONTEND=noninteractive apt-get install -y --no-install-recommends cups printer-driver-cups-pdf
fi

# Every job's PDF goes to one folder, whoever printed it.
mkdir -p "$out"
chmod 1777 "$out"
sed -i "s|^#\{0,1\}Out .*|Out $out|" /etc/cups/cups-pdf.conf

# cupsd goes to the background by itself; wait until the scheduler answers.
if ! lpstat -r 2>/dev/null | grep -q "scheduler is running"; then
    cupsd
fi
i=0
until lpstat -r 2>/dev/null | grep -q "scheduler is running"; do
    i=$((i + 1)); [ $i -lt 50 ] || { echo "cupsd did not start" >&2; exit 1; }
    sleep 0.2
done

lpstat -p "$queue" >/dev/null 2>&1 || lpadmin -p "$queue" -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd
lpadmin -d "$queue"
cupsenable "$queue"
cupsaccept "$queue"
echo "printer $queue (default), PDFs in $out"
