#!/usr/bin/env python3
"""Stand-in for the two sites BrabeTra reads, jobfeed.example (the app's
server, /app/*.xml) and jobfeeds.example (the job-ad RSS feeds). It is an HTTP
proxy on 127.0.0.1: the program reaches it through http_proxy, so its URLs
stay as they are. Prints its port on the first line of its output."""
import os, re, sys, xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import unquote, urlsplit

HERE = os.path.dirname(os.path.abspath(__file__))


def feed(slug):
    """The RSS of ads.xml with only the items that have <category domain="slug">."""
    tree = ET.parse(os.path.join(HERE, "ads.xml"))
    channel = tree.getroot().find("channel")
    for item in channel.findall("item"):
        if slug not in [c.get("domain") for c in item.findall("category")]:
            channel.remove(item)
    return ET.tostring(tree.getroot(), encoding="utf-8", xml_declaration=True)


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        host = (url.hostname or self.headers.get("Host", "")).split(":")[0]
        app = re.fullmatch(r"/app/([\w.-]+)", url.path)
        category = re.fullmatch(r"/category/(?:.*/)?([^/]+)/feed/?", url.path)
        body = None
        if host == "jobfeed.example" and app and os.path.isfile(os.path.join(HERE, "app", app.group(1))):
            with open(os.path.join(HERE, "app", app.group(1)), "rb") as f:
                body = f.read()
        elif host == "jobfeeds.example" and category:
            body = feed(unquote(category.group(1)))
        if body is None:
            self.send_error(404)
            return
        self.send_response(200)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, *args):
        pass


if __name__ == "__main__":
    server = ThreadingHTTPServer(("127.0.0.1", 0), Handler)
    print(server.server_address[1], flush=True)
    server.serve_forever()
