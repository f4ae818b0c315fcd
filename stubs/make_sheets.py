#!/usr/bin/env python3
"""Writes the BLANK PLACEHOLDER ART for HAWKWING's four sprite sheets (the real
art is not in the repo): for each of sheetG01 (GUI / general, GameSheets[0]),
sheetB01 (bosses, [1]), sheetL01 (level layers, [2]) and sheetI01 (intro, [3])
it writes, under src/Content/Sprites:

- <sheet>.png: an RGBA texture (loaded with Texture2D.FromStream), transparent
  outside the shapes; every sprite is a flat filled shape (rectangle, ellipse
  or ring) in one colour per family (player ships, enemies, bullets,
  explosions, GUI panels, text-like banners...), most with a 1-px darker
  outline; frames of one animation differ a little (shade, size or a marker
  dot) so animation shows. Layer segments are full 320x180 images.
- <sheet>.txt: the sprite list SpriteSheet reads, one line per sprite:
  "name x y width height" (integers, pixel rectangle in the texture).

Colours are stored with premultiplied alpha (RGB scaled by alpha), the form
SpriteBatch's default BlendState.AlphaBlend expects, because
Texture2D.FromStream (MonoGame 3.7+) does not premultiply; only a few shapes
are partly transparent (shields, shadows, panels, rings, streaks).

The name lists below are every sprite name the game's code draws from each
sheet (DrawSprite calls, SpriteAnimation frames and the sheet they are played
with, EntitySet SheetID / WeapSheetID, level layer segments). The .txt files
written from them are the list of record; re-running this script reproduces
both files byte for byte. Needs python3 only (PNG written with zlib+struct).

Run from anywhere: python3 stubs/make_sheets.py
"""
import math
import os
import random
import struct
import zlib

OUT = os.path.join(os.path.dirname(os.path.abspath(__file__)), '..', 'src', 'Content', 'Sprites')
PAD = 1            # transparent gutter between packed sprites
MAX_SIZE = 4096


# --------------------------------------------------------------------------
# Painting: each sprite is a (w, h, painter) where painter(w, h) -> bytearray
# of w*h RGBA pixels.
# --------------------------------------------------------------------------
def shade(c, f):
    return tuple(max(0, min(255, int(round(v * f)))) for v in c)


def lighten(c, f):
    return tuple(max(0, min(255, int(round(v + (255 - v) * f)))) for v in c)


def shape_painter(shape, color, alpha=255, outline=True, sx=1.0, sy=1.0,
                  dot=None, line=None, fill_alpha=None):
    """shape: 'rect', 'ellipse', 'ring' or 'frame' (outline only + dark fill).
    sx, sy: shape size as a fraction of the sprite box (centred).
    dot: (angle_radians) draws a darker marker dot off-centre in that direction
    (angle 0 points left, growing clockwise on screen).
    line: outline colour (default: the colour darkened)."""
    def paint(w, h):
        buf = bytearray(w * h * 4)
        sw = max(1, int(round(w * sx)))
        sh = max(1, int(round(h * sy)))
        x0 = (w - sw) // 2
        y0 = (h - sh) // 2
        cx, cy = x0 + sw / 2.0, y0 + sh / 2.0
        rx, ry = sw / 2.0, sh / 2.0
        thick = max(1, min(sw, sh) // 6)

        def inside(x, y):
            if x < x0 or y < y0 or x >= x0 + sw or y >= y0 + sh:
                return False
            if shape in ('rect', 'frame'):
                return True
            dx = (x + 0.5 - cx) / rx
            dy = (y + 0.5 - cy) / ry
            if dx * dx + dy * dy > 1.0:
                return False
            if shape == 'ring':
                irx, iry = max(0.5, rx - thick), max(0.5, ry - thick)
                ix = (x + 0.5 - cx) / irx
                iy = (y + 0.5 - cy) / iry
                return ix * ix + iy * iy > 1.0
            return True

        use_outline = outline and min(sw, sh) >= 6 and shape != 'ring'
        lc = line if line is not None else shade(color, 0.55)
        fa = alpha if fill_alpha is None else fill_alpha
        la = min(255, alpha + 60) if alpha < 255 else 255
        dotc = shade(color, 0.4)
        if dot is not None:
            dr = max(1.0, min(sw, sh) / 6.0)
            dd = min(rx, ry) - dr - 1.0
            dcx = cx - math.cos(dot) * dd
            dcy = cy - math.sin(dot) * dd
        for y in range(h):
            for x in range(w):
                if not inside(x, y):
                    continue
                edge = use_outline and not (inside(x - 1, y) and inside(x + 1, y)
                                            and inside(x, y - 1) and inside(x, y + 1))
                if edge:
                    c, a = lc, la
                elif shape == 'frame':
                    c, a = shade(color, 0.15), fa
                else:
                    c, a = color, fa
                if dot is not None and not edge:
                    ddx, ddy = x + 0.5 - dcx, y + 0.5 - dcy
                    if ddx * ddx + ddy * ddy <= dr * dr:
                        c, a = dotc, 255
                i = (y * w + x) * 4
                buf[i:i + 4] = bytes((c[0], c[1], c[2], a))
        return buf
    return paint


def empty_painter(w, h):
    return bytearray(w * h * 4)


def crt_corner_painter(w, h):
    """Top-left corner mask: opaque black outside the quarter circle of radius
    w centred on the bottom-right corner, transparent inside."""
    buf = bytearray(w * h * 4)
    r = float(w)
    for y in range(h):
        for x in range(w):
            dx, dy = x + 0.5 - w, y + 0.5 - h
            if dx * dx + dy * dy > r * r:
                i = (y * w + x) * 4
                buf[i:i + 4] = b'\x00\x00\x00\xff'
    return buf


def fill_rect(buf, w, x0, y0, rw, rh, c, a=255, h=None):
    px = bytes((c[0], c[1], c[2], a))
    for y in range(max(0, y0), y0 + rh):
        if h is not None and y >= h:
            break
        xa, xb = max(0, x0), min(w, x0 + rw)
        if xb > xa:
            buf[(y * w + xa) * 4:(y * w + xb) * 4] = px * (xb - xa)


def backdrop_painter(k):
    """L0_k: opaque far backdrop, very dark blue/grey with a few flat distant shapes."""
    def paint(w, h):
        rnd = random.Random(100 + k)
        bg = (10 + 2 * k, 13 + 2 * k, 28 + 3 * k)
        buf = bytearray(bytes((bg[0], bg[1], bg[2], 255)) * (w * h))
        # a lighter haze band near the horizon
        fill_rect(buf, w, 0, 110, w, 30, shade(lighten(bg, 0.04), 1.0))
        # stars
        for _ in range(30):
            fill_rect(buf, w, rnd.randrange(w), rnd.randrange(100), 1, 1, (70, 80, 120))
        # a moon / planet on the first segment
        if k == 0:
            paint_ellipse = shape_painter('ellipse', (44, 52, 84), outline=False)
            disc = paint_ellipse(36, 36)
            blit(buf, w, disc, 36, 36, 240, 22)
        # distant flat towers / hills
        x = rnd.randrange(0, 20)
        while x < w:
            bw = rnd.randrange(14, 40)
            bh = rnd.randrange(20, 70)
            fill_rect(buf, w, x, h - bh, bw, bh, (20 + 2 * k, 25 + 2 * k, 46 + 2 * k))
            x += bw + rnd.randrange(6, 30)
        return buf
    return paint


def streaks_painter(w, h):
    """L2_0: fast parallax, mostly transparent, a few thin light streaks."""
    buf = bytearray(w * h * 4)
    rnd = random.Random(2)
    for _ in range(14):
        ln = rnd.randrange(24, 110)
        fill_rect(buf, w, rnd.randrange(0, w - ln), rnd.randrange(8, h - 12), ln, 1,
                  (210, 225, 255), 150)
    return buf


def ground_painter(k):
    """L3_k: transparent except the floor band in the bottom 4 pixels (y 176-179)."""
    bases = [(92, 84, 72), (80, 86, 96), (100, 90, 70), (76, 80, 70)]
    def paint(w, h):
        buf = bytearray(w * h * 4)
        c = shade(bases[k % 4], 0.8 + 0.05 * (k // 4))
        fill_rect(buf, w, 0, h - 4, w, 4, c)
        fill_rect(buf, w, 0, h - 4, w, 1, lighten(c, 0.3))
        # a few darker joints so scrolling shows
        for x in range(16 + 8 * (k % 4), w, 64):
            fill_rect(buf, w, x, h - 3, 2, 3, shade(c, 0.6))
        return buf
    return paint


def blit(dst, dw, src, sw, sh, x0, y0):
    for y in range(sh):
        row = src[y * sw * 4:(y + 1) * sw * 4]
        for x in range(sw):
            a = row[x * 4 + 3]
            if a:
                i = ((y0 + y) * dw + x0 + x) * 4
                dst[i:i + 4] = row[x * 4:x * 4 + 4]


# --------------------------------------------------------------------------
# Sprite lists
# --------------------------------------------------------------------------
SHEETS = {'sheetG01': [], 'sheetB01': [], 'sheetL01': [], 'sheetI01': []}


def add(sheet, name, w, h, painter):
    SHEETS[sheet].append((name, w, h, painter))


def fam(sheet, names, w, h, shape, color, vary='shade', alpha=255, outline=True,
        sx=1.0, sy=1.0, line=None, fill_alpha=None):
    """A family of sprites of one size; frames vary by `vary`:
    'shade' (colour steps), 'grow' (shape grows then the colour fades),
    'dir' (marker dot turning by 22.5 degrees per frame), 'rot' (width turns
    like a spinning object), 'roll' (height turns), None."""
    n = len(names)
    for k, name in enumerate(names):
        c, fx, fy, dot = color, sx, sy, None
        if vary == 'shade' and n > 1:
            c = shade(color, 1.0 - 0.12 * (k % 4))
        elif vary == 'grow':
            s = 0.35 + 0.65 * (k + 1) / n
            fx, fy = sx * s, sy * s
            c = shade(color, 1.0 - 0.45 * k / max(1, n - 1))
        elif vary == 'dir':
            dot = (k % 16) * math.pi / 8.0
            c = shade(color, 1.0 - 0.15 * (k // 16))
        elif vary == 'rot':
            fx = sx * max(0.12, abs(math.cos(2 * math.pi * k / n)))
            c = shade(color, 0.75 + 0.25 * abs(math.cos(2 * math.pi * k / n)))
        elif vary == 'roll':
            fy = sy * max(0.25, abs(math.cos(math.pi * k / max(1, n - 1))))
        add(sheet, name, w, h, shape_painter(shape, c, alpha, outline, fx, fy, dot, line, fill_alpha))


def rng(fmt, seq):
    return [fmt % i for i in seq]


def build():
    G, B, L, I = 'sheetG01', 'sheetB01', 'sheetL01', 'sheetI01'

    # ---------------- sheetG01 (0): GUI and general ----------------
    add(G, 'CRT_round_corner', 32, 32, crt_corner_painter)
    add(G, 'empty', 2, 2, empty_painter)

    # text-like banners (logos, titles, messages): tinted by the code
    gold = (250, 210, 80)
    fam(G, ['title'], 160, 32, 'rect', gold)
    fam(G, ['GameOver'], 128, 24, 'rect', (235, 70, 60))
    fam(G, ['warning'], 160, 32, 'rect', (240, 60, 50))
    fam(G, ['HorizontalLogo_32px'], 128, 32, 'rect', (225, 230, 240))
    fam(G, ['LGS_pixel'], 64, 48, 'ellipse', (200, 220, 255))
    fam(G, ['Stage01_top', 'Stage01_bottom'], 96, 8, 'rect', (240, 240, 240))
    fam(G, ['dif_easy'], 64, 16, 'rect', (120, 230, 120))
    fam(G, ['dif_hard'], 64, 16, 'rect', (240, 90, 90))
    for m in ('2', '4', '8', '16'):
        fam(G, ['multiplicator%sx' % m], 16, 8, 'rect', (255, 215, 70))
        fam(G, ['multiplicator%sxG' % m], 16, 8, 'rect', (255, 255, 200))

    # GUI panels, bars, selectors, flags, icons
    panel, border = (20, 30, 62), (130, 160, 220)
    fam(G, ['speech1'], 164, 68, 'rect', panel, alpha=230, line=border)
    fam(G, ['speech2'], 128, 40, 'rect', panel, alpha=230, line=border)
    fam(G, ['boss_bar_border'], 124, 11, 'frame', (200, 200, 220), alpha=220, line=(200, 200, 220))
    fam(G, ['boss_bar_red'], 4, 7, 'rect', (230, 40, 40), outline=False)
    fam(G, ['boss_bar_orange'], 4, 7, 'rect', (255, 150, 30), outline=False)
    fam(G, ['selector_1', 'selector_2'], 24, 12, 'rect', (235, 235, 235), vary=None)
    for name, c in (('eng', (40, 60, 170)), ('spa', (225, 175, 40)), ('por', (40, 150, 60)),
                    ('fra', (70, 100, 225)), ('ger', (205, 45, 45))):
        fam(G, [name], 20, 12, 'rect', c)
    fam(G, ['icon_lives'], 8, 8, 'ellipse', (110, 170, 255))
    fam(G, rng('icon_pow_w%d', range(5)), 12, 10, 'rect', (255, 220, 80))
    fam(G, rng('icon_pow_c%d', range(5)), 12, 10, 'rect', (120, 220, 255))
    fam(G, rng('icon_pow_b%d', range(3)), 12, 10, 'rect', (120, 255, 160))
    fam(G, rng('icon_pow_s%d', range(3)), 12, 10, 'rect', (255, 140, 200))
    for name, c in (('icon_FB', (60, 90, 200)), ('icon_Insta', (220, 80, 160)),
                    ('icon_Tumblr', (60, 80, 130)), ('icon_Twitter', (80, 170, 240))):
        fam(G, [name], 8, 8, 'rect', c, outline=False)

    # portraits (48x64 heads), minis, name strips
    fam(G, rng('portrait_Captain_%02d', range(4)), 48, 64, 'ellipse', (205, 175, 145))
    fam(G, rng('portrait_Captain_mini%02d', range(3)), 32, 32, 'ellipse', (205, 175, 145))
    fam(G, rng('portrait_p1_%02d', range(3)), 48, 64, 'ellipse', (235, 205, 175))
    fam(G, rng('portrait_p2_%02d', range(3)), 48, 64, 'ellipse', (245, 195, 165))
    fam(G, ['portrait_Vilain'], 48, 64, 'ellipse', (175, 105, 205))
    fam(G, ['portrait_bossA2'], 48, 64, 'ellipse', (205, 115, 175))
    fam(G, ['portrait_bottom'], 48, 4, 'rect', (40, 50, 80), outline=False)
    fam(G, rng('portrait_p1_name%d', range(2)), 10, 48, 'rect', (110, 170, 255))
    fam(G, rng('portrait_p2_name%d', range(2)), 10, 48, 'rect', (255, 110, 110))

    # player ships 32x16 (frames 1-7 tilt, 9-22 dodge roll, 24+ charge)
    for p, c in (('1', (70, 130, 255)), ('2', (240, 75, 75))):
        fam(G, rng('player%s%%04d' % p, range(1, 8)), 32, 16, 'ellipse', c)
        fam(G, rng('player%s%%04d' % p, range(9, 23)), 32, 16, 'ellipse', c, vary='roll')
        fam(G, ['player%s0024' % p], 32, 16, 'ellipse', lighten(c, 0.35))
    fam(G, rng('player3%04d', range(1, 8)), 48, 32, 'ellipse', (170, 90, 230))
    fam(G, rng('player3%04d', range(24, 29)), 48, 32, 'ellipse', lighten((170, 90, 230), 0.3))
    fam(G, ['playerShadow'], 32, 16, 'ellipse', (0, 0, 0), alpha=110, outline=False)
    fam(G, rng('reactor%02d', range(1, 6)), 12, 6, 'ellipse', (255, 160, 60))
    fam(G, rng('reactor%02d', range(6, 8)), 16, 10, 'ellipse', (255, 160, 60))
    for m in 'ABCD':
        fam(G, rng('muzzle%s%%02d' % m, range(1, 3)), 8, 8, 'ellipse', (255, 255, 180))
    fam(G, rng('shield0%d', range(5)), 40, 28, 'ellipse', (120, 200, 255), alpha=110)
    fam(G, rng('shield1%d', range(5)), 40, 28, 'ellipse', (255, 170, 120), alpha=110)
    fam(G, ['capsuleP100'], 10, 10, 'ellipse', (110, 170, 255))
    fam(G, ['capsuleP200'], 10, 10, 'ellipse', (255, 110, 110))
    fam(G, rng('pow_throw%d', range(6)), 48, 48, 'ring', (255, 220, 120), vary='grow', alpha=200)
    fam(G, rng('UC_disconnect%d', range(5)), 32, 32, 'ring', (150, 255, 200), vary='grow', alpha=200)
    fam(G, rng('UC_connect%d', range(1, 3)), 32, 12, 'rect', (150, 255, 200))
    fam(G, ['ultraCannon'], 32, 12, 'rect', (170, 170, 195))

    # power-ups
    fam(G, rng('pow_unit%04d', range(8)), 16, 16, 'ellipse', (255, 170, 40))
    for n, c in ((1, (255, 80, 80)), (2, (80, 160, 255)), (3, (80, 220, 80)), (4, (255, 220, 60))):
        fam(G, rng('pow%d_%%d' % n, range(3)), 12, 12, 'rect', c)
    fam(G, ['yashichi2'], 12, 12, 'ellipse', (250, 250, 250))

    # player bullets (yellow), lasers (cyan), ultra cannon (mint)
    pb, cb, lz = (255, 235, 90), (255, 250, 170), (120, 240, 255)
    fam(G, ['bullet01'], 8, 4, 'rect', pb)
    fam(G, ['bullet02'], 4, 4, 'rect', cb)
    fam(G, ['bullet04'], 8, 8, 'ellipse', pb)
    fam(G, ['bullet08'], 6, 4, 'rect', cb)
    fam(G, ['bullet09'], 4, 8, 'rect', cb)
    for k in range(5):
        fam(G, ['bullet06_%d' % k], 6, 40, 'ellipse', pb, sy=0.55 + 0.1 * k)
    fam(G, ['bullet07'], 6, 20, 'rect', pb)
    fam(G, ['bullet10'], 6, 6, 'ellipse', cb)
    fam(G, ['bullet12', 'bullet12_0'], 8, 3, 'rect', lz)
    fam(G, ['bullet13'], 4, 4, 'rect', lz)
    fam(G, ['bullet14'], 320, 3, 'rect', lz, outline=False)
    fam(G, ['bullet14_0'], 300, 3, 'rect', lz, outline=False)
    fam(G, rng('bulletUC_%d', range(6)), 18, 24, 'rect', (120, 255, 200))
    fam(G, rng('bulletUC_%d', range(6, 8)), 12, 24, 'ellipse', (120, 255, 200))

    # enemy bullets (magenta / pink)
    fam(G, rng('bullet00_%d', range(8)), 6, 6, 'ellipse', (255, 90, 200))
    fam(G, rng('bullet03_%d', range(2)), 4, 16, 'rect', (255, 120, 160))
    fam(G, rng('bullet11_%d', range(4)), 5, 5, 'ellipse', (255, 60, 140))
    fam(G, rng('bullet15_%d', range(3)), 8, 8, 'ellipse', (255, 150, 220))

    # impacts (pale) and explosions (orange)
    imp = (255, 245, 200)
    fam(G, rng('impact%02d', range(1, 8)), 12, 12, 'ellipse', imp, vary='grow')
    fam(G, rng('impactA_%02d', range(5)), 12, 12, 'ellipse', imp, vary='grow')
    fam(G, rng('impactB_%02d', range(4)), 12, 12, 'ellipse', (255, 200, 230), vary='grow')
    fam(G, rng('impactC%02d', range(1, 10)), 16, 16, 'ellipse', (200, 240, 255), vary='grow')
    fam(G, rng('impactD%02d', range(1, 6)), 12, 12, 'ellipse', (255, 180, 240), vary='grow')
    fam(G, rng('impactE%02d', range(1, 5)), 12, 12, 'ellipse', imp, vary='grow')
    fam(G, rng('impactF%02d', range(1, 3)), 8, 8, 'ellipse', imp, vary='grow')
    fam(G, rng('explosionA%02d', range(1, 10)), 32, 32, 'ellipse', (255, 140, 40), vary='grow')
    fam(G, rng('explosionB%02d', range(1, 10)), 24, 24, 'ellipse', (255, 180, 60), vary='grow')
    fam(G, ['explosionX'], 32, 32, 'ellipse', (255, 255, 255), alpha=200, outline=False)

    # enemies (greens and other non-player hues), sized to their sets' Bounds
    fam(G, rng('enemy01%04d', range(12)), 16, 16, 'ellipse', (90, 200, 90))
    fam(G, rng('enemy01b%04d', range(12)), 16, 16, 'ellipse', (60, 190, 170))
    fam(G, rng('enemy01r%04d', range(12)), 16, 16, 'ellipse', (230, 120, 60))
    fam(G, rng('enemy02%04d', range(12)), 16, 16, 'ellipse', (150, 200, 60))
    fam(G, rng('enemy03%04d', range(16)), 16, 16, 'ellipse', (150, 160, 95), vary='dir')
    fam(G, rng('enemy03i%04d', range(16)), 16, 16, 'ellipse', (120, 140, 160), vary='dir')
    fam(G, rng('enemy04%04d', range(0, 11, 2)), 16, 24, 'rect', (90, 170, 120))
    fam(G, rng('enemy05%04d', range(12)), 56, 32, 'ellipse', (60, 150, 100))
    fam(G, rng('enemy06%04d', range(14)), 12, 24, 'ellipse', (120, 210, 140))
    fam(G, rng('enemy07a%02d', range(12)), 16, 64, 'rect', (135, 125, 105))
    fam(G, rng('enemy07b%02d', range(12)), 16, 64, 'rect', (115, 125, 135))
    fam(G, ['enemy08'], 140, 60, 'rect', (100, 130, 110))
    fam(G, ['enemy08cab'], 70, 26, 'ellipse', (125, 155, 135))
    fam(G, ['enemy08reactor'], 30, 76, 'rect', (90, 110, 100))
    fam(G, rng('enemy09%04d', range(0, 11, 2)), 20, 16, 'ellipse', (170, 220, 90))
    fam(G, rng('enemy09g%04d', range(0, 11, 2)), 20, 16, 'ellipse', (200, 200, 80))
    fam(G, rng('enemy10%04d', range(0, 36, 5)), 16, 24, 'ellipse', (80, 190, 200))
    fam(G, rng('enemy11%04d', range(3)), 16, 16, 'ellipse', (190, 90, 160))
    fam(G, rng('enemy11t%04d', range(4)), 40, 16, 'ellipse', (160, 80, 140))
    fam(G, rng('peon%d', range(3)), 16, 16, 'ellipse', (210, 180, 140))

    # ---------------- sheetB01 (1): bosses ----------------
    for grp in range(6):
        base = (70, 180, 70) if grp < 3 else (150, 70, 200)
        fam(B, rng('%d%%04d' % grp, range(32)), 32, 32, 'ellipse',
            shade(base, 1.0 - 0.12 * (grp % 3)), vary='dir')
    fam(B, rng('bossA3_head%d', range(7)), 64, 80, 'ellipse', (190, 120, 150))
    fam(B, rng('bossA3_stomach%d', range(6)), 40, 48, 'ellipse', (210, 140, 120))
    fam(B, rng('bossA3_torso%d', range(2)), 96, 80, 'rect', (140, 120, 140))
    fam(B, rng('bossA3_pulser%d', range(4)), 32, 40, 'ellipse', (230, 100, 130))
    fam(B, rng('render_%04d', range(6, 8)), 48, 24, 'rect', (150, 150, 170))
    fam(B, rng('laser_beam%d', range(2)), 420, 6, 'rect', (255, 120, 255), alpha=220)
    fam(B, ['laser_bullet'], 8, 8, 'ellipse', (255, 200, 255))
    fam(B, rng('bullet%02d', range(4)), 8, 8, 'ellipse', (255, 80, 180))
    fam(B, rng('impactBeam%02d', range(7)), 16, 16, 'ellipse', (255, 160, 255), vary='grow')

    # ---------------- sheetL01 (2): level layers ----------------
    for k in range(3):
        add(L, 'L0_%d' % k, 320, 180, backdrop_painter(k))
    add(L, 'L2_0', 320, 180, streaks_painter)
    for k in range(16):
        add(L, 'L3_%d' % k, 320, 180, ground_painter(k))
    fam(L, rng('siren_%d', range(8)), 16, 16, 'ellipse', (255, 60, 60), vary='dir')
    fam(L, rng('mega_helix%04d', range(3)), 120, 120, 'ellipse', (160, 160, 185), vary='dir')

    # ---------------- sheetI01 (3): intro ----------------
    fam(I, rng('shipRot%04d', range(24)), 96, 48, 'ellipse', (70, 130, 255), vary='rot')
    fam(I, rng('shipRot2%04d', range(24)), 96, 48, 'ellipse', (240, 75, 75), vary='rot')
    fam(I, ['title_big1'], 288, 96, 'rect', gold)
    fam(I, ['title_big2'], 360, 96, 'rect', gold)


# --------------------------------------------------------------------------
# Packing and writing
# --------------------------------------------------------------------------
def shelf_pack(items, width):
    """items: [(name, w, h, ...)] -> ({name: (x, y)}, height) with rows (shelves)
    filled left to right, tallest sprites first."""
    order = sorted(items, key=lambda s: (-s[2], -s[1], s[0]))
    pos, x, y, row_h = {}, 0, 0, 0
    for name, w, h, _ in order:
        if x + w > width:
            y += row_h + PAD
            x, row_h = 0, 0
        pos[name] = (x, y)
        x += w + PAD
        row_h = max(row_h, h)
    return pos, y + row_h


def pack(items):
    widest = max(s[1] for s in items)
    best = None
    for width in range(((widest + 15) // 16) * 16, MAX_SIZE + 1, 16):
        pos, height = shelf_pack(items, width)
        height = ((height + 15) // 16) * 16
        if height > MAX_SIZE:
            continue
        side = max(width, height)
        key = (1 << (side - 1).bit_length(), width * height, side)   # fit the smallest power-of-two square, then least area
        if best is None or key < best[0]:
            best = (key, width, height, pos)
    _, width, height, pos = best
    return width, height, pos


def png_bytes(width, height, rgba):
    def chunk(tag, data):
        c = tag + data
        return struct.pack('>I', len(data)) + c + struct.pack('>I', zlib.crc32(c) & 0xffffffff)
    stride = width * 4
    raw = b''.join(b'\x00' + bytes(rgba[y * stride:(y + 1) * stride]) for y in range(height))
    return (b'\x89PNG\r\n\x1a\n'
            + chunk(b'IHDR', struct.pack('>IIBBBBB', width, height, 8, 6, 0, 0, 0))
            + chunk(b'IDAT', zlib.compress(raw, 9))
            + chunk(b'IEND', b''))


def write_sheet(name, items):
    seen = set()
    for s in items:
        assert s[0] not in seen, 'duplicate sprite %s in %s' % (s[0], name)
        assert s[1] > 0 and s[2] > 0, s[0]
        assert ' ' not in s[0], s[0]
        seen.add(s[0])
    width, height, pos = pack(items)
    canvas = bytearray(width * height * 4)
    lines = []
    for sname, w, h, painter in items:
        x, y = pos[sname]
        px = painter(w, h)
        assert len(px) == w * h * 4
        for i in range(3, len(px), 4):
            a = px[i]
            if a < 255:
                for j in (i - 3, i - 2, i - 1):
                    px[j] = (px[j] * a + 127) // 255
        for row in range(h):
            d = ((y + row) * width + x) * 4
            canvas[d:d + w * 4] = px[row * w * 4:(row + 1) * w * 4]
        lines.append('%s %d %d %d %d' % (sname, x, y, w, h))
    with open(os.path.join(OUT, name + '.png'), 'wb') as f:
        f.write(png_bytes(width, height, canvas))
    with open(os.path.join(OUT, name + '.txt'), 'w', newline='\n') as f:
        f.write('\n'.join(lines) + '\n')
    print('%s: %d sprites, %dx%d' % (name, len(items), width, height))


def main():
    build()
    os.makedirs(OUT, exist_ok=True)
    for name, items in SHEETS.items():
        write_sheet(name, items)


if __name__ == '__main__':
    main()
