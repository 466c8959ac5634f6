#!/usr/bin/env python3
# Stand-in for the game's web servers (the update check, the big-sale flag, the more-games list and its icons),
# which can't be had here. It serves stubs/www by the request's path, whatever the host, as an HTTP proxy on a
# free loopback port, and runs the command given after it with http_proxy pointing at it.
# Use: python3 stubs/server.py CMD [ARG...]; exits with the command's code.
import http.server, os, subprocess, sys, threading, urllib.parse

www = os.path.join(os.path.dirname(os.path.abspath(__file__)), 'www')

class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        path = os.path.join(www, os.path.basename(urllib.parse.urlsplit(self.path).path))
        if not os.path.isfile(path):
            self.send_error(404)
            return
        data = open(path, 'rb').read()
        self.send_response(200)
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def log_message(self, *args):
        pass

server = http.server.ThreadingHTTPServer(('127.0.0.1', 0), Handler)
threading.Thread(target=server.serve_forever, daemon=True).start()
env = dict(os.environ, http_proxy='http://127.0.0.1:%d' % server.server_port)
sys.exit(subprocess.run(sys.argv[1:], env=env).returncode)
