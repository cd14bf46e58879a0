#!/usr/bin/env python3
"""Stand-in for the robot's servo boards and sensor board, which this machine lacks.

It sits on one end of a pty pair made by socat, the program's serial port being the other end:
    python3 board.py /tmp/ttyBOARD [S1 S2 S3 S4]
It prints each frame it receives, decoded, one a line, and answers each sensor request with the
request's four bytes and then its four readings (code 10: one byte each; code 11: two bytes each,
high byte first). The readings come from the command line; a line of four numbers on standard
input replaces them while it runs; at the end of standard input it goes on without it.
"""
import os
import select
import sys


def decode(frame):
    """Describes one frame: 255, board id, length, then `length` bytes starting with the code."""
    bid, code, body = frame[1], frame[3], list(frame[4:])
    if code == 1 and len(body) == 13:
        return 'board %d all %s speed %d' % (bid, ' '.join(map(str, body[:12])), body[12])
    if code == 2 and len(body) == 3:
        return 'board %d servo %d pos %d speed %d' % (bid, body[0], body[1], body[2])
    if code in (10, 11):
        return 'sensor request %d' % code
    return 'unknown %s' % ' '.join(map(str, frame))


def reply(frame, readings):
    if frame[3] == 10:
        return bytes(frame[:4]) + bytes(r & 255 for r in readings)
    if frame[3] == 11:
        return bytes(frame[:4]) + b''.join(bytes([(r >> 8) & 255, r & 255]) for r in readings)
    return b''


def main():
    port = sys.argv[1]
    readings = [int(v) for v in sys.argv[2:6]] + [0] * (4 - len(sys.argv[2:6]))
    fd = os.open(port, os.O_RDWR | os.O_NOCTTY)
    buf = b''
    inputs = [fd, sys.stdin]
    print('board: listening on %s, readings %s' % (port, ' '.join(map(str, readings))), flush=True)
    while True:
        ready, _, _ = select.select(inputs, [], [])
        if sys.stdin in ready:
            line = sys.stdin.readline()
            if not line:
                inputs.remove(sys.stdin)
            elif len(line.split()) == 4:
                readings = [int(v) for v in line.split()]
                print('readings %s' % ' '.join(map(str, readings)), flush=True)
        if fd in ready:
            buf += os.read(fd, 4096)
            while True:
                start = buf.find(b'\xff')
                if start < 0:
                    buf = b''
                    break
                buf = buf[start:]
                if len(buf) < 4 or len(buf) < 3 + buf[2]:
                    break
                frame, buf = buf[:3 + buf[2]], buf[3 + buf[2]:]
                print(decode(frame), flush=True)
                answer = reply(frame, readings)
                if answer:
                    os.write(fd, answer)


if __name__ == '__main__':
    main()
