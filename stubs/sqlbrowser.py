# Stands in for the SQL Server Browser on UDP 127.0.0.1:1434.
import socket, struct, sys

text = ""
for name in sys.argv[1:]:
    server, _, instance = name.partition("\\")
    text += "ServerName;%s;InstanceName;%s;IsClustered;No;;" % (server, instance or "MSSQLSERVER")
sock = socket.socket(type=socket.SOCK_DGRAM)
sock.bind(("127.0.0.1", 1434))
while True:
    _, address = sock.recvfrom(1)
    sock.sendto(b"\x05" + struct.pack("<H", len(text)) + text.encode(), address)
