#!/usr/bin/env python3
"""Stand-in for the three HTTPS servers the client calls by name:

  www.pod-server.example  the program's own back end (AppConfig.ServerBase): sign-in,
                          password change, task publish/search/cancel, CDK redeem, licence check
  www.evdefen.example     the platform list (PlcmServer.BaseUrl)
  www.dianxiaomi.com      the shop platform: shop sign-in, userIn.json/userInfo.json,
                          category search, video upload

One process answers all three by the Host header. It starts from seed.json, keeps its running
state in state/state.json (untracked) and uploaded files in state/files/, and answers each
request from that state. Accounts are unpaid (trial); the CDK and licence routes always refuse.
Standard library only.
"""
import json
import os
import secrets
import ssl
import sys
import threading
import time
import urllib.parse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

HERE = os.path.dirname(os.path.abspath(__file__))
STATE_DIR = os.path.join(HERE, "state")
STATE_FILE = os.path.join(STATE_DIR, "state.json")
FILES_DIR = os.path.join(STATE_DIR, "files")
LOCK = threading.Lock()


def load_state():
    os.makedirs(FILES_DIR, exist_ok=True)
    src = STATE_FILE if os.path.exists(STATE_FILE) else os.path.join(HERE, "seed.json")
    with open(src, encoding="utf-8") as f:
        return json.load(f)


STATE = load_state()


def save_state():
    tmp = STATE_FILE + ".tmp"
    with open(tmp, "w", encoding="utf-8") as f:
        json.dump(STATE, f, ensure_ascii=False, indent=1)
    os.replace(tmp, STATE_FILE)


def public_task(t):
    return {k: v for k, v in t.items() if k != "Data"}


def now_text():
    return time.strftime("%Y-%m-%d %H:%M:%S")


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    # ---- plumbing ----
    def log_message(self, fmt, *args):
        sys.stderr.write("%s %s %s\n" % (now_text(), self.headers.get("Host", ""), fmt % args))

    def host(self):
        return (self.headers.get("Host") or "").split(":")[0].lower()

    def raw_body(self):
        n = int(self.headers.get("Content-Length") or 0)
        return self.rfile.read(n) if n > 0 else b""

    def params(self):
        """JSON body, form body and query string merged into one dict."""
        out = dict(urllib.parse.parse_qsl(urllib.parse.urlsplit(self.path).query))
        body = self.raw_body()
        if body:
            text = body.decode("utf-8", "replace").strip()
            if text.startswith("{"):
                try:
                    out.update(json.loads(text))
                except ValueError:
                    pass
            else:
                out.update(urllib.parse.parse_qsl(text))
        return out

    def send_json(self, obj, status=200, headers=None):
        data = json.dumps(obj, ensure_ascii=False).encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        for k, v in (headers or {}).items():
            self.send_header(k, v)
        self.end_headers()
        self.wfile.write(data)

    def route(self):
        path = urllib.parse.urlsplit(self.path).path
        table = {"www.pod-server.example": self.pod,
                 "www.evdefen.example": self.evdefen,
                 "www.dianxiaomi.com": self.dxm}.get(self.host())
        if table is None:
            self.send_json({"msg": "unknown host"}, 404)
            return
        with LOCK:
            table(path)

    def do_GET(self):
        self.route()

    def do_POST(self):
        self.route()

    # ---- www.pod-server.example ----
    def account_by_uid(self, p):
        uid = p.get("uid") or self.headers.get("X-Uid") or 0
        try:
            uid = int(uid)
        except (TypeError, ValueError):
            return None
        return next((a for a in STATE["pod"]["accounts"] if a["id"] == uid), None)

    def pod(self, path):
        p = self.params()
        pod = STATE["pod"]
        if path == "/api/user/login":
            a = next((a for a in pod["accounts"] if a["zh"] == p.get("zh")), None)
            if a is None:
                return self.send_json({"ok": False, "msg": "账号不存在"})
            if a["pass"] != p.get("pass"):
                return self.send_json({"ok": False, "msg": "密码错误"})
            a["mcode"] = p.get("mcode") or a.get("mcode", "")
            save_state()
            user = {k: v for k, v in a.items() if k != "pass"}
            return self.send_json({"ok": True, "msg": "登录成功", "user": user})
        a = self.account_by_uid(p)
        if a is None:
            if path == "/api/task/search":
                return self.send_json([])
            return self.send_json({"ok": False, "status": "fail", "zt": "失败", "msg": "未登录或账号不存在"})
        if path == "/api/user/changepass":
            if a["pass"] != p.get("oldpass"):
                return self.send_json({"zt": "修改失败", "msg": "原密码错误"})
            if len(p.get("newpass") or "") < 6:
                return self.send_json({"zt": "修改失败", "msg": "新密码至少6位"})
            a["pass"] = p["newpass"]
            save_state()
            return self.send_json({"zt": "修改成功", "msg": "密码已修改"})
        if path == "/api/task/add":
            tid = pod["next_task"]
            pod["next_task"] = tid + 1
            t = {"TaskId": tid, "Uid": a["id"], "Title": p.get("title") or "",
                 "Description": p.get("description") or "",
                 "Remarks": "RW%s%06d" % (time.strftime("%Y%m%d"), tid),
                 "Status": 0, "AddTime": now_text(), "Rwbh": p.get("rwbh") or "",
                 "Data": p.get("data") or ""}
            pod["tasks"].append(t)
            save_state()
            return self.send_json({"zt": "发布成功", "msg": "任务已发布", "tasl": public_task(t)})
        if path == "/api/task/search":
            frm, to, rem = (p.get("from") or "")[:10], (p.get("to") or "")[:10], p.get("remarks") or ""
            out = [t for t in pod["tasks"] if t["Uid"] == a["id"]
                   and (not rem or t["Remarks"] == rem)
                   and (not frm or t["AddTime"][:10] >= frm)
                   and (not to or t["AddTime"][:10] <= to)]
            return self.send_json([public_task(t) for t in sorted(out, key=lambda t: -t["TaskId"])])
        if path == "/api/task/cancel":
            t = next((t for t in pod["tasks"] if str(t["TaskId"]) == str(p.get("id"))
                      and t["Uid"] == a["id"]), None)
            if t is None:
                return self.send_json({"zt": "取消失败", "msg": "任务不存在"})
            if t["Status"] != 0:
                return self.send_json({"zt": "取消失败", "msg": "任务已结束，不能取消"})
            t["Status"] = 2
            save_state()
            return self.send_json({"zt": "取消成功", "msg": "任务已取消", "tasl": public_task(t)})
        if path == "/api/cdk/redeem":
            return self.send_json({"status": "fail", "msg": "兑换码无效：试用账号，未开通付费"})
        if path == "/api/licence/check":
            return self.send_json({"ok": False, "msg": "未授权：试用账号，未开通付费"})
        return self.send_json({"msg": "not found"}, 404)

    # ---- www.evdefen.example ----
    def evdefen(self, path):
        if path.rstrip("/") != "/api/v1/pub/plcm/list":
            return self.send_json({"success": False, "message": "not found"}, 404)
        uid = self.headers.get("X-UID") or ""
        if not any(str(a["id"]) == uid for a in STATE["pod"]["accounts"]):
            return self.send_json({"success": False, "message": "未登录"})
        content = json.dumps({"platforms": STATE["evdefen"]["platforms"]}, ensure_ascii=False)
        return self.send_json({"success": True, "message": "", "data": {"content": content}})

    # ---- www.dianxiaomi.com ----
    def dxm_account(self):
        c = self.headers.get("Cookie") or ""
        for part in c.split(";"):
            k, _, v = part.strip().partition("=")
            if k == "dxm_sid" and v in STATE["dxm"]["sessions"]:
                name = STATE["dxm"]["sessions"][v]
                return next((a for a in STATE["dxm"]["accounts"] if a["account"] == name), None)
        return None

    def dxm(self, path):
        d = STATE["dxm"]
        if path == "/api/login.json":
            p = self.params()
            a = next((a for a in d["accounts"] if a["account"] == p.get("account")), None)
            if a is None or a["password"] != p.get("password"):
                return self.send_json({"code": 1, "msg": "账号或密码错误"})
            sid = secrets.token_hex(16)
            d["sessions"][sid] = a["account"]
            save_state()
            return self.send_json({"code": 0, "msg": "登录成功"},
                                  headers={"Set-Cookie": "dxm_sid=%s; Path=/; HttpOnly" % sid})
        a = self.dxm_account()
        if a is None:
            self.raw_body()
            return self.send_json({"code": -1, "msg": "未登录或登录已失效"})
        if path in ("/api/userIn.json", "/api/userInfo.json"):
            return self.send_json({"code": 0, "msg": "", "data": {"account": a["account"],
                                                                   "branchesInfo": a["branchesInfo"]}})
        if path == "/api/category/search.json":
            kw = (self.params().get("keyword") or "").strip()
            found = [c for c in d["categories"] if kw and kw in c["catName"]]
            return self.send_json({"code": 0, "msg": "", "msgCode": "", "data": found})
        if path == "/api/video/upload.json":
            name = urllib.parse.unquote(self.headers.get("X-File-Name") or "video")
            vid = "V%06d" % d["next_video"]
            d["next_video"] += 1
            n = int(self.headers.get("Content-Length") or 0)
            size = 0
            with open(os.path.join(FILES_DIR, vid), "wb") as f:
                while size < n:
                    chunk = self.rfile.read(min(65536, n - size))
                    if not chunk:
                        break
                    f.write(chunk)
                    size += len(chunk)
            url = "https://www.dianxiaomi.com/api/video/" + vid
            d["videos"][vid] = {"name": name, "size": size, "account": a["account"], "url": url}
            save_state()
            return self.send_json({"code": 0, "msg": "", "data": {"videoId": vid, "url": url}})
        return self.send_json({"code": 404, "msg": "not found"}, 404)


def main():
    cert, key = sys.argv[1], sys.argv[2]
    port = int(sys.argv[3]) if len(sys.argv) > 3 else 443
    httpd = ThreadingHTTPServer(("127.0.0.1", port), Handler)
    ctx = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    ctx.load_cert_chain(cert, key)
    httpd.socket = ctx.wrap_socket(httpd.socket, server_side=True)
    httpd.serve_forever()


if __name__ == "__main__":
    main()
