# Stand-in for a Windows printer (a device this machine lacks): the program prints (打印报表, the
# comparison's 打印) only when PrinterSettings.InstalledPrinters lists one. Sourced, this starts a
# private CUPS server (Debian's cups, its own config and socket) with one default queue "PDF" on
# Debian's cups-pdf driver, which writes each job as a PDF into $OBDAVIK_PDF, and exports
# CUPS_SERVER, through which Mono finds the queue:  . stubs/hosts/printer.sh
cups_dir=${OBDAVIK_CUPS:-/tmp/obdavik-cups}
export CUPS_SERVER="$cups_dir/cups.sock" OBDAVIK_PDF="$cups_dir/PDF"
if ! lpstat -r 2>/dev/null | grep -q "is running"; then
  mkdir -p "$cups_dir/spool/tmp" "$cups_dir/cache" "$cups_dir/state" "$cups_dir/ppd"
  printf 'Listen %s\nLogLevel warn\n<Location />\n  Order allow,deny\n  Allow all\n</Location>\n' \
    "$CUPS_SERVER" > "$cups_dir/cupsd.conf"
  # cupsd refuses User root; its filters run as lp, its backends (cups-pdf) as root.
  printf '%s\n' "ServerRoot $cups_dir" "RequestRoot $cups_dir/spool" "TempDir $cups_dir/spool/tmp" \
    "CacheDir $cups_dir/cache" "StateDir $cups_dir/state" "ErrorLog $cups_dir/error_log" \
    "AccessLog $cups_dir/access_log" "PageLog $cups_dir/page_log" "User lp" "Group lp" \
    "SystemGroup root" > "$cups_dir/cups-files.conf"
  cupsd -c "$cups_dir/cupsd.conf" -s "$cups_dir/cups-files.conf"
  for i in 1 2 3 4 5 6 7 8 9 10; do [ -S "$CUPS_SERVER" ] && break; sleep 0.5; done
  # The queue's own cups-pdf setting (cups-pdf:/obdavik reads cups-pdf-obdavik.conf): one output
  # folder, whatever the user's home.
  printf 'Out %s\n' "$OBDAVIK_PDF" > /etc/cups/cups-pdf-obdavik.conf
  lpadmin -p PDF -v cups-pdf:/obdavik -m lsb/usr/cups-pdf/CUPS-PDF_noopt.ppd -E
  lpadmin -d PDF
fi
