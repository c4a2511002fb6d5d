#!/usr/bin/env python3
"""Blank image lists for .resx files: prints the base64 of a BinaryFormatter-serialized
System.Windows.Forms.ImageListStreamer holding COUNT blank (transparent) images.

Usage: python3 imagelist_streamer.py COUNT [NAME] [SIZE]
  COUNT  number of images (as many as the designer names with Images.SetKeyName)
  NAME   if given, prints a whole <data> element for that resx key (e.g. imageList1.ImageStream)
  SIZE   image width and height in pixels (default 16)

The streamer's Data is the image-list stream: 'MSFt', then run-length coded ((count, byte) pairs)
the header 'IL', version, count, max, grow, cx, cy, background CLR_NONE, flags, four overlay
indexes, a 24-bpp BMP of the images laid 4 to a row and a 1-bpp mask BMP (all set: transparent).
Each BMP's bfSize holds only its header size; the readers add biSizeImage to it.
"""
import base64
import struct
import sys

ASSEMBLY = "System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"
PER_ROW = 4


def bmp(width, height, bits, palette, fill):
    stride = (width * bits + 31) // 32 * 4
    size = stride * height
    offset = 14 + 40 + len(palette)
    info = struct.pack("<IiiHHIIiiII", 40, width, height, 1, bits, 0, size, 0, 0, len(palette) // 4, 0)
    return struct.pack("<2sIHHI", b"BM", offset, 0, 0, offset) + info + palette + bytes([fill]) * size


def run_length(data):
    out = bytearray()
    i = 0
    while i < len(data):
        n = 1
        while n < 255 and i + n < len(data) and data[i + n] == data[i]:
            n += 1
        out += bytes([n, data[i]])
        i += n
    return bytes(out)


def image_list_data(count, size):
    rows = (count + PER_ROW - 1) // PER_ROW
    header = b"IL" + struct.pack("<HHHHHHIH4h", 0x0101, count, count, 4, size, size, 0xFFFFFFFF, 0x1009, -1, -1, -1, -1)
    colour = bmp(PER_ROW * size, rows * size, 24, b"", 0)
    mask = bmp(PER_ROW * size, rows * size, 1, b"\0\0\0\0\xff\xff\xff\0", 0xFF)
    return b"MSFt" + run_length(header + colour + mask)


def text(s):
    b = s.encode("utf-8")
    n, prefix = len(b), bytearray()
    while True:
        prefix.append((n & 0x7F) | (0x80 if n > 0x7F else 0))
        n >>= 7
        if not n:
            return bytes(prefix) + b


def serialized_streamer(data):
    # BinaryFormatter stream: header, library, class ImageListStreamer { byte[] Data }, the array, end.
    return (b"\x00" + struct.pack("<iiii", 1, -1, 1, 0)
            + b"\x0c" + struct.pack("<i", 2) + text(ASSEMBLY)
            + b"\x05" + struct.pack("<i", 1) + text("System.Windows.Forms.ImageListStreamer")
            + struct.pack("<i", 1) + text("Data") + b"\x07\x02" + struct.pack("<i", 2)
            + b"\x09" + struct.pack("<i", 3)
            + b"\x0f" + struct.pack("<ii", 3, len(data)) + b"\x02" + data
            + b"\x0b")


def main(args):
    count = int(args[0])
    size = int(args[2]) if len(args) > 2 else 16
    b64 = base64.b64encode(serialized_streamer(image_list_data(count, size))).decode("ascii")
    if len(args) < 2:
        print(b64)
        return
    lines = "\n".join("        " + b64[i:i + 80] for i in range(0, len(b64), 80))
    print('  <data name="%s" mimetype="application/x-microsoft.net.object.binary.base64">\n'
          '    <value>\n%s\n</value>\n  </data>' % (args[1], lines))


if __name__ == "__main__":
    if not sys.argv[1:] or int(sys.argv[1]) < 1:
        sys.exit(__doc__)
    main(sys.argv[1:])
