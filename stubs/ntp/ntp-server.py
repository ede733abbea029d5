#!/usr/bin/env python3
"""Stand-in NTP server for a machine without network: answers SNTP/NTP client requests (mode 3)
from this machine's clock, as a stratum-1 server (mode 4, reference id "LOCL").

selveFen's LicenseValidator.GetNtpTime sends a 48-byte request whose first byte is 0x1B (LI 0,
version 3, mode 3) to UDP port 123 and reads the whole seconds of the transmit timestamp at
bytes 40..43 (big-endian, seconds since 1900-01-01 UTC). This server fills the reply fully:
reference, receive and transmit timestamps = now, originate = the client's transmit timestamp.

  python3 ntp-server.py [--host 127.0.0.1] [--port 123]      serve in the foreground until killed
  python3 ntp-server.py --query [--host H] [--port P]        one SNTP query: print the time, exit 0/1

Standard library only. Port 123 needs root (or CAP_NET_BIND_SERVICE).
"""
import argparse
import datetime
import socket
import struct
import sys
import time

NTP_EPOCH_OFFSET = 2208988800  # seconds from 1900-01-01 to 1970-01-01


def to_ntp(t):
    """Unix time (float) -> 64-bit NTP timestamp (32.32 fixed point) as bytes."""
    secs = int(t) + NTP_EPOCH_OFFSET
    frac = int((t - int(t)) * (1 << 32)) & 0xFFFFFFFF
    return struct.pack("!II", secs & 0xFFFFFFFF, frac)


def reply(request, received_at):
    """The 48-byte server reply to a client request, or None if it is not a client request."""
    if len(request) < 48:
        return None
    version = (request[0] >> 3) & 0x07
    mode = request[0] & 0x07
    if mode != 3:  # answer clients only
        return None
    if version < 1 or version > 4:
        version = 4
    poll = request[2]
    client_transmit = request[40:48]
    now = time.time()
    header = struct.pack(
        "!BBbbII4s",
        (0 << 6) | (version << 3) | 4,  # LI = no warning, version echoed, mode 4 = server
        1,                               # stratum 1: primary, its own clock
        poll,
        -20,                             # precision ~ 1 microsecond (2^-20 s)
        0,                               # root delay
        0x0000000A,                      # root dispersion (~0.15 ms, 16.16 fixed point)
        b"LOCL",                         # reference id: local clock
    )
    return header + to_ntp(now) + client_transmit + to_ntp(received_at) + to_ntp(time.time())


def serve(host, port):
    sock = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
    sock.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
    sock.bind((host, port))
    print("ntp-server: answering on %s:%d/udp from the local clock" % (host, port), flush=True)
    while True:
        try:
            data, addr = sock.recvfrom(1024)
            received_at = time.time()
            answer = reply(data, received_at)
            if answer is not None:
                sock.sendto(answer, addr)
        except KeyboardInterrupt:
            return
        except OSError as e:  # keep serving after a bad datagram or a send error
            print("ntp-server: %s" % e, file=sys.stderr, flush=True)


def query(host, port, timeout=1.0):
    """One SNTP query as LicenseValidator sends it; returns the transmit time as a UTC datetime."""
    request = bytearray(48)
    request[0] = 0x1B
    with socket.socket(socket.AF_INET, socket.SOCK_DGRAM) as sock:
        sock.settimeout(timeout)
        sock.connect((host, port))
        sock.send(bytes(request))
        data = sock.recv(1024)
    if len(data) < 48 or data[0] & 0x07 != 4:
        raise ValueError("not an NTP server reply")
    secs, frac = struct.unpack("!II", data[40:48])
    unix = secs - NTP_EPOCH_OFFSET + frac / float(1 << 32)
    return datetime.datetime.fromtimestamp(unix, datetime.timezone.utc)


def main():
    parser = argparse.ArgumentParser(description="Local NTP server answering from this machine's clock.")
    parser.add_argument("--host", default="127.0.0.1")
    parser.add_argument("--port", type=int, default=123)
    parser.add_argument("--query", action="store_true", help="send one SNTP query to host:port, print the time")
    args = parser.parse_args()
    if args.query:
        try:
            print(query(args.host, args.port).isoformat())
            return 0
        except (OSError, ValueError) as e:
            print("ntp query to %s:%d failed: %s" % (args.host, args.port, e), file=sys.stderr)
            return 1
    try:
        serve(args.host, args.port)
    except OSError as e:
        print("ntp-server: cannot serve on %s:%d/udp: %s" % (args.host, args.port, e), file=sys.stderr)
        return 1
    return 0


if __name__ == "__main__":
    sys.exit(main())
