#!/usr/bin/env python3
"""Stand-in UBC126AT scanner, not part of UBC126AT SS: there is no scanner here.

Opens a pseudo-terminal, links it at the path it is given (default /dev/ttyUSB0) and answers the
scanner's serial commands from a memory that it keeps. Prints each command it gets.
Usage: python3 stubs/scanner.py [LINK_PATH]
"""
import os
import signal
import sys
import time
import tty

CHANNELS = 500
CHANNEL_DEFAULT = ["", "00000000", "AUTO", "0", "2", "0", "0"]
CUSTOM_DEFAULT = [("00250000", "00279950"), ("00280000", "00296950"), ("00297000", "00499950"),
                  ("00500000", "00539950"), ("01080000", "01369750"), ("01370000", "01439950"),
                  ("01440000", "01479950"), ("02250000", "03799750"), ("04000000", "05120000"),
                  ("08060000", "09560000")]
# command: (number of fields that set it, default fields)
SETTINGS = {"CNT": (1, ["8"]), "VOL": (1, ["6"]), "SQL": (1, ["2"]), "PRI": (1, ["0"]), "BSV": (1, ["14"]),
            "CLC": (5, ["2", "1", "1", "111111", "0"]), "SCO": (3, ["2", "1", "1"]),
            "SSG": (1, ["0" * 9]), "CSG": (1, ["0" * 10]), "SCG": (1, ["0" * 10])}


class Scanner:
    def __init__(self):
        self.program_mode = False
        self.clear()

    def clear(self):
        self.settings = {cmd: list(default) for cmd, (_, default) in SETTINGS.items()}
        self.custom = [list(r) for r in CUSTOM_DEFAULT]
        self.channels = [list(CHANNEL_DEFAULT) for _ in range(CHANNELS)]
        self.lockouts = []
        self.next_lockout = 0

    def erase(self):
        time.sleep(2)
        self.clear()

    def add_lockout(self, frequency):
        if frequency not in self.lockouts:
            self.lockouts.append(frequency)

    def answer(self, line):
        cmd, *fields = line.split(",")
        if cmd == "MDL":
            return "MDL,UBC126AT"
        if cmd == "VER":
            return "VER,Version 1.00.00"
        if cmd in ("PRG", "EPG") and not fields:
            self.program_mode = cmd == "PRG"
            return cmd + ",OK"
        if cmd in SETTINGS:
            count = SETTINGS[cmd][0]
            if not fields:
                return ",".join([cmd] + self.settings[cmd])
            if len(fields) != count:
                return "ERR"
            return self.set(cmd, lambda: self.settings.__setitem__(cmd, fields))
        if cmd in ("CSP", "CIN"):
            table, size = (self.custom, 2) if cmd == "CSP" else (self.channels, 7)
            if not fields or not fields[0].isdigit() or not 1 <= int(fields[0]) <= len(table):
                return "ERR"
            index = int(fields[0]) - 1
            if len(fields) == 1:
                return ",".join([cmd, fields[0]] + table[index])
            if len(fields) != size + 1:
                return "ERR"
            return self.set(cmd, lambda: table.__setitem__(index, fields[1:]))
        if cmd == "CLR" and not fields:
            return self.set(cmd, self.erase)
        if cmd == "LOF" and len(fields) == 1 and fields[0].isdigit():
            return self.set(cmd, lambda: self.add_lockout(fields[0]))
        if cmd == "GLF" and not fields:
            if self.next_lockout >= len(self.lockouts):
                self.next_lockout = 0
                return "GLF,-1"
            self.next_lockout += 1
            return "GLF," + self.lockouts[self.next_lockout - 1]
        return "ERR"

    def set(self, cmd, change):
        if not self.program_mode:
            return cmd + ",NG"
        change()
        return cmd + ",OK"


def main():
    link = sys.argv[1] if len(sys.argv) > 1 else "/dev/ttyUSB0"
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    master, slave = os.openpty()
    tty.setraw(slave)
    if os.path.islink(link):
        os.remove(link)
    os.symlink(os.ttyname(slave), link)
    print("UBC126AT stand-in on " + link, flush=True)
    scanner = Scanner()
    buffer = b""
    try:
        while True:
            buffer += os.read(master, 4096)
            while b"\r" in buffer:
                line, buffer = buffer.split(b"\r", 1)
                line = line.decode("ascii", "replace").strip("\n")
                print(line, flush=True)
                os.write(master, (scanner.answer(line) + "\r").encode("ascii"))
    finally:
        os.remove(link)


if __name__ == "__main__":
    main()
