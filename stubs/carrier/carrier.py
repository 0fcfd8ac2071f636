#!/usr/bin/env python3
"""Stand-in for the carrier's REST booking and tracking services, which can't be reached here.

An HTTP proxy on 127.0.0.1: it answers CONNECT, takes the tunnel over with TLS using the certificate
it is given for the carrier's host, and serves POST at the booking and tracking paths of Helper.
Shipments live in memory for the process's life, after those of envios.json beside this file.

Usage: carrier.py CERT KEY PORTFILE (writes the port it listens on to PORTFILE once it listens).
"""
import base64
import json
import os
import random
import ssl
import sys
import threading
from datetime import datetime
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

BOOKING_PATH = "/wsps/apiRestGrabacionEnviok8s/json/grabacionEnvio"
TRACKING_PATH = "/wspsc/apiRestSeguimientoEnviosk8s/json/seguimientoEnvio"
# Fields of the stored request that the tracking answer returns under the same names.
TRACKED_FIELDS = ("ref", "refCliente", "fecha", "codRte", "nomRte", "nifRte", "dirRte", "pobRte",
                  "codPosNacRte", "paisISORte", "codPosIntRte", "contacRte", "telefRte", "emailRte",
                  "codDest", "nomDest", "nifDest", "dirDest", "pobDest", "codPosNacDest", "paisISODest",
                  "codPosIntDest", "contacDest", "telefDest", "emailDest", "contacOtrs", "telefOtrs",
                  "emailOtrs", "observac", "numBultos", "kilos", "volumen", "alto", "largo", "ancho",
                  "producto", "portes", "reembolso", "entrSabado", "seguro")

with open(os.path.join(os.path.dirname(os.path.abspath(__file__)), "envios.json"), encoding="utf-8") as f:
    SHIPMENTS = json.load(f)
LOCK = threading.Lock()
STATE_FIELDS = ("codEstado", "descEstado", "fechaEstado", "horaEstado")


def book(req):
    if not req.get("nomDest"):
        return {"codigoRetorno": 1, "mensajeRetorno": "Campo obligatorio vacio: nomDest"}
    if not req.get("codPosNacDest") and not req.get("codPosIntDest"):
        return {"codigoRetorno": 2, "mensajeRetorno": "Campo obligatorio vacio: codPosNacDest o codPosIntDest"}
    with LOCK:
        number = str(random.randrange(10**15, 10**16))
        while any(s["numEnvio"] == number for s in SHIPMENTS):
            number = str(random.randrange(10**15, 10**16))
        # Packages are numbered and listed by their orden, whatever order they were sent in.
        bultos = sorted(req.get("listaBultos") or [], key=lambda b: int(b.get("orden") or 0))
        packages = [dict(b, codUnico=f"{number}{i:03d}") for i, b in enumerate(bultos, 1)]
        now = datetime.now()
        state = {"codEstado": "1", "descEstado": "ENVIO REGISTADO", "fechaEstado": now.strftime("%Y%m%d"),
                 "horaEstado": now.strftime("%H:%M"), "codIncEstado": "", "descIncEstado": ""}
        SHIPMENTS.append(dict(req, numEnvio=number, listaBultos=packages, estadoEnvios=[state]))
    label = f"{number} {req['nomDest']} {req.get('codPosNacDest') or req.get('codPosIntDest')} {len(packages)}"
    return {"codigoRetorno": 0, "mensajeRetorno": "", "datosResultado": number,
            "listaBultos": [{"orden": b.get("orden"), "codUnico": b["codUnico"]} for b in packages],
            "etiqueta": [{"etiqueta1": base64.b64encode(label.encode()).decode()}]}


def track(req):
    dato = req.get("dato")
    with LOCK:
        found = next((s for s in SHIPMENTS if s.get("solicitante") == req.get("codigoCliente")
                      and dato in (s["numEnvio"], s.get("ref"))), None)
    if found is None:
        return {"error": 1, "mensajeError": f"Envio no encontrado: {dato}"}
    last = {k: found["estadoEnvios"][-1][k] for k in STATE_FIELDS}
    answer = {k: found.get(k, "") for k in TRACKED_FIELDS}
    answer.update(last, error=0, mensajeError="", numEnvio=found["numEnvio"], estadoEnvios=found["estadoEnvios"],
                  bultoSeguimiento=[dict(b, **last, referencia=found.get("ref")) for b in found["listaBultos"]])
    return answer


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def do_CONNECT(self):
        self.send_response(200)
        self.end_headers()
        # From here on the same connection speaks HTTPS to the client, as the carrier's host.
        self.connection = self.server.tls.wrap_socket(self.connection, server_side=True)
        self.rfile = self.connection.makefile("rb")
        self.wfile = self.connection.makefile("wb")
        self.close_connection = False

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length") or 0))
        if not (self.headers.get("Authorization") or "").startswith("Basic "):
            return self.answer(401, b"")
        path = self.path.split("?")[0]
        if path not in (BOOKING_PATH, TRACKING_PATH):
            return self.answer(404, b"")
        req = json.loads(body or b"{}")
        result = book(req) if path == BOOKING_PATH else track(req)
        self.answer(200, json.dumps(result).encode(), "application/json")

    def log_message(self, format, *args):
        pass

    def answer(self, status, body, content_type="text/plain"):
        self.send_response(status)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


def main():
    cert, key, portfile = sys.argv[1:4]
    server = ThreadingHTTPServer(("127.0.0.1", 0), Handler)
    server.tls = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    server.tls.load_cert_chain(cert, key)
    with open(portfile, "w") as f:
        f.write(str(server.server_address[1]))
    server.serve_forever()


if __name__ == "__main__":
    main()
