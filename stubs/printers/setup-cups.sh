#!/bin/bash
# Printer stand-in setup: the printer is CUPS from Debian's packages. It starts cupsd and makes two
# queues: "Alrinex-Printer" (the default; jobs go to /dev/null, and with PreserveJobFiles each
# job's PostScript stays in /var/spool/cups to look at) and "PDF", the PDF writer the program looks
# up by name (cups-pdf; each job becomes a PDF file in ~/PDF). Safe to run again.
set -u
grep -q "^FileDevice Yes" /etc/cups/cups-files.conf || echo "FileDevice Yes" >> /etc/cups/cups-files.conf
grep -q "^PreserveJobFiles Yes" /etc/cups/cupsd.conf || echo "PreserveJobFiles Yes" >> /etc/cups/cupsd.conf
if ! lpstat -r >/dev/null 2>&1 || lpstat -r | grep -q "not running"; then
    (cupsd || /usr/sbin/cupsd) >/dev/null 2>&1
    for i in $(seq 1 20); do lpstat -r 2>/dev/null | grep -q "is running" && break; sleep 0.5; done
fi
if ! lpstat -p Alrinex-Printer >/dev/null 2>&1; then
    lpadmin -p Alrinex-Printer -E -v file:///dev/null -m drv:///sample.drv/generic.ppd
fi
if ! lpstat -p PDF >/dev/null 2>&1; then
    lpadmin -p PDF -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd
fi
lpadmin -d Alrinex-Printer
