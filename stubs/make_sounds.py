#!/usr/bin/env python3
"""Writes silent placeholder music and sound effects for HAWKWING in MonoGame's
DesktopGL formats, under src/Content/Sounds (the names AudioManager loads).

MonoGame's audio importers need a tool (mgcb-ffmpeg) not served here, so the
pipeline can't build WAV/OGG; these files stand in until the real audio exists.

- SoundEffect: an XNB read by SoundEffectReader: int32 format size + WAVEFORMATEX
  (PCM, 16-bit mono 22050 Hz), int32 data size + 0.1 s of zero samples,
  int32 loop start, int32 loop length (in samples, as the pipeline writes),
  int32 duration in ms.
- Song: an XNB read by SongReader: a string naming the music file relative to the
  XNB ("Name.ogg", as SongProcessor writes it) + the duration in ms as an Int32
  object; beside it Name.ogg, 1 s of silent Ogg Vorbis made by oggenc
  (vorbis-tools). Each song gets its own OGG: DesktopGL names a Song after its file
  and compares songs by that name.

Run from anywhere: python3 stubs/make_sounds.py  (needs oggenc on PATH)
"""
import os
import shutil
import struct
import subprocess
import tempfile
import wave

ROOT = os.path.dirname(os.path.dirname(os.path.abspath(__file__)))
SOUNDS = os.path.join(ROOT, "src", "Content", "Sounds")

SONGS = ["Intro_p1", "MenuChoice", "Dialog_villain", "Stage_01", "Boss_01",
         "GameOver", "Credits", "Logo_EvraNorStudio"]          # Sounds/Musics/<name>
EFFECTS = ["Alarm0", "Arrival", "Blaster0", "Blaster2", "Boss_Scream",
           "BossA2_Homing", "BossA2_Hurt", "BossA2_Hurt2", "BossA2_Laser",
           "BossA2_Shot", "BossExplosion", "Collected", "Congratulations",
           "Dodge", "Door_Close", "Door_Open", "GameOver", "GetReady",
           "Impacts0", "Menu_Move", "Menu_Back", "MonsterFireA", "MonsterHurt",
           "MonsterKilled", "PlayerCrashed", "PlayerKilled", "PlayerFireA",
           "PowerUp", "Shield", "Warning", "Respawn", "Title_Impact",
           "UC_connect", "UC_start", "UC_loop", "Virus0", "Voice_Iga_revenge",
           "Voice_Oce_savegalaxy", "Voice_Villain_hahaha",
           "Logo_EvraNorStudio"]                                 # Sounds/<name>

RATE = 22050
SFX_MS = 100
SONG_MS = 1000


def x7(n):
    """7-bit encoded int, as BinaryReader.Read7BitEncodedInt reads it."""
    out = bytearray()
    while True:
        b = n & 0x7F
        n >>= 7
        out.append(b | (0x80 if n else 0))
        if not n:
            return bytes(out)


def xstr(s):
    b = s.encode("utf-8")
    return x7(len(b)) + b


def xnb(readers, body):
    """XNB for DesktopGL ('d'), version 5, uncompressed, no shared resources."""
    content = x7(len(readers))
    for r in readers:
        content += xstr("Microsoft.Xna.Framework.Content." + r) + struct.pack("<i", 0)
    content += x7(0) + body
    return b"XNBd" + bytes([5, 0]) + struct.pack("<I", 10 + len(content)) + content


def sound_effect_xnb():
    samples = RATE * SFX_MS // 1000
    data = bytes(samples * 2)
    fmt = struct.pack("<hhiihhh", 1, 1, RATE, RATE * 2, 2, 16, 0)  # WAVEFORMATEX, PCM
    body = x7(1) + struct.pack("<i", len(fmt)) + fmt + struct.pack("<i", len(data)) + data
    body += struct.pack("<iii", 0, samples, SFX_MS)
    return xnb(["SoundEffectReader"], body)


def song_xnb(name):
    body = x7(1) + xstr(name + ".ogg") + x7(2) + struct.pack("<i", SONG_MS)
    return xnb(["SongReader", "Int32Reader"], body)


def silent_ogg(tmp):
    wav, ogg = os.path.join(tmp, "silence.wav"), os.path.join(tmp, "silence.ogg")
    with wave.open(wav, "wb") as w:
        w.setnchannels(1)
        w.setsampwidth(2)
        w.setframerate(RATE)
        w.writeframes(bytes(RATE * SONG_MS // 1000 * 2))
    subprocess.run(["oggenc", "-Q", "-q", "0", "--serial", "1", "-o", ogg, wav], check=True)
    return ogg


def write(path, data):
    os.makedirs(os.path.dirname(path), exist_ok=True)
    with open(path, "wb") as f:
        f.write(data)


def main():
    sfx = sound_effect_xnb()
    for name in EFFECTS:
        write(os.path.join(SOUNDS, name + ".xnb"), sfx)
    with tempfile.TemporaryDirectory() as tmp:
        ogg = silent_ogg(tmp)
        for name in SONGS:
            write(os.path.join(SOUNDS, "Musics", name + ".xnb"), song_xnb(name))
            shutil.copyfile(ogg, os.path.join(SOUNDS, "Musics", name + ".ogg"))
    print("wrote %d sound effects and %d songs under %s" % (len(EFFECTS), len(SONGS), SOUNDS))


if __name__ == "__main__":
    main()
