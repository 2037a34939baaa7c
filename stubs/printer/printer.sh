#!/bin/sh
# Stand-in for the serial label printer: a pseudo-terminal at the serial port name $1 (default
# /dev/ttyS9) that appends everything it receives to the file $2 (default labels.out). Runs until
# stopped. The program opening the port needs libttyshim.so (ttyshim.c) in LD_PRELOAD.
exec socat -u PTY,link="${1:-/dev/ttyS9}",raw,echo=0,ignoreeof OPEN:"${2:-labels.out}",creat,append
