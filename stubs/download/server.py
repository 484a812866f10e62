# 作者のサイト http://download.example/ の代用品 (stand-in)。127.0.0.1 だけで待ち受け、
# 要求されたアドレスのパスで site/ (または引数のフォルダ) のファイルを返す静的ファイルサーバー。
# プログラムには http_proxy=http://127.0.0.1:PORT で届く。
# 使い方: python3 server.py PORT [FOLDER]
import http.server
import os
import sys
import urllib.parse

root = sys.argv[2] if len(sys.argv) > 2 else os.path.join(os.path.dirname(os.path.abspath(__file__)), 'site')


class Handler(http.server.SimpleHTTPRequestHandler):
    def __init__(self, *args, **kwargs):
        super().__init__(*args, directory=root, **kwargs)

    def translate_path(self, path):
        # プロキシとしての要求は http://download.example/... の形で来る
        return super().translate_path(urllib.parse.urlsplit(path).path)


http.server.ThreadingHTTPServer(('127.0.0.1', int(sys.argv[1])), Handler).serve_forever()
