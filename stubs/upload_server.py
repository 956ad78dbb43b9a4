"""Stand-in for the statistics server behind SendData: listens on 127.0.0.1, saves each POST body
as a new file in a folder and answers "1", which SendData takes as accepted.

Usage: python3 stubs/upload_server.py <port> <folder>
"""
import http.server
import os
import sys
import uuid


class UploadHandler(http.server.BaseHTTPRequestHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        with open(os.path.join(self.server.folder, uuid.uuid4().hex + ".sd"), "wb") as f:
            f.write(body)
        self.send_response(200)
        self.send_header("Content-Length", "1")
        self.end_headers()
        self.wfile.write(b"1")


if __name__ == "__main__":
    server = http.server.HTTPServer(("127.0.0.1", int(sys.argv[1])), UploadHandler)
    server.folder = sys.argv[2]
    os.makedirs(server.folder, exist_ok=True)
    server.serve_forever()
