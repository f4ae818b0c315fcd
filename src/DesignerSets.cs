/*
 * Defines sprite and weapon setups purely as data. Each class is an EntitySet whose constructor
 * only assigns inherited fields: frame-list animations with a timing value, sheet indices, bullet
 * and impact animations, fire parameters, a collision rectangle relative to the entity origin, and
 * four sounds. Subclasses such as SpriteSetAnim002 run their base constructor first, as C#
 * requires, then overwrite a few fields. Any field they do not touch keeps the base value.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Shmup_GL
{
    public class SpriteSetUltraCannon : EntitySet
    {
        public SpriteSetUltraCannon()
        {
            // 0.0833333358f is the float nearest to 1/12, and 0.333333343f in the Connect
            // animation is the float nearest to 1/3. Later sets write such values as fractions
            // like 1.0f / 12.
            this.AnimIdle = new SpriteAnimation("Idle", true, 0.0833333358f, new string[] {
                    "ultraCannon"
            });
            this.AnimMove = null;
            // Built with the same name, timing and single frame as AnimIdle, so the two animations
            // are identical.
            this.AnimFire = new SpriteAnimation("Idle", true, 0.0833333358f, new string[] {
                    "ultraCannon"
            });
            this.AnimBorn = null;
            this.AnimDie = null;
            // One custom animation, Connect, which alternates between two frames.
            this.AnimCustoms = new SpriteAnimation[] {
                    new SpriteAnimation("Connect", true, 0.333333343f, new string[] {
                        "UC_connect1",
                        "UC_connect2"
                })
            };

            this.SheetID = 0;
            this.AnimBullet = new SpriteAnimation("Default", true, 0.0625f, new string[] {
                    "bullet00_0",
                    "bullet00_1",
                    "bullet00_2",
                    "bullet00_3",
                    "bullet00_4",
                    "bullet00_5",
                    "bullet00_6",
                    "bullet00_7"
            });
            this.AnimImpact = new SpriteAnimation("ImpactA01", false, 0.045f, new string[] {
                    "impactA_00",
                    "impactA_01",
                    "impactA_02",
                    "impactA_03",
                    "impactA_04"
            });

            this.WeapSheetID = 0;
            this.BulletSpeed = 2f;
            this.BulletOffset = new Point(0, 0);
            this.FireRate = 2f;
            this.AimPlayer = false;

            // -12 - 18 evaluates to -30, so the rectangle spans x from -30 to -14 and y from -12
            // to -4. That is a 16 by 8 box lying entirely on the negative side of the origin on
            // both axes.
            this.Bounds = new Rectangle(-12 - 18, -12, 16, 8);

            this.SoundFire = Sounds.None;
            this.SoundBorn = Sounds.None;
            this.SoundDie = Sounds.None;
            this.SoundImpact = Sounds.None;

        }
    }


    /// <summary>
    /// Inherits every field set by SpriteSetEnemyA01's constructor and replaces only AnimMove, with
    /// eight frames at 0.0625 each.
    /// </summary>
    public class SpriteSetPOW_unit : SpriteSetEnemyA01
    {
        public SpriteSetPOW_unit()
        {
            this.AnimMove = new SpriteAnimation("POW_unit", true, 0.0625f, new string[] {
                    "pow_unit0000",
                    "pow_unit0001",
                    "pow_unit0002",
                    "pow_unit0003",
                    "pow_unit0004",
                    "pow_unit0005",
                    "pow_unit0006",
                    "pow_unit0007"
            });
        }
    }


    public class SpriteSetEnemyBossCyberStrugg : EntitySet
    {
        public SpriteSetEnemyBossCyberStrugg()
        {
            // Repeated names shape playback. Idle runs head0, head1, head2, then head2, head1,
            // head0, giving a mirrored six-entry cycle at 1/6 per entry.
            this.AnimIdle = new SpriteAnimation("Idle", true, (1.0f / 6.0f), new string[] { "bossA3_head0", "bossA3_head1", "bossA3_head2", "bossA3_head2", "bossA3_head1", "bossA3_head0" });
            this.AnimMove = null;
            // Fire runs head0 up to head5 and back down to head0 in twelve entries, and passes
            // false where Idle passes true.
            this.AnimFire = new SpriteAnimation("Fire", false, (1.0f / 6.0f), new string[] { "bossA3_head0", "bossA3_head1", "bossA3_head2", "bossA3_head3", "bossA3_head4", "bossA3_head5", "bossA3_head5", "bossA3_head4", "bossA3_head3", "bossA3_head2", "bossA3_head1", "bossA3_head0" });
            this.AnimBorn = null;
            // Die uses 1/12 per entry, half the value the head animations use, over five entries.
            this.AnimDie = new SpriteAnimation("Die", true, 1.0f / 12, new string[] { "bossA3_head4", "bossA3_head6", "bossA3_head6", "bossA3_head4", "bossA3_head3" });

            // Fourteen entries, from Stomach at index 0 to Stomach_Close at index 13. Each Open,
            // Keep and Close triple chains: Mouth_Open ends on head5, Mouth_Keep alternates head4
            // and head5, and Mouth_Close steps from head4 back to head1. Pulser has twenty
            // entries, the first ten all pulser0, so that frame fills half of its cycle.
            this.AnimCustoms = new SpriteAnimation[] {
                           new SpriteAnimation("Stomach", true, (1.0f / 6.0f), new string[] {
                               "bossA3_stomach0",
                               "bossA3_stomach1",
                               "bossA3_stomach2",
                               "bossA3_stomach2",
                               "bossA3_stomach1",
                               "bossA3_stomach0"}),
                           new SpriteAnimation("Stomach_long", false, (1.0f / 6.0f), new string[] {
                               "bossA3_stomach0",
                               "bossA3_stomach1",
                               "bossA3_stomach2",
                               "bossA3_stomach3",
                               "bossA3_stomach4",
                               "bossA3_stomach5",
                               "bossA3_stomach5",
                               "bossA3_stomach4",
                               "bossA3_stomach3",
                               "bossA3_stomach2",
                               "bossA3_stomach1",
                               "bossA3_stomach0"}),
                           new SpriteAnimation("Body", true, 1.0f / 12, new string[] { "bossA3_torso0" }),
                           new SpriteAnimation("Body_pulse", true, 1.0f / 12, new string[] { "bossA3_torso0", "bossA3_torso1" }),
                           new SpriteAnimation("Pulser", true, (1.0f / 6.0f), new string[] { "bossA3_pulser0", "bossA3_pulser0", "bossA3_pulser0", "bossA3_pulser0", "bossA3_pulser0", "bossA3_pulser0", "bossA3_pulser0", "bossA3_pulser0", "bossA3_pulser0", "bossA3_pulser0", "bossA3_pulser1", "bossA3_pulser2", "bossA3_pulser3", "bossA3_pulser3", "bossA3_pulser3", "bossA3_pulser3", "bossA3_pulser3", "bossA3_pulser3", "bossA3_pulser2", "bossA3_pulser1" }),
                           new SpriteAnimation("Gun", true, 1.0f / 12, new string[] { "render_0006" }),
                           new SpriteAnimation("Gun_pulse", true, 1.0f / 12, new string[] { "render_0006", "render_0007" }),
                           new SpriteAnimation("Beam", true, 1.0f / 12, new string[] { "laser_beam0", "laser_beam1" }),
                           new SpriteAnimation("Mouth_Open", false, (1.0f / 6.0f), new string[] { "bossA3_head1", "bossA3_head2", "bossA3_head3", "bossA3_head4", "bossA3_head5"}),
                           new SpriteAnimation("Mouth_Keep", true, (1.0f / 6.0f), new string[] { "bossA3_head4", "bossA3_head5"}),
                           new SpriteAnimation("Mouth_Close", false, (1.0f / 6.0f), new string[] { "bossA3_head4", "bossA3_head3", "bossA3_head2", "bossA3_head1"}),
                           new SpriteAnimation("Stomach_Open", false, (1.0f / 6.0f), new string[] { "bossA3_stomach1", "bossA3_stomach2", "bossA3_stomach3", "bossA3_stomach4", "bossA3_stomach5"}),
                           new SpriteAnimation("Stomach_Keep", true, (1.0f / 6.0f), new string[] { "bossA3_stomach4", "bossA3_stomach5"}),
                           new SpriteAnimation("Stomach_Close", false, (1.0f / 6.0f), new string[] { "bossA3_stomach4", "bossA3_stomach3", "bossA3_stomach2", "bossA3_stomach1"}),
            };
            this.SheetID = 1;
            // The bullet is a single laser_bullet frame. The impact below plays seven frames at
            // 1/30 each.
            this.AnimBullet = new SpriteAnimation("BulletBeam", false, 1.0f / 16, new string[] { "laser_bullet" });
            this.AnimImpact = new SpriteAnimation("ImpactBeam", false, 1.0f / 30, new string[] { "impactBeam00", "impactBeam01", "impactBeam02", "impactBeam03", "impactBeam04", "impactBeam05", "impactBeam06" });


            this.WeapSheetID = 1;
            this.BulletSpeed = 2f;
            // Bullets start at offset -26 in x and +24 in y from the entity origin. AimPlayer is
            // true here, unlike every other set in this file.
            this.BulletOffset = new Point(-26, 24);
            this.FireRate = 1.0f;
            this.AimPlayer = true;

            // Spans x from -30 to 30 and y from -32 to 42, so the box is centred horizontally but
            // reaches 10 further on the positive y side.
            this.Bounds = new Rectangle(-30, -32, 60, 74);

            this.SoundFire = Sounds.None;
            // A birth, death and impact sound are set, but no fire sound.
            this.SoundBorn = Sounds.SoundAlarm0;
            this.SoundDie = Sounds.SoundBossScream;
            this.SoundImpact = Sounds.SoundMonsterHurt;
        }
        
    }


    /// <summary>
    /// An animation-only base set. Weapon animations and other optional parts are null, bullet
    /// speed and fire rate are zero, and bounds are a 16 by 16 box centred on the origin (-8 to 8
    /// on both axes). SpriteSetAnim002 and SpriteSetAnim003 inherit all of this.
    /// </summary>
    public class SpriteSetAnim001 : EntitySet
    {
        public SpriteSetAnim001()
        {
            this.AnimIdle = new SpriteAnimation("Idle", true, 1.0f / 16, new string[] { "siren_0", "siren_1", "siren_2", "siren_3", "siren_4", "siren_5", "siren_6", "siren_7" });
            this.AnimMove = null;
            this.AnimFire = null;
            this.AnimBorn = null;
            this.AnimDie = null;
            this.AnimCustoms = null;
            this.SheetID = 2;
            this.AnimBullet = null;
            this.AnimImpact = null;

            this.WeapSheetID = 0;
            this.BulletSpeed = 0f;
            this.BulletOffset = new Point(0, 0);
            this.FireRate = 0f;
            this.AimPlayer = false;
            this.Bounds = new Rectangle(-8, -8, 16, 16);


            this.SoundFire = Sounds.None;
            this.SoundBorn = Sounds.None;
            this.SoundDie = Sounds.None;
            this.SoundImpact = Sounds.None;
        }
    }
    public class SpriteSetAnim002 : SpriteSetAnim001
    {
        public SpriteSetAnim002()
        {
            // Five entries run peon0 up to peon2 and back. SheetID changes to 0, while bounds stay
            // the inherited 16 by 16 box.
            this.AnimIdle = new SpriteAnimation("Idle", true, 1.0f / 12, new string[] { "peon0", "peon1", "peon2", "peon1", "peon0" });
            this.SheetID = 0;
        }
    }
    public class SpriteSetAnim003 : SpriteSetAnim001
    {
        public SpriteSetAnim003()
        {
            // Three frames at 1/14 each. The rectangle is widened to 118 by 118, centred as -59 to
            // 59 on each axis, and SheetID is set to 2, the same value the base assigns.
            this.AnimIdle = new SpriteAnimation("Idle", true, 1.0f / 14, new string[] { "mega_helix0000", "mega_helix0001", "mega_helix0002" });
            this.SheetID = 2;
            this.Bounds = new Rectangle(-59, -59, 118, 118);
        }
    }
}
