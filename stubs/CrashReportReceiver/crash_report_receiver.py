#!/usr/bin/env python3
# Stand-in for the crash-report server, which is not available here. It takes the reports that
# the program's UnhandledExceptionHandler sends (HTTP GET to /scoutSubmit.asp with Description,
# Extra, Email, ScoutUserName, ScoutProject, ScoutArea, ForceNewBug), appends each one to a file
# and answers <Success>...</Success>, or <Error>...</Error> when it cannot keep the report.
#
#   python3 crash_report_receiver.py [--port 8765] [--file crash-reports.txt]
#
# It listens on 127.0.0.1 only and prints "listening on <port>" once ready (--port 0 picks a
# free port).
import argparse
import datetime
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qs, urlparse

FIELDS = ("Description", "Extra", "Email", "ScoutUserName", "ScoutProject", "ScoutArea", "ForceNewBug")


class ReportHandler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlparse(self.path)
        if url.path != "/scoutSubmit.asp":
            self.send_error(404)
            return
        query = parse_qs(url.query, keep_blank_values=True)
        lines = ["=== " + datetime.datetime.now().isoformat()]
        for name in FIELDS:
            if name in query:
                lines.append("%s: %s" % (name, query[name][0]))
        try:
            with open(self.server.report_file, "a", encoding="utf-8") as f:
                f.write("\n".join(lines) + "\n\n")
        except OSError as e:
            self.answer("<Error>The report could not be stored (%s).</Error>" % e.strerror)
            return
        self.answer("<Success>Thank you. Your error report was received.</Success>")

    def answer(self, text):
        body = text.encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, format, *args):
        pass


def main():
    parser = argparse.ArgumentParser(description="Local stand-in for the crash-report server.")
    parser.add_argument("--port", type=int, default=8765)
    parser.add_argument("--file", default="crash-reports.txt")
    args = parser.parse_args()
    server = HTTPServer(("127.0.0.1", args.port), ReportHandler)
    server.report_file = args.file
    print("listening on %d" % server.server_address[1], flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
