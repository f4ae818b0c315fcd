#!/usr/bin/env python3
"""A stand-in for MonoGame's effect compiler (its EffectProcessor needs Wine and
a Windows shader compiler, which these machines lack): writes HAWKWING's two
effects as MGFX files holding hand-written GLSL, for DesktopGL (OpenGL) only,
in XNBs under src/Content/Shaders. It also writes the 32x32 scan-line overlay
texture src/Content/Overlays/CRT.xnb.

Formats are those MonoGame 3.8.3 reads:
- XNB: "XNB" 'd' (DesktopGL), version 5, flags 0, uint32 file size,
  7-bit count of type readers (name + int32 version), 7-bit shared resource
  count 0, 7-bit reader index + 1, then the object.
- EffectReader: int32 size + MGFX. MGFX (Graphics/Effect/Effect.cs): "MGFX",
  version byte 10, profile byte 0 (OpenGL), int32 effect key (effects are
  cached by it, so each must differ), constant buffers, shaders, parameters,
  techniques, then "MGFX" again.
- Texture2DReader: int32 SurfaceFormat.Color (0), width, height, 1 level,
  int32 size + RGBA bytes.

The effects hold a pixel shader only. SpriteBatch applies its own SpriteEffect
pass (the vertex shader) before the custom effect's pass, and DesktopGL links
that vertex shader with this pixel shader, so the GLSL uses SpriteEffect's
varyings vFrontColor (vertex colour) and vTexCoord0, and the sampler ps_s0
(texture unit 0, where SpriteBatch puts the drawn texture). Float parameters
live in the uniform array ps_uniforms_vec4, one vec4 per float (.x).

Run from anywhere: python3 stubs/make_effects.py
"""
import os
import struct
import zlib

ROOT = os.path.dirname(os.path.dirname(os.path.abspath(__file__)))
CONTENT = os.path.join(ROOT, "src", "Content")
READER_SUFFIX = ", MonoGame.Framework, Version=3.8.3.0, Culture=neutral, PublicKeyToken=null"

HEADER = """#ifdef GL_ES
precision mediump float;
precision mediump int;
#endif

uniform sampler2D ps_s0;
varying vec4 vFrontColor;
varying vec4 vTexCoord0;
"""

# Final picture: texture x vertex colour, plain.
CRT_PS = HEADER + """
void main()
{
	gl_FragColor = texture2D(ps_s0, vTexCoord0.xy) * vFrontColor;
}
"""

# Boss: horizontal wave growing with Intensity (the caller passes 0 to -3),
# moving with Time (seconds x 20); Fade (0 to ~1) turns the colour to white.
BOSS_PS = HEADER + """uniform vec4 ps_uniforms_vec4[3];

void main()
{
	float time = ps_uniforms_vec4[0].x;
	float intensity = ps_uniforms_vec4[1].x;
	float fade = clamp(ps_uniforms_vec4[2].x, 0.0, 1.0);
	vec2 uv = vTexCoord0.xy;
	uv.x += sin(uv.y * 40.0 + time * 0.25) * intensity * 0.01;
	vec4 color = texture2D(ps_s0, uv) * vFrontColor;
	gl_FragColor = vec4(mix(color.rgb, vec3(1.0), fade), color.a);
}
"""


def string(s):
    """BinaryWriter.Write(string): 7-bit encoded length + UTF-8."""
    data = s.encode("utf-8")
    n, out = len(data), bytearray()
    while n >= 0x80:
        out.append((n & 0x7F) | 0x80)
        n >>= 7
    out.append(n)
    return bytes(out) + data


def i32(v):
    return struct.pack("<i", v)


def mgfx(glsl, floats):
    """One technique, one pass, one pixel shader; floats = scalar parameter names."""
    body = bytearray()
    # Constant buffers.
    if floats:
        body += i32(1) + string("ps_uniforms_vec4") + struct.pack("<h", 16 * len(floats))
        body += i32(len(floats))
        for i in range(len(floats)):
            body += i32(i) + struct.pack("<H", 16 * i)
    else:
        body += i32(0)
    # Shaders: pixel, GLSL, sampler ps_s0 (2D, texture/sampler slot 0, no state,
    # parameter = the Texture parameter after the floats), constant buffer 0.
    code = glsl.encode("ascii")
    body += i32(1) + b"\x00" + i32(len(code)) + code
    body += b"\x01" + b"\x00\x00\x00" + b"\x00" + string("ps_s0") + bytes([len(floats)])
    body += bytes([1, 0]) if floats else b"\x00"
    body += b"\x00"  # no vertex attributes
    # Parameters: class, type, name, semantic, annotations, rows, columns,
    # elements, struct members, data.
    body += i32(len(floats) + 1)
    for name in floats:  # Scalar Single
        body += b"\x00\x03" + string(name) + string("") + i32(0) + b"\x01\x01" + i32(0) + i32(0)
        body += struct.pack("<f", 0.0)
    body += b"\x03\x07" + string("Texture") + string("") + i32(0) + b"\x00\x00" + i32(0) + i32(0)
    # Technique with one pass: vertex shader -1 (SpriteBatch's), pixel shader 0,
    # no blend / depth / rasterizer state.
    body += i32(1) + string("SpriteBatch") + i32(0)
    body += i32(1) + string("P0") + i32(0) + i32(-1) + i32(0) + b"\x00\x00\x00"
    key = zlib.crc32(bytes(body)) & 0x7FFFFFFF
    return b"MGFX" + bytes([10, 0]) + i32(key) + bytes(body) + b"MGFX"


def xnb(reader, payload):
    body = string("Microsoft.Xna.Framework.Content." + reader + READER_SUFFIX) + i32(0)
    body = b"\x01" + body + b"\x00" + b"\x01" + payload
    return b"XNBd" + bytes([5, 0]) + struct.pack("<I", 10 + len(body)) + body


def write(rel, data):
    path = os.path.join(CONTENT, rel)
    os.makedirs(os.path.dirname(path), exist_ok=True)
    with open(path, "wb") as f:
        f.write(data)
    print(path, len(data), "bytes")


def crt_overlay():
    """32x32 Color: every 4th row opaque black, the rest transparent (drawn
    at 15% over the 1280x720 picture: one dark line per game pixel row)."""
    pixels = bytearray()
    for y in range(32):
        pixels += (b"\x00\x00\x00\xff" if y % 4 == 3 else b"\x00\x00\x00\x00") * 32
    return i32(0) + i32(32) + i32(32) + i32(1) + i32(len(pixels)) + bytes(pixels)


if __name__ == "__main__":
    for name, glsl, floats in (("CRT", CRT_PS, []),
                               ("BossDeform", BOSS_PS, ["Time", "Intensity", "Fade"])):
        effect = mgfx(glsl, floats)
        write("Shaders/%s.xnb" % name, xnb("EffectReader", i32(len(effect)) + effect))
    write("Overlays/CRT.xnb", xnb("Texture2DReader", crt_overlay()))
