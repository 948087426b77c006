#!/usr/bin/env python3
"""Stand-in for the vendor's licence, statistics and shop server, not the real one.

Serves both programs on 127.0.0.1: iDAT posts to /client/app/<name> (and
/client/userInfo/sendUseNum), DAT to /Api/<name>. getAuth is always refused
(403, empty answer), getFakaLink answers the address of a shop page on this
server, every other name answers "ok". Every request is printed with its form.
Start: python3 stubs/server.py [port]     (default 8765, as the App.config files say)
"""
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qsl

PORT = int(sys.argv[1]) if len(sys.argv) > 1 else 8765


class Handler(BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'

    def answer(self, status, text):
        data = text.encode('utf-8')
        self.send_response(status)
        self.send_header('Content-Type', 'text/plain; charset=utf-8')
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get('Content-Length') or 0))
        print('POST', self.path, dict(parse_qsl(body.decode('utf-8'), keep_blank_values=True)), flush=True)
        name = self.path.rsplit('/', 1)[-1]
        if name == 'getAuth':
            self.answer(403, '')
        elif name == 'getFakaLink':
            self.answer(200, 'http://127.0.0.1:%d/shop' % PORT)
        else:
            self.answer(200, 'ok')

    def do_GET(self):
        print('GET', self.path, flush=True)
        self.answer(200, 'shop page (stand-in)')

    def log_message(self, *args):
        pass


ThreadingHTTPServer(('127.0.0.1', PORT), Handler).serve_forever()
