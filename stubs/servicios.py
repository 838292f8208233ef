#!/usr/bin/env python3
# Stand-in local para los dos servicios que VIGIA WS consulta y que no se alcanzan desde aqui:
# el servicio de token (POST .../oauth2/v2/client_credentials/get_token) y el de actualizacion
# Previred (POST .../webscraping/datosprevired). No es el servicio real: en lugar del scraping y
# de la base de datos lee un archivo de indicadores y lo compara con lo que guardo la ultima vez.
# Uso: servicios.py PUERTO [CLIENTE.json]   (PUERTO 0: uno libre, que imprime)
import json, os, secrets, sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

AQUI = os.path.dirname(os.path.abspath(__file__))
CLIENTE = sys.argv[2] if len(sys.argv) > 2 else os.path.join(AQUI, "cliente.json")
INDICADORES = os.path.join(AQUI, "indicadores.json")
CAMPOS = ("clientId", "clientSecret", "userId", "userPassword")
tokens, guardados = set(), {}


class Servicios(BaseHTTPRequestHandler):
    def responder(self, estado, cuerpo=None):
        datos = b"" if cuerpo is None else json.dumps(cuerpo, separators=(",", ":")).encode()
        self.send_response(estado)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(datos)))
        self.end_headers()
        self.wfile.write(datos)

    def do_POST(self):
        largo = int(self.headers.get("Content-Length") or 0)
        cuerpo = self.rfile.read(largo)
        if self.path.endswith("/oauth2/v2/client_credentials/get_token"):
            self.token(cuerpo)
        elif self.path.endswith("/webscraping/datosprevired"):
            self.previred()
        else:
            self.responder(404)

    def token(self, cuerpo):
        try:
            pedido = json.loads(cuerpo)
            with open(CLIENTE) as archivo:
                cliente = json.load(archivo)
            valido = all(pedido.get(c) == cliente.get(c) for c in CAMPOS)
        except (ValueError, AttributeError, OSError):
            valido = False
        if not valido:
            return self.responder(401)
        nuevo = secrets.token_urlsafe(24)
        tokens.add(nuevo)
        self.responder(200, {"bearer_token": nuevo})

    def previred(self):
        tipo, _, token = (self.headers.get("Authorization") or "").partition(" ")
        if tipo != "Bearer" or token not in tokens:
            return self.responder(401)
        try:
            with open(INDICADORES) as archivo:
                indicadores = json.load(archivo)
        except (ValueError, OSError):
            return self.responder(200, {"estado": "ERROR"})
        if indicadores == guardados.get("ultimo"):
            return self.responder(200, {"estado": "NO ACTUALIZADO"})
        guardados["ultimo"] = indicadores
        self.responder(200, {"estado": "ACTUALIZADO", "indicadores": indicadores})


if __name__ == "__main__":
    servidor = ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Servicios)
    print(servidor.server_address[1], flush=True)
    servidor.serve_forever()
