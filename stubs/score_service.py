# Stand-in for the score-service web API (www.score-service.example), which can't be had here.
# It answers GET /ip.php with the address the request came from, as plain text; requests come
# in proxy form (http_proxy=http://127.0.0.1:PORT). Usage: python3 stubs/score_service.py PORT
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import urlsplit


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        if urlsplit(self.path).path != "/ip.php":
            self.send_error(404)
            return
        body = self.client_address[0].encode()
        self.send_response(200)
        self.send_header("Content-Type", "text/plain")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


HTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
