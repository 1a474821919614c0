#!/usr/bin/env python3
"""Stand-in for one networked voice-broadcast relay device, for runs and tests of the program on a
machine without the hardware. It keeps its own state (MAC, name, channel counts, the destination
IP and port it reports) and answers the AT lines the program sends, as the program's code implies
the device does.

TCP: the device is the client of the program's listener (--server HOST:PORT). It answers the
program's queries and sends a heartbeat "AT" every --heartbeat seconds (0: never). When the
program closes the connection it connects again after a pause, as a device does.

Tasks (over TCP): AT+FILEINFO0=? lists the audio files of --file; AT+AUTOCONT=0 lists the tasks
(first those of --task), one "+AUTOCONT:<name>,[item],..." line each; =1,<name> deletes one;
=2,<name>,<items>,[N:<total>,<index>] stores a saved task chunk by chunk; =3..7,<name> (run,
restart, wait-stop, stop, exit) answer OK for a task the device holds and ERROR otherwise.

Serial (--serial PATH): the device opens a pseudo-terminal and links PATH (such as /dev/ttyUSB9,
a name Mono's SerialPort.GetPortNames lists) to it; the program opens PATH as its serial port
(under stubs/libptymodem.so, see there). It answers the same AT lines, also AT+UART=? (--uart),
AT+STACH0=? and AT+OCCH0=?. A command ends at its line ending or, without one, when the line has
been idle for 50 ms.

UDP (--udp): the device listens on port 5000 for frames "<target MAC>,<sender MAC>,<AT text>\r\n"
addressed to it or to 00:00:00:00:00:00, and answers each AT line with "<its MAC>,<sender MAC>,
<reply>\r\n": "AT" gives OK (discovery), "AT+KEY=?" gives "+KEY:value", and "AT+KEY=value" stores a
setting and gives OK (ERROR for a key named in --refuse).

Every line received and sent is printed to stdout ("<- " received, "-> " sent), and every setting
that changes ("== KEY=value").
"""
import argparse
import atexit
import os
import re
import select
import signal
import socket
import sys
import threading
import time
import tty

ENCODING = "gb2312"


# The settings the program writes, over TCP (DIP, NAME) and over UDP (all of them).
SETTABLE = ("OCMOD", "KPUPLOAD", "DHCP", "IP", "GATEWAY", "MASK", "MODEL", "HEART", "DYNPORT",
            "DIP", "DPORT", "NAME", "NTPEN")


class Device:
    """The device's state and its answers to AT lines (without the line ending)."""

    def __init__(self, args):
        self.mac = args.mac
        self.state = {key: "" for key in SETTABLE}
        self.state.update(MAC=args.mac, NAME=args.name, INTERFACE=args.interface, LINKSTAT="3",
                          IP=args.ip, DPORT=str(args.dport), DIP=args.dip, UART=args.uart, STACH0="0", OCCH0="0")
        self.refused = set(args.refuse)
        self.files = args.file
        self.tasks = {}
        for task in args.task:
            name, items = split_task(task)
            self.tasks[name] = items
        self.chunks = {}
        self.lock = threading.Lock()

    def autocont(self, value):
        """AT+AUTOCONT=<code>[,<name>[,<items>]]"""
        code, _, rest = value.partition(",")
        if code == "0":
            return ["+AUTOCONT:" + ",".join([name] + items) for name, items in self.tasks.items()] or ["+AUTOCONT:"]
        if code == "2":
            name, items = split_task(rest)
            total, index = (int(x) for x in items[-1][3:-1].split(","))
            if index == 0:
                self.chunks[name] = []
            self.chunks.setdefault(name, []).extend(items[:-1])
            if index == total - 1:
                self.tasks[name] = self.chunks.pop(name)
                log("==", "TASK " + ",".join([name] + self.tasks[name]))
            return ["OK"]
        if rest not in self.tasks or code not in ("1", "3", "4", "5", "6", "7"):
            return ["ERROR"]
        if code == "1":
            del self.tasks[rest]
        log("==", "AUTOCONT=" + value)
        return ["OK"]

    def answer(self, line):
        """Returns the reply lines for one received line; an empty list sends nothing."""
        with self.lock:
            if line == "AT":
                return ["OK"]
            if line == "AT+ACK":
                return []
            if not line.startswith("AT+") or "=" not in line:
                return ["ERROR"]
            key, value = line[3:].split("=", 1)
            if key == "FILEINFO0" and value == "?":
                return ["+FILEINFO%d:%d,%s" % (n, n, f) for n, f in enumerate(self.files, 1)] or ["+FILEINFO0:"]
            if key == "AUTOCONT":
                return self.autocont(value)
            if value == "?":
                return ["+%s:%s" % (key, self.state[key])] if key in self.state else ["ERROR"]
            if key in SETTABLE and key not in self.refused:
                self.state[key] = value
                log("==", key + "=" + value)
                return ["OK"]
            return ["ERROR"]


def split_task(text):
    """"<name>,[item],[item]..." -> (name, ["[item]", ...])"""
    cut = text.find(",[")
    return text[:cut], re.findall(r"\[[^\]]*\]", text[cut:])


def log(direction, text):
    print(direction + " " + text, flush=True)


class TcpSide:
    def __init__(self, device, host, port, heartbeat):
        self.device = device
        self.address = (host, port)
        self.heartbeat = heartbeat
        self.sock = None
        self.send_lock = threading.Lock()

    def send(self, sock, line):
        with self.send_lock:
            sock.sendall((line + "\r\n").encode(ENCODING))
        log("->", line)

    def beat(self, sock):
        while self.heartbeat > 0:
            time.sleep(self.heartbeat)
            try:
                self.send(sock, "AT")
            except OSError:
                return

    def run(self):
        while True:
            try:
                sock = socket.create_connection(self.address)
            except OSError:
                time.sleep(1)
                continue
            log("--", "connected to %s:%d" % self.address)
            threading.Thread(target=self.beat, args=(sock,), daemon=True).start()
            buffer = b""
            try:
                while True:
                    data = sock.recv(8192)
                    if not data:
                        break
                    buffer += data
                    while b"\n" in buffer:
                        raw, buffer = buffer.split(b"\n", 1)
                        line = raw.decode(ENCODING, "replace").strip()
                        if not line:
                            continue
                        log("<-", line)
                        for reply in self.device.answer(line):
                            self.send(sock, reply)
            except OSError:
                pass
            sock.close()
            log("--", "disconnected")
            time.sleep(2)


class SerialSide:
    def __init__(self, device, path):
        self.device = device
        self.master, self.slave = os.openpty()
        # The device keeps the far end open so that its end does not hang up while the program
        # has the port closed.
        tty.setraw(self.slave)
        if os.path.lexists(path):
            os.remove(path)
        os.symlink(os.ttyname(self.slave), path)
        atexit.register(os.remove, path)
        log("--", "serial port %s -> %s" % (path, os.ttyname(self.slave)))

    def handle(self, raw):
        line = raw.decode(ENCODING, "replace").strip()
        if not line:
            return
        log("<-", line)
        replies = self.device.answer(line)
        if replies:
            os.write(self.master, "".join(r + "\r\n" for r in replies).encode(ENCODING))
            for reply in replies:
                log("->", reply)

    def run(self):
        buffer = b""
        while True:
            ready, _, _ = select.select([self.master], [], [], 0.05)
            if ready:
                buffer += os.read(self.master, 4096)
                while b"\n" in buffer:
                    raw, buffer = buffer.split(b"\n", 1)
                    self.handle(raw)
            elif buffer:
                self.handle(buffer)
                buffer = b""


class UdpSide:
    def __init__(self, device, port):
        self.device = device
        self.sock = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
        self.sock.bind(("0.0.0.0", port))

    def run(self):
        while True:
            data, address = self.sock.recvfrom(2048)
            frame = data.decode(ENCODING, "replace")
            # "<target MAC>,<sender MAC>," then the AT text
            if len(frame) < 40 or frame[0] != "<":
                continue
            target, sender, text = frame[1:18], frame[21:38], frame[40:]
            if target not in ("00:00:00:00:00:00", self.device.mac):
                continue
            for line in text.split("\r\n"):
                line = line.strip()
                if not line:
                    continue
                log("<-", line)
                for reply in self.device.answer(line):
                    self.sock.sendto(("<%s>,<%s>,%s\r\n" % (self.device.mac, sender, reply)).encode(ENCODING), address)
                    log("->", reply)


def main():
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument("--mac", default="2C:AC:F7:9E:00:01")
    parser.add_argument("--name", default="Relay01")
    parser.add_argument("--interface", default="2,2,0,1,1",
                        help="output,input,ai,tts[,audio[,keyboard[,ping]]] channel counts")
    parser.add_argument("--dport", type=int, default=6002, help="destination port the device reports")
    parser.add_argument("--dip", default="127.0.0.1", help="destination IP the device reports")
    parser.add_argument("--server", help="HOST:PORT of the program's TCP listener")
    parser.add_argument("--heartbeat", type=float, default=5, help="seconds between heartbeats, 0 for none")
    parser.add_argument("--ip", default="127.0.0.1", help="the device's own IP, as it reports it")
    parser.add_argument("--udp", type=int, nargs="?", const=5000, help="answer UDP frames on this port (5000)")
    parser.add_argument("--refuse", action="append", default=[], help="a setting key to answer with ERROR")
    parser.add_argument("--serial", help="a path to link to the device's serial port, such as /dev/ttyUSB9")
    parser.add_argument("--uart", default="115200,8,1,N", help="baud rate,data bits,stop bits,parity it reports")
    parser.add_argument("--file", action="append", default=[], help="an audio file the device holds")
    parser.add_argument("--task", action="append", default=[], help='a task the device holds: "name,[item],[item]..."')
    args = parser.parse_args()

    device = Device(args)
    threads = []
    if args.server:
        host, port = args.server.rsplit(":", 1)
        threads.append(threading.Thread(target=TcpSide(device, host, int(port), args.heartbeat).run, daemon=True))
    if args.udp:
        threads.append(threading.Thread(target=UdpSide(device, args.udp).run, daemon=True))
    if args.serial:
        threads.append(threading.Thread(target=SerialSide(device, args.serial).run, daemon=True))
    if not threads:
        parser.error("nothing to do: give --server, --udp and/or --serial")
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    for thread in threads:
        thread.start()
    try:
        while True:
            time.sleep(3600)
    except KeyboardInterrupt:
        return 0


if __name__ == "__main__":
    sys.exit(main())
