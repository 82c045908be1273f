#!/usr/bin/env bash
# Stand-in for the image server images.example, that frmAsync's File button downloads
# http://images.example/Images/nolang/2017/seashell.bmp from: points the name at this machine
# in /etc/hosts (once) and serves this folder, a blank placeholder picture, on 127.0.0.1 port 80.
# Needs root for both. Runs until it is ended.
grep -q ' images\.example$' /etc/hosts || echo '127.0.0.1 images.example' >> /etc/hosts
exec python3 -m http.server 80 --bind 127.0.0.1 --directory "$(dirname "$0")"
