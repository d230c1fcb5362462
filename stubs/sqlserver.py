"""Stands in for SQL Server: speaks the part of TDS 7.4 that System.Data.SqlClient uses here
(PRELOGIN, LOGIN7, SQL batch, RPC with NVARCHAR and INT parameters) and hands the SQL on to an
in-memory sqlite3 database loaded from the T-SQL scripts named on the command line.
Usage: python3 stubs/sqlserver.py PORT SCRIPT.sql ..."""
import re, socketserver, sqlite3, struct, sys, threading

db = sqlite3.connect(':memory:', check_same_thread=False)
db.create_function('CONCAT', -1, lambda *a: ''.join('' if v is None else str(v) for v in a))
lock, procedures = threading.Lock(), {}
COLLATION = bytes.fromhex('0904d00034')


def bvarchar(s, size='<B'):
    return struct.pack(size, len(s)) + s.encode('utf-16-le')


def run_batch(sql, params=None):
    proc = re.match(r'\s*CREATE\s+PROC(?:EDURE)?\s+(\S+)\s.*?\bAS\b(.*)', sql, re.S | re.I)
    if proc:
        procedures[proc[1].lower()] = proc[2]
        return None, []
    cur = db.execute(sql, params or {})
    return cur.description, cur.fetchall()


def result(description, rows, done):
    if not description:
        return struct.pack('<BHHQ', done, 0, 0, 0)
    ints = [isinstance(next((r[i] for r in rows if r[i] is not None), None), int) for i in range(len(description))]
    out = b'\x81' + struct.pack('<H', len(description))
    for (name, *_), is_int in zip(description, ints):
        out += struct.pack('<IH', 0, 1) + (b'\x26\x08' if is_int else b'\xe7\x40\x1f' + COLLATION) + bvarchar(name)
    for row in rows:
        out += b'\xd1'
        for v, is_int in zip(row, ints):
            if v is None:
                out += b'\x00' if is_int else b'\xff\xff'
            elif is_int:
                out += struct.pack('<Bq', 8, v)
            else:
                text = str(v).encode('utf-16-le')
                out += struct.pack('<H', len(text)) + text
    return out + struct.pack('<BHHQ', done, 0x10, 0xC1, len(rows))


def rpc(data):
    n, = struct.unpack_from('<H', data)
    name, pos = data[2:2 + 2 * n].decode('utf-16-le'), 4 + 2 * n
    params = {}
    while pos < len(data):
        n = data[pos]
        key = data[pos + 1:pos + 1 + 2 * n].decode('utf-16-le').lstrip('@')
        status, kind, pos = data[pos + 1 + 2 * n], data[pos + 2 + 2 * n], pos + 3 + 2 * n
        if kind == 0x26:
            size = data[pos + 1]
            params[key] = int.from_bytes(data[pos + 2:pos + 2 + size], 'little', signed=True) if size else None
            pos += 2 + size
        else:
            size, = struct.unpack_from('<H', data, pos + 7)
            params[key] = None if size == 0xFFFF else data[pos + 9:pos + 9 + size].decode('utf-16-le')
            pos += 9 + (0 if size == 0xFFFF else size)
        if status & 2:  # a parameter sent as "default" is not supplied
            del params[key]
    return procedures[name.split('.')[-1].lower()], params


class Handler(socketserver.BaseRequestHandler):
    def send(self, data):
        chunks = [data[i:i + 4088] for i in range(0, len(data), 4088)] or [b'']
        for i, chunk in enumerate(chunks):
            last = i == len(chunks) - 1
            self.request.sendall(struct.pack('>BBHHBB', 4, last, len(chunk) + 8, 0, i + 1, 0) + chunk)

    def receive(self):
        data, last = b'', False
        while not last:
            header = self.request.recv(8, socketserver.socket.MSG_WAITALL)
            if len(header) < 8:
                return None, None
            kind, status, size = struct.unpack('>BBH', header[:4])
            data += self.request.recv(size - 8, socketserver.socket.MSG_WAITALL) if size > 8 else b''
            last = status & 1
        return kind, data

    def handle(self):
        while True:
            kind, data = self.receive()
            if kind is None:
                return
            if kind == 0x12:  # PRELOGIN: version 16.0, encryption not supported
                self.send(b'\x00\x00\x0b\x00\x06\x01\x00\x11\x00\x01\xff' + bytes([16, 0, 0, 0, 0, 0, 2]))
            elif kind == 0x10:  # LOGIN7: collation, then LOGINACK and DONE
                ack = b'\x01\x74\x00\x00\x04' + bvarchar('sqlserver.py') + bytes([16, 0, 0, 0])
                self.send(b'\xe3' + struct.pack('<HB', 8, 7) + b'\x05' + COLLATION + b'\x00'
                          + b'\xad' + struct.pack('<H', len(ack)) + ack + struct.pack('<BHHQ', 0xFD, 0, 0, 0))
            elif kind in (0x01, 0x03):
                body, = struct.unpack_from('<I', data)
                done = 0xFD if kind == 0x01 else 0xFE
                try:
                    with lock:
                        call = rpc(data[body:]) if kind == 0x03 else (data[body:].decode('utf-16-le'),)
                        self.send(result(*run_batch(*call), done))
                except Exception as e:
                    text = bvarchar(str(e), '<H') + bvarchar('sqlserver.py') + bvarchar('') + b'\0\0\0\0'
                    self.send(b'\xaa' + struct.pack('<HIBB', len(text) + 6, 50000, 1, 16) + text
                              + struct.pack('<BHHQ', done, 2, 0, 0))


if __name__ == '__main__':
    for script in sys.argv[2:]:
        for batch in re.split(r'^\s*GO\s*$', open(script).read(), flags=re.M | re.I):
            run_batch(batch)
    socketserver.ThreadingTCPServer.allow_reuse_address = True
    socketserver.ThreadingTCPServer(('127.0.0.1', int(sys.argv[1])), Handler).serve_forever()
