#!/usr/bin/env python3
"""Stand-in for aapt's R generation (Debian's aapt needs the platform's android.jar, which no registry
serves here): writes 002_Altelio/Resources/Resource.Designer.cs from the resource files, as Xamarin keeps it.
Ids pinned in values/public.xml keep their values. Run it after adding or renaming a resource."""
import glob, os, re, xml.etree.ElementTree as ET

RES = os.path.join(os.path.dirname(__file__), "..", "..", "002_Altelio", "Resources")
TYPES = {"array": 0x03, "color": 0x05, "dimen": 0x06, "drawable": 0x07, "id": 0x09, "layout": 0x0C,
         "mipmap": 0x0D, "string": 0x10, "style": 0x11}
CLASS = {"array": "Array", "color": "Color", "dimen": "Dimension", "drawable": "Drawable", "id": "Id",
         "layout": "Layout", "mipmap": "Mipmap", "string": "String", "style": "Style"}
VALUE_TAGS = {"string": "string", "color": "color", "dimen": "dimen", "style": "style", "string-array": "array",
              "integer-array": "array", "array": "array"}

names = {t: set() for t in TYPES}
pinned = {}
for path in glob.glob(os.path.join(RES, "layout", "*.xml")):
    names["layout"].add(os.path.splitext(os.path.basename(path))[0])
    names["id"].update(re.findall(r'"@\+id/([A-Za-z0-9_]+)"', open(path, encoding="utf-8").read()))
for kind in ("drawable", "mipmap"):
    for path in glob.glob(os.path.join(RES, kind + "*", "*")):
        names[kind].add(os.path.basename(path).split(".")[0])
for path in glob.glob(os.path.join(RES, "values", "*.xml")):
    for el in ET.parse(path).getroot():
        name = el.get("name")
        if el.tag == "public":
            pinned[(el.get("type"), name)] = int(el.get("id"), 16)
            names[el.get("type")].add(name)
        elif el.tag == "item" and el.get("type") in TYPES:
            names[el.get("type")].add(name)
        elif el.tag in VALUE_TAGS:
            names[VALUE_TAGS[el.tag]].add(name.replace(".", "_"))

out = ["// Kept by stubs/aapt/gen_designer.py from the files under Resources/ (as aapt keeps R).",
       "namespace Altelio", "{", "\tpublic partial class Resource", "\t{"]
for kind in sorted(TYPES, key=lambda k: CLASS[k]):
    if not names[kind]:
        continue
    used = set(pinned[k] for k in pinned if k[0] == kind)
    nxt = (0x7F << 24) | (TYPES[kind] << 16)
    out += ["\t\tpublic partial class " + CLASS[kind], "\t\t{"]
    for name in sorted(names[kind], key=str.lower):
        value = pinned.get((kind, name))
        if value is None:
            while nxt in used:
                nxt += 1
            value, nxt = nxt, nxt + 1
        out.append("\t\t\tpublic const int %s = 0x%08x;" % (name, value))
    out += ["\t\t}"]
out += ["\t}", "}", ""]
open(os.path.join(RES, "Resource.Designer.cs"), "w", encoding="utf-8").write("\n".join(out))
