"""Stand-in for the payload's game builder, written from its one caller, the setup's Setup.Run.

It takes exactly the arguments the setup passes, checks the game image, then lays out the install
folder: the port files, the files that the chosen data folder's manifest lists, and a small text
file with the mode and language it was given. Each step prints one line on stdout; bad input
prints an error on stderr and exits 1.
"""
import argparse
import json
import os
import shutil
import sys

SECTOR = 2048


def main(argv):
    parser = argparse.ArgumentParser(prog="build_game.py")
    parser.add_argument("command", choices=["install"])
    parser.add_argument("--iso", required=True)
    parser.add_argument("--out", required=True)
    parser.add_argument("--mode", required=True, choices=["ru", "original"])
    data = parser.add_mutually_exclusive_group(required=True)
    data.add_argument("--ruplan")
    data.add_argument("--pack")
    parser.add_argument("--port-dir", required=True)
    parser.add_argument("--no-runtime", action="store_true")
    parser.add_argument("--language", required=True)
    args = parser.parse_args(argv)
    sys.stdout.reconfigure(line_buffering=True)

    print("checking image: " + args.iso)
    if not os.path.isfile(args.iso):
        print("error: image not found: " + args.iso, file=sys.stderr)
        return 1
    size = os.path.getsize(args.iso)
    if size == 0 or size % SECTOR != 0:
        print("error: not a disc image (%d bytes is not a whole number of %d-byte sectors)" % (size, SECTOR), file=sys.stderr)
        return 1
    print("image: %d sectors" % (size // SECTOR))

    print("creating " + args.out)
    os.makedirs(args.out, exist_ok=True)
    for name in sorted(os.listdir(args.port_dir)):
        source = os.path.join(args.port_dir, name)
        if os.path.isfile(source):
            print("port: " + name)
            shutil.copy2(source, os.path.join(args.out, name))
    source_dir = args.ruplan or args.pack
    with open(os.path.join(source_dir, "manifest.json"), encoding="utf-8") as manifest:
        files = json.load(manifest)["files"]
    for name in files:
        print("data: " + name)
        shutil.copy2(os.path.join(source_dir, name), os.path.join(args.out, name))
    if args.no_runtime:
        print("runtime: skipped")
    with open(os.path.join(args.out, "install.txt"), "w", encoding="utf-8") as info:
        info.write("mode=%s\nlanguage=%s\n" % (args.mode, args.language))
    print("installed %s (language %s)" % (args.mode, args.language))
    return 0


if __name__ == "__main__":
    sys.exit(main(sys.argv[1:]))
