#!/usr/bin/env python3
"""Stand-in for the serial-connected controller (the device the program talks to on a COM port).

Opens a pseudo-terminal, links its slave as <dir>/<port> (Mono opens the port name COMn as the
file ./COMn relative to the working directory) and answers the frames that src/OFF9GZ sends from
its own memory image. Frames are PC to device FE FE EE EF cmd payload FD and device to PC
FE FE EF EE cmd payload FD; payload bytes FA-FF travel as FF + low nibble.

  E0 type version            -> E1 type version info (identity in BCD nibbles, then --info)
  E2 type version            -> E4 blocks addr_hi addr_lo n data(+128) checksum, then E5 end
  E3 type version, E4 blocks -> memory written; E5 count -> E6 00 (E6 01 on a bad block/count)
  E8 type version cmd hex    -> a setting is stored; a query (--query) is answered with
                                E8 type version cmd hex, as many hex digits as it asked with

Python 3 standard library only. Stop it with Ctrl-C or SIGTERM: the link is removed and, with
--save, the memory image is written back to --image.
"""

import argparse
import os
import re
import select
import signal
import sys
import termios
import tty

PC = 0xEF
DEVICE = 0xEE

READ_INFO = 0xE0
INFO = 0xE1
READ_MEMORY = 0xE2
WRITE_MEMORY = 0xE3
BLOCK = 0xE4
END = 0xE5
RESULT = 0xE6
REQUEST = 0xE8

# Defaults from src/Constants2 (ColumnSet): the memory size FirmwareUploader and
# DocumentController allocate, and the one range DocumentController.Blocks saves and checks.
MEMORY_SIZE = 0x10000
RANGE = (0x0000, 0xFFFF)
# The commands the program only asks for (Presenter: RequestAsync(..., 87) and (..., 88)).
QUERIES = (87, 88)


def escape(data):
    out = bytearray()
    for b in data:
        if b >= 0xFA:
            out += bytes((0xFF, b & 0x0F))
        else:
            out.append(b)
    return bytes(out)


def unescape(data):
    out = bytearray()
    flag = False
    for b in data:
        if b == 0xFF:
            flag = True
        elif flag:
            out.append(0xF0 | b)
            flag = False
        else:
            out.append(b)
    return bytes(out)


def dotnet_format(fmt, *args):
    """string.Format with the invariant culture, for {n}, {n:Xk}, {n:xk} and {n:Dk}."""
    def field(match):
        index, spec = int(match.group(1)), match.group(2) or ''
        value = args[index]
        if spec[:1] in ('X', 'x'):
            text = format(value, spec[0]).rjust(int(spec[1:] or 0), '0')
        elif spec[:1] in ('D', 'd'):
            text = str(value).rjust(int(spec[1:] or 0), '0')
        else:
            text = str(value)
        return text

    parts = re.split(r'(\{\{|\}\}|\{\d+(?::[^}]*)?\})', fmt)
    out = []
    for part in parts:
        if part == '{{':
            out.append('{')
        elif part == '}}':
            out.append('}')
        else:
            m = re.fullmatch(r'\{(\d+)(?::([^}]*))?\}', part)
            out.append(field(m) if m else part)
    return ''.join(out)


def hex_text(data):
    return ''.join('%02X' % b for b in data).encode('ascii')


def parse_hex_text(text):
    """Uppercase ASCII hex pairs as ProtocolSession.DecodeHex reads them; None if not that form."""
    if len(text) % 2 or re.fullmatch(rb'[0-9A-F]*', text) is None:
        return None
    return bytes.fromhex(text.decode('ascii'))


class Device:
    def __init__(self, args):
        self.args = args
        self.memory = bytearray(args.size)
        if args.image and os.path.exists(args.image):
            with open(args.image, 'rb') as f:
                data = f.read(args.size)
            self.memory[:len(data)] = data
        self.ranges = args.range or [RANGE]
        self.values = {}
        for item in args.value or []:
            cmd, text = item.split('=', 1)
            self.values[int(cmd, 0)] = bytes.fromhex(text)
        self.info = bytes.fromhex(args.info)
        self.queries = set(args.query if args.query is not None else QUERIES)
        self.writing = False
        self.write_blocks = 0
        self.write_error = False
        self.frame = None
        self.out = bytearray()

    def log(self, text):
        if self.args.verbose:
            print(text, file=sys.stderr, flush=True)

    def identity(self, payload):
        """The device's type and version: its own when given, else the ones the request names."""
        asked_type = (payload[0] << 8) + payload[1] if len(payload) >= 2 else 0
        asked_version = (payload[2] << 8) + payload[3] if len(payload) >= 4 else 0
        device_type = self.args.type if self.args.type is not None else asked_type
        version = self.args.version if self.args.version is not None else asked_version
        return device_type, version

    def send(self, command, payload):
        if self.args.silent:
            return
        self.out += bytes((0xFE, 0xFE, PC, DEVICE, command)) + escape(payload) + b'\xFD'

    def feed(self, data):
        """Bytes from the PC; a frame starts at FE (each FE restarts it) and ends at FD."""
        for b in data:
            if b == 0xFE:
                self.frame = bytearray()
            elif self.frame is not None:
                if b == 0xFD:
                    self.handle(bytes(self.frame))
                    self.frame = None
                else:
                    self.frame.append(b)

    def handle(self, frame):
        if len(frame) < 3:
            return
        receiver, sender, command = frame[0], frame[1], frame[2]
        payload = unescape(frame[3:])
        self.log('<- %02X %s' % (command, payload.hex(' ')))
        if receiver != DEVICE or sender != PC:
            return
        if command == READ_INFO:
            self.read_info(payload)
        elif command == READ_MEMORY:
            self.read_memory()
        elif command == WRITE_MEMORY:
            self.writing, self.write_blocks, self.write_error = True, 0, False
        elif command == BLOCK and self.writing:
            self.write_block(payload)
        elif command == END and self.writing:
            self.end_write(payload)
        elif command == REQUEST:
            self.request(payload)

    def read_info(self, payload):
        device_type, version = self.identity(payload)
        # The device information (--info) follows type and version; DataStore.ReadDeviceInfoAsync
        # hands it to the registry's DeviceInfo.
        self.send(INFO, bytes((device_type >> 8 & 0xFF, device_type & 0xFF, version >> 8 & 0xFF, version & 0xFF)) + self.info)

    def read_memory(self):
        blocks = 0
        for first, last in self.ranges:
            address = first
            while address <= last:
                # Blocks end at the next --block boundary or at the range's inclusive end.
                count = min(self.args.block - address % self.args.block, last - address + 1)
                block = bytearray((address >> 8 & 0xFF, address & 0xFF, count))
                block += bytes((b + 128) & 0xFF for b in self.memory[address:address + count])
                block.append(-sum(block) & 0xFF)
                self.send(BLOCK, block)
                blocks += 1
                address += count
        self.send(END, dotnet_format(self.args.end_format, blocks & 0xFF).encode('ascii', 'replace'))
        self.log('-> %d blocks and end' % blocks)

    def write_block(self, payload):
        self.write_blocks += 1
        if len(payload) < 4 or payload[2] != len(payload) - 4 or sum(payload) & 0xFF:
            self.write_error = True
            return
        address = (payload[0] << 8) + payload[1]
        data = payload[3:-1]
        if address + len(data) > len(self.memory):
            self.write_error = True
            return
        self.memory[address:address + len(data)] = bytes((b - 128) & 0xFF for b in data)

    def end_write(self, payload):
        # The count comes as the hex digits of its two nibbles (BlockWriter.SendEnd), last in the
        # payload.
        try:
            count = int(payload[-2:].decode('ascii'), 16)
        except (UnicodeDecodeError, ValueError):
            count = -1
        ok = not self.write_error and count == self.write_blocks & 0xFF
        self.writing = False
        self.log('   %d blocks written, end says %d' % (self.write_blocks, count))
        self.send(RESULT, b'\x00' if ok else b'\x01')

    def request(self, payload):
        if len(payload) < 5:
            return
        device_type, version = self.identity(payload)
        command = payload[4]
        text = payload[5:]
        if command not in self.queries:
            # A setting is kept and not answered: BatchSession sends the next command straight
            # after one that waits for no reply, so an answer would be taken for the next one's.
            data = parse_hex_text(text)
            self.values[command] = data if data is not None else bytes(text)
            return
        # The reply carries as many hex characters as the request did (ProtocolSession).
        reply = hex_text(self.values.get(command, b''))[:len(text)].ljust(len(text), b'0')
        self.send(REQUEST, bytes((device_type >> 8 & 0xFF, device_type & 0xFF, version >> 8 & 0xFF, version & 0xFF, command)) + reply)

    def save(self):
        if self.args.save and self.args.image:
            with open(self.args.image, 'wb') as f:
                f.write(self.memory)


def parse_range(text):
    first, last = text.split('-', 1)
    return int(first, 0), int(last, 0)


def main():
    parser = argparse.ArgumentParser(description=__doc__.split('\n')[0])
    parser.add_argument('--port', default='COM3', help='port name to link, e.g. COM3')
    parser.add_argument('--dir', default='.', help='directory the program runs in')
    parser.add_argument('--echo', action='store_true', help='echo every received byte first')
    parser.add_argument('--image', help='raw memory image to start from')
    parser.add_argument('--save', action='store_true', help='write the image back to --image on exit')
    parser.add_argument('--size', type=lambda s: int(s, 0), default=MEMORY_SIZE, help='memory size')
    parser.add_argument('--range', type=parse_range, action='append',
                        help='inclusive FIRST-LAST range a memory read sends (repeatable)')
    parser.add_argument('--block', type=lambda s: int(s, 0), default=64, help='bytes per read block')
    parser.add_argument('--type', type=lambda s: int(s, 0), help='device type (default: as asked)')
    parser.add_argument('--version', type=lambda s: int(s, 0), help='device version (default: as asked)')
    parser.add_argument('--info', default='', help='HEX: device information the E1 answer carries')
    parser.add_argument('--end-format', default='{0:X11}',
                        help='format of the E5 payload after a read (FirmwareUploader.CheckEnd)')
    parser.add_argument('--query', type=lambda s: int(s, 0), action='append',
                        help='E8 command that is only asked for (repeatable; default 87 and 88)')
    parser.add_argument('--value', action='append', help='CMD=HEX: starting value of an E8 command')
    parser.add_argument('--silent', action='store_true', help='answer nothing (the program times out)')
    parser.add_argument('--verbose', action='store_true', help='log frames to stderr')
    args = parser.parse_args()

    device = Device(args)
    master, slave = os.openpty()
    # Raw, so the line discipline neither echoes nor translates bytes while the program has the
    # port closed; the slave stays open here so the settings and the master side last.
    tty.setraw(slave, termios.TCSANOW)
    os.set_blocking(master, False)
    link = os.path.join(args.dir, args.port)
    if os.path.islink(link):
        os.unlink(link)
    os.symlink(os.ttyname(slave), link)

    def stop(signum, frame):
        raise KeyboardInterrupt

    signal.signal(signal.SIGTERM, stop)
    # The ready line; stop the device by this pid (a python3 launcher may stand in between).
    print('%s -> %s pid %d' % (link, os.ttyname(slave), os.getpid()), flush=True)
    try:
        while True:
            writers = [master] if device.out else []
            readable, _, _ = select.select([master], writers, [])
            if readable:
                data = os.read(master, 4096)
                if args.echo:
                    # On the program's one-wire line every byte comes back before any answer.
                    device.out += data
                device.feed(data)
            if device.out:
                try:
                    del device.out[:os.write(master, device.out)]
                except BlockingIOError:
                    pass
    except KeyboardInterrupt:
        pass
    finally:
        if os.path.islink(link) and os.readlink(link) == os.ttyname(slave):
            os.unlink(link)
        device.save()


if __name__ == '__main__':
    main()
