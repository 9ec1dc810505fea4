# Test FTP server: ftpserver.py PORT ROOT USER PASSWORD; prints "listening PORT" once it accepts connections.
import logging, os, sys
from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer


class Handler(FTPHandler):
    auth_failed_timeout = 0  # answer a wrong password at once

    def ftp_SIZE(self, path):
        # Stock pyftpdlib refuses SIZE in ASCII mode, which is the mode FtpWebRequest asks it in.
        saved, self._current_type = self._current_type, 'i'
        try:
            return FTPHandler.ftp_SIZE(self, path)
        finally:
            self._current_type = saved


logging.basicConfig(level=logging.DEBUG if os.environ.get("FTP_DEBUG") else logging.WARNING)
port, root, user, password = int(sys.argv[1]), sys.argv[2], sys.argv[3], sys.argv[4]
auth = DummyAuthorizer()
auth.add_user(user, password, root, perm="elradfmwMT")
Handler.authorizer = auth
server = FTPServer(("127.0.0.1", port), Handler)
print("listening", port, flush=True)
server.serve_forever()
