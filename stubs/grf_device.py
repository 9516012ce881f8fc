#!/usr/bin/env python3
"""Stand-in for a geoelectric-field recorder, a device this machine lacks.

It serves one folder over FTP on 127.0.0.1 with Debian's python3-pyftpdlib and writes
a new GRF file of a few records with varying values into it every N seconds (0: none).
Usage: /usr/bin/python3 grf_device.py PORT FOLDER N
"""
import os
import random
import struct
import sys
import threading
import time

from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer

USER = PASSWORD = "grf"
CHANNELS, RECORDS, INTERVAL_MS = 3, 10, 1000


def write_grf(folder):
    start = int(time.time())
    name = time.strftime("%Y%m%d%H%M%S", time.gmtime(start)) + ".grf"
    data = b"GRF1" + struct.pack("<qii", start, INTERVAL_MS, CHANNELS)
    for _ in range(RECORDS):
        data += struct.pack("<%di" % CHANNELS, *(random.randint(-50000, 50000) for _ in range(CHANNELS)))
    with open(os.path.join(folder, name + ".tmp"), "wb") as f:
        f.write(data)
    # Renamed when whole, so a listing never shows a half-written GRF file.
    os.replace(os.path.join(folder, name + ".tmp"), os.path.join(folder, name))


def keep_writing(folder, every):
    while True:
        write_grf(folder)
        time.sleep(every)


def main():
    port, folder, every = int(sys.argv[1]), sys.argv[2], int(sys.argv[3])
    os.makedirs(folder, exist_ok=True)
    if every > 0:
        threading.Thread(target=keep_writing, args=(folder, every), daemon=True).start()
    authorizer = DummyAuthorizer()
    authorizer.add_user(USER, PASSWORD, folder, perm="elr")
    handler = FTPHandler
    handler.authorizer = authorizer
    FTPServer(("127.0.0.1", port), handler).serve_forever()


if __name__ == "__main__":
    main()
