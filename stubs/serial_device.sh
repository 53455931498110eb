#!/usr/bin/env bash
# Stand-in for the serial device: a pseudo-terminal linked at PORT (default /dev/ttyUSB0) that
# writes every byte it receives into FILE (default received.bin). The program opens it with
# modem_lines.so preloaded, since a pseudo-terminal has no modem lines of its own.
exec socat -u pty,raw,echo=0,link="${1:-/dev/ttyUSB0}" open:"${2:-received.bin}",creat,append
