#!/usr/bin/env python3
# Stand-in for the MSN network: plays an MSN server on 127.0.0.1:1863 that sends one MSNP
# message or status line to a client (connected here to itself), so that a raw-socket sniffer
# on this machine sees real packets on loopback. The data goes in two sends, so that it is split
# across packets.
#   msn_server.py MSG <account> <text> [<content type>]   (a MIME payload, text/plain by default)
#   msn_server.py NLN BSY <account>   |   ILN 1 AWY <account>   |   FLN <account>   (sent as the line)
import socket
import sys
import time

args = sys.argv[1:]
if args[0] == 'MSG':
    ctype = args[3] if len(args) > 3 else 'text/plain; charset=UTF-8'
    payload = ('MIME-Version: 1.0\r\nContent-Type: %s\r\n\r\n%s' % (ctype, args[2])).encode('utf-8')
    data = ('MSG %s %s %d\r\n' % (args[1], args[1].split('@')[0], len(payload))).encode('utf-8') + payload
else:
    data = (' '.join(args) + '\r\n').encode('utf-8')

server = socket.socket()
server.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
server.bind(('127.0.0.1', 1863))
server.listen(1)
client = socket.create_connection(('127.0.0.1', 1863))
conn = server.accept()[0]
conn.sendall(data[:len(data) // 2])
time.sleep(0.2)
conn.sendall(data[len(data) // 2:])
conn.close()
while client.recv(4096):
    pass
client.close()
server.close()
