#!/usr/bin/python3
"""Stand-in mail server for the e-mail window: Debian's aiosmtpd on localhost:25 with STARTTLS and
a login check (LOGIN/PLAIN), saving each message into a Maildir. It makes a self-signed certificate
for localhost once and has Mono trust it (needs root and ca-certificates-mono).
Usage: mailserver.py MAILDIR [--user rf4432@example.com] [--password secret]"""
import argparse
import os
import signal
import ssl
import subprocess

from aiosmtpd.controller import Controller
from aiosmtpd.handlers import Mailbox
from aiosmtpd.smtp import AuthResult, LoginPassword

parser = argparse.ArgumentParser()
parser.add_argument("maildir")
parser.add_argument("--user", default="rf4432@example.com")
parser.add_argument("--password", default="secret")
args = parser.parse_args()

cert = "/usr/local/share/ca-certificates/rf4432-mail-localhost.crt"
key = "/etc/ssl/private/rf4432-mail-localhost.key"
if not os.path.exists(cert) or not os.path.exists(key):
    subprocess.run(["openssl", "req", "-x509", "-newkey", "rsa:2048", "-nodes", "-days", "3650",
                    "-subj", "/CN=localhost", "-addext", "subjectAltName=DNS:localhost",
                    "-keyout", key, "-out", cert], check=True, capture_output=True)
    subprocess.run(["update-ca-certificates"], check=True, capture_output=True)

context = ssl.create_default_context(ssl.Purpose.CLIENT_AUTH)
context.load_cert_chain(cert, key)
context.set_ciphers("DEFAULT:@SECLEVEL=0")


def authenticator(server, session, envelope, mechanism, auth_data):
    ok = (isinstance(auth_data, LoginPassword) and auth_data.login.decode() == args.user
          and auth_data.password.decode() == args.password)
    return AuthResult(success=ok, handled=False)


controller = Controller(Mailbox(args.maildir), hostname="localhost", port=25, tls_context=context,
                        require_starttls=True, authenticator=authenticator)
controller.start()
print("mail stand-in on localhost:25, account %s, Maildir %s" % (args.user, args.maildir), flush=True)
signal.sigwait([signal.SIGINT, signal.SIGTERM])
controller.stop()
