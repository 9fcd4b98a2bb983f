#!/usr/bin/python3
"""Stand-in for the SMTP server the e-mail code names (smtp.gmail.com:587), for tests and tries.

Not a mail server: it listens on 127.0.0.1:587 with Debian's python3-aiosmtpd, offers STARTTLS
with a throwaway self-signed certificate made at start (TLS 1.0 allowed at OpenSSL security
level 0, the most Mono's SmtpClient negotiates), accepts any AUTH login as a sign-in stand-in,
and stores each message it receives, whole, as a file in the folder named on its command line.
It delivers nothing. Prints "ready" once it listens; stops on SIGTERM or SIGINT.

    /usr/bin/python3 stubs/smtp/smtp_server.py FOLDER
"""
import os
import signal
import ssl
import subprocess
import sys
import tempfile
import threading
import uuid

from aiosmtpd.controller import Controller
from aiosmtpd.smtp import AuthResult


class StoreHandler:
    def __init__(self, folder):
        self.folder = folder

    async def handle_DATA(self, server, session, envelope):
        name = os.path.join(self.folder, uuid.uuid4().hex + ".eml")
        with open(name + ".part", "wb") as f:
            f.write(envelope.original_content)
        os.rename(name + ".part", name)
        return "250 OK"


def accept_any_login(server, session, envelope, mechanism, auth_data):
    return AuthResult(success=True)


def tls_context(workdir):
    cert, key = os.path.join(workdir, "cert.pem"), os.path.join(workdir, "key.pem")
    subprocess.run(["openssl", "req", "-x509", "-newkey", "rsa:2048", "-nodes", "-days", "1",
                    "-subj", "/CN=smtp.gmail.com", "-keyout", key, "-out", cert],
                   check=True, capture_output=True)
    ctx = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    ctx.minimum_version = ssl.TLSVersion.TLSv1
    ctx.set_ciphers("DEFAULT:@SECLEVEL=0")
    ctx.load_cert_chain(cert, key)
    return ctx


def main():
    folder = sys.argv[1]
    os.makedirs(folder, exist_ok=True)
    with tempfile.TemporaryDirectory() as workdir:
        controller = Controller(StoreHandler(folder), hostname="127.0.0.1", port=587,
                                tls_context=tls_context(workdir), require_starttls=False,
                                auth_require_tls=False, authenticator=accept_any_login)
        controller.start()
        stop = threading.Event()
        signal.signal(signal.SIGTERM, lambda *_: stop.set())
        signal.signal(signal.SIGINT, lambda *_: stop.set())
        print("ready", flush=True)
        stop.wait()
        controller.stop()


if __name__ == "__main__":
    main()
