#!/usr/bin/env python3
"""Stand-in for the meal web service that the client reaches at the setting OlderMealServiceUrl.

The real service can't be had here. This one answers the four calls that Interface/OlderManager.cs
posts (getWorkerInfo, getMealInfo, mealConfirm, writeCard) from the data in meal_data.json:
the request is the form field ParamsJson, the reply is an XML document whose root element holds
the reply's JSON. Every call checks the token (MD5 of the secret) and the operator account.

    python3 stubs/meal_service.py [--port N] [--data FILE]

The port defaults to the one in src/App.config; with --port 0 a free port is taken. The first
line printed is "listening on 127.0.0.1:PORT".
"""
import argparse
import hashlib
import json
import os
import re
import threading
import urllib.parse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.sax.saxutils import escape

HERE = os.path.dirname(os.path.abspath(__file__))


def fail(message):
    return {"result": "false", "message": message}


class MealService:
    def __init__(self, data):
        self.token = hashlib.md5(data["secret"].encode("utf-8")).hexdigest()
        self.operators = {o["account"]: o for o in data["operators"]}
        self.residents = {r["olderid"]: r for r in data["residents"]}
        self.orders = data["orders"]
        self.confirmed = set()
        self.lock = threading.Lock()

    def check(self, account, token):
        if token != self.token:
            return "鉴权失败，token无效"
        if account not in self.operators:
            return "操作员账号不存在"
        return None

    def getWorkerInfo(self, req):
        error = self.check(req.get("UserName"), req.get("token"))
        if error:
            return fail(error)
        operator = self.operators[req["UserName"]]
        if operator["password"] != req.get("Password"):
            return fail("密码错误")
        return {"result": "true", "message": "",
                "content": [{k: operator[k] for k in ("name", "departmentname", "departid")}]}

    def getMealInfo(self, req):
        error = self.check(req.get("useraccount"), req.get("token"))
        if error:
            return fail(error)
        resident = self.residents.get(req.get("olderid"))
        if resident is None:
            return fail("未找到该老人")
        with self.lock:
            order = next((o for o in self.orders if o["olderid"] == resident["olderid"]
                          and o["orderid"] not in self.confirmed), None)
        if order is None:
            return fail("该老人今日没有待取的餐")
        dishes = [dict(d, orderid=order["orderid"], isfree=order["isfree"]) for d in order["dishes"]]
        reply = {"result": "true", "message": "", "orderid": order["orderid"], "isfree": order["isfree"],
                 "content": dishes}
        reply.update({k: resident[k] for k in ("oldername", "sex", "level", "taboo", "headimg")})
        return reply

    def mealConfirm(self, req):
        items = req.get("comformlist") or []
        known = {o["orderid"] for o in self.orders}
        for item in items:
            error = self.check(item.get("useraccount"), item.get("token"))
            if error:
                return fail(error)
            if item.get("orderid") not in known:
                return fail("订单不存在：%s" % item.get("orderid"))
        with self.lock:
            self.confirmed.update(item["orderid"] for item in items)
        return {"result": "true", "message": "已确认%d份" % len(items)}

    def writeCard(self, req):
        error = self.check(req.get("useraccount"), req.get("token"))
        if error:
            return fail(error)
        fields = ("olderid", "oldername", "old", "sex", "level", "buildno", "roomno", "bedno", "spell")
        content = [{k: r[k] for k in fields} for r in self.residents.values() if r["departid"] == req.get("departid")]
        return {"result": "true", "message": "", "content": content}


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"
    calls = ("getWorkerInfo", "getMealInfo", "mealConfirm", "writeCard")

    def do_POST(self):
        path = urllib.parse.urlsplit(self.path).path
        call = path.rsplit("/", 1)[-1]
        body = self.rfile.read(int(self.headers.get("Content-Length") or 0)).decode("utf-8")
        if path != "%s/%s" % (self.server.base_path, call) or call not in self.calls:
            return self.reply(404, "text/plain; charset=utf-8", "no such call")
        try:
            req = json.loads(urllib.parse.parse_qs(body, keep_blank_values=True)["ParamsJson"][0])
        except (KeyError, ValueError):
            return self.reply(400, "text/plain; charset=utf-8", "ParamsJson is missing or not JSON")
        answer = json.dumps(getattr(self.server.service, call)(req), ensure_ascii=False)
        xml = '<?xml version="1.0" encoding="utf-8"?>\n<string xmlns="http://tempuri.org/">%s</string>' % escape(answer)
        self.reply(200, "text/xml; charset=utf-8", xml)

    def reply(self, status, content_type, text):
        data = text.encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def log_message(self, format, *args):
        pass


def configured_url():
    with open(os.path.join(HERE, "..", "src", "App.config"), encoding="utf-8") as f:
        return re.search(r'key="OlderMealServiceUrl"\s+value="([^"]+)"', f.read()).group(1)


def main():
    url = urllib.parse.urlsplit(configured_url())
    parser = argparse.ArgumentParser(description="Stand-in for the meal web service")
    parser.add_argument("--port", type=int, default=url.port)
    parser.add_argument("--data", default=os.path.join(HERE, "meal_data.json"))
    args = parser.parse_args()
    with open(args.data, encoding="utf-8") as f:
        service = MealService(json.load(f))
    server = ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
    server.service = service
    server.base_path = url.path.rstrip("/")
    print("listening on 127.0.0.1:%d" % server.server_address[1], flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
