#!/usr/bin/env python3
"""Stand-in for one networked voice-broadcast relay device, for runs and tests of the program on a
machine without the hardware. It keeps its own state (MAC, name, channel counts, the destination
IP and port it reports) and answers the AT lines the program sends, as the program's code implies
the device does.

TCP: the device is the client of the program's listener (--server HOST:PORT). It answers the
program's queries and sends a heartbeat "AT" every --heartbeat seconds (0: never). When the
program closes the connection it connects again after a pause, as a device does.

Every line received and sent is printed to stdout ("<- " received, "-> " sent).
"""
import argparse
import socket
import sys
import threading
import time

ENCODING = "gb2312"


class Device:
    """The device's state and its answers to AT lines (without the line ending)."""

    def __init__(self, args):
        self.mac = args.mac
        self.name = args.name
        self.interface = args.interface
        self.dport = args.dport
        self.dip = args.dip
        self.lock = threading.Lock()

    def answer(self, line):
        """Returns the reply lines for one received line; an empty list sends nothing."""
        with self.lock:
            if line == "AT+ACK":
                return []
            queries = {
                "AT+MAC=?": "+MAC:" + self.mac,
                "AT+INTERFACE=?": "+INTERFACE:" + self.interface,
                "AT+NAME=?": "+NAME:" + self.name,
                "AT+DPORT=?": "+DPORT:" + str(self.dport),
                "AT+DIP=?": "+DIP:" + self.dip,
            }
            if line in queries:
                return [queries[line]]
            return ["ERROR"]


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
    args = parser.parse_args()

    device = Device(args)
    threads = []
    if args.server:
        host, port = args.server.rsplit(":", 1)
        threads.append(threading.Thread(target=TcpSide(device, host, int(port), args.heartbeat).run, daemon=True))
    if not threads:
        parser.error("nothing to do: give --server")
    for thread in threads:
        thread.start()
    try:
        while True:
            time.sleep(3600)
    except KeyboardInterrupt:
        return 0


if __name__ == "__main__":
    sys.exit(main())
