#!/usr/bin/env python3
"""Stand-in for the bike's controller shield on a serial port.

Makes a pseudo-terminal, links its device at PATH (COM1 in the folder the program runs in:
Mono opens a port name such as "COM1" as a relative path) and sends the status packet built
from the 13 raw counts, in sensorIndex order, five times a second until stopped.

usage: packetsource.py PATH throttleVolts motorAmps batteryVolts motorTemp batteryTemp
       driverTemp drainAmps chargeAmps charge speed throttle swVersion limit
"""
import os
import pty
import sys
import time
import tty


def word(packet, at, count):
    packet[at:at + 2] = (count & 0xFFFF).to_bytes(2, 'big')


path, counts = sys.argv[1], [int(c) for c in sys.argv[2:15]]
packet = bytearray(36)
packet[0] = 42  # '*'
for j in range(9):
    word(packet, 2 + 2 * j, counts[j])
word(packet, 23, counts[9])   # speed
word(packet, 29, counts[10])  # throttle PWM
word(packet, 21, counts[11])  # software version
word(packet, 25, counts[12])  # current limit
packet[35] = 13  # CR
packet[34] = -sum(packet) % 256  # checksum: all 36 bytes sum to 0 mod 256

master, slave = pty.openpty()
tty.setraw(slave)
if os.path.lexists(path):
    os.remove(path)
os.symlink(os.ttyname(slave), path)
try:
    while True:
        os.write(master, packet)
        time.sleep(0.2)
finally:
    os.remove(path)
