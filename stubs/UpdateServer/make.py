#!/usr/bin/env python3
"""Makes the update server's folder: the update XML and one zip per payload folder beside it.
Usage: make.py <out dir>; then serve it with python3 -m http.server 8000 --bind 127.0.0.1 --directory <out dir>"""
import os, shutil, sys, zipfile

here = os.path.dirname(os.path.abspath(__file__))
out = sys.argv[1]
os.makedirs(out, exist_ok=True)
shutil.copy(os.path.join(here, "J5000Update.xml"), out)
for name in sorted(os.listdir(here)):
    folder = os.path.join(here, name)
    if os.path.isdir(folder):
        with zipfile.ZipFile(os.path.join(out, name + ".zip"), "w") as zip:
            for file in sorted(os.listdir(folder)):
                zip.write(os.path.join(folder, file), file)
