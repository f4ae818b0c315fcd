/*
 * Describes, for each kind of enemy, the sprite animations, bullet look, firing numbers, hit box
 * and sounds it uses. EntitySet holds only public fields; each subclass fills them in its
 * constructor, and variant sets inherit a complete set and overwrite just the animations or bounds
 * that differ, which works because the base constructor always runs before the derived body. Every
 * constructor builds fresh SpriteAnimation objects, so two instances of one set never share an
 * animation object. No set here assigns a non-null AnimFire, and all of them end up with the same
 * four sounds.
 */
using Microsoft.Xna.Framework;

namespace Shmup_GL
{
    /// <summary>
    /// Carries no logic and no initialisers: every field starts at its type's default until a
    /// subclass constructor assigns it.
    /// </summary>
    public class EntitySet
    {
        public SpriteAnimation AnimIdle;
        public SpriteAnimation AnimMove;
        public SpriteAnimation AnimFire;
        public SpriteAnimation AnimBorn;
        public SpriteAnimation AnimDie;
        /// <summary>
        /// Only the turret sets, SpriteSetEnemyC01 and its subclass C02, fill this, with sixteen
        /// entries; elsewhere it is null, assigned explicitly or, in D01 and E01, left at the field
        /// default.
        /// </summary>
        public SpriteAnimation[] AnimCustoms;
        /// <summary>
        /// Every set here assigns 0 both to this and to WeapSheetID.
        /// </summary>
        public int SheetID;
        public SpriteAnimation AnimBullet;
        public SpriteAnimation AnimImpact;
        public int WeapSheetID;
        /// <summary>
        /// Values used: 2 for most sets, 1.25 for the turret set C01, and 0 for the G01 family,
        /// which has no bullet animation.
        /// </summary>
        public float BulletSpeed;
        /// <summary>
        /// (5, 5) in most sets, (12, 5) in E01 and Point.Zero in the G01 family.
        /// </summary>
        public Point BulletOffset;
        /// <summary>
        /// 2 in A01 and B01, 2.75 in C01, 1 in D01, E01, F01 and G01.
        /// </summary>
        public float FireRate;
        /// <summary>
        /// True only in C01, and so in C02, which inherits it.
        /// </summary>
        public bool AimPlayer;
        /// <summary>
        /// XNA's Rectangle(x, y, width, height); negative x and y place the box around (0, 0), so
        /// A01's (-8, -8, 16, 16) spans -8 to 8 on both axes.
        /// </summary>
        public Rectangle Bounds;

        public Sounds SoundFire;
        public Sounds SoundBorn;
        public Sounds SoundDie;
        public Sounds SoundImpact;
    }
    public class SpriteSetEnemyA01 : EntitySet
    {
        public SpriteSetEnemyA01()
        {
            AnimIdle = null;
            // Twelve frame names with 1f / 12 (about 0.0833) as the third argument; B01's
            // otherwise matching move cycle uses 1f / 18 (about 0.0556).
            AnimMove = new SpriteAnimation("EnemyA01", true, 1f / 12, new string[] { "enemy010000", "enemy010001", "enemy010002", "enemy010003", "enemy010004", "enemy010005", "enemy010006", "enemy010007", "enemy010008", "enemy010009", "enemy010010", "enemy010011" });
            AnimFire = null;
            AnimBorn = null;
            // The same nine explosionB frames at 0.045 appear in A01, B01, C01, D01, E01 and F01;
            // F01 names its sequence Die, the others Dying, and G01 has none.
            AnimDie = new SpriteAnimation("Dying", false, 0.045f, new string[] { "explosionB01","explosionB02","explosionB03", "explosionB04", "explosionB05", "explosionB06", "explosionB07", "explosionB08", "explosionB09" });
            SheetID = 0;

            // Eight bullet frames at 0.0625, which equals 1f / 16; B01 and F01 repeat this bullet
            // and impact pair exactly.
            AnimBullet = new SpriteAnimation("Default", true, 0.0625f, new string[] { "bullet00_0", "bullet00_1", "bullet00_2", "bullet00_3", "bullet00_4", "bullet00_5", "bullet00_6", "bullet00_7" });
            AnimImpact = new SpriteAnimation("ImpactA01", false, 0.045f, new string[] { "impactA_00", "impactA_01", "impactA_02", "impactA_03", "impactA_04" });
            WeapSheetID = 0;
            BulletSpeed = 2;
            BulletOffset = new Point(5, 5);

            FireRate = 2;
            AimPlayer = false;
            Bounds = new Rectangle(-8, -8, 16, 16);

            SoundFire = Sounds.SoundBlaster0;
            SoundBorn = Sounds.None;
            SoundDie = Sounds.SoundMonsterKilled;
            SoundImpact = Sounds.SoundMonsterHurt;

            AnimCustoms = null;
        }
    }
    /// <summary>
    /// The explicit base() runs A01's constructor first, so this set keeps every A01 value and
    /// replaces only AnimMove with the enemy01b frames; A03 follows the same pattern with the
    /// enemy01r frames.
    /// </summary>
    public class SpriteSetEnemyA02 : SpriteSetEnemyA01
    {
        public SpriteSetEnemyA02()
            : base()
        {
            AnimMove = new SpriteAnimation("EnemyA02", true, 1f / 12, new string[] { "enemy01b0000", "enemy01b0001", "enemy01b0002", "enemy01b0003", "enemy01b0004", "enemy01b0005", "enemy01b0006", "enemy01b0007", "enemy01b0008", "enemy01b0009", "enemy01b0010", "enemy01b0011" });
        }
    }
    public class SpriteSetEnemyA03 : SpriteSetEnemyA01
    {
        public SpriteSetEnemyA03()
            : base()
        {
            AnimMove = new SpriteAnimation("EnemyA03", true, 1f / 12, new string[] { "enemy01r0000", "enemy01r0001", "enemy01r0002", "enemy01r0003", "enemy01r0004", "enemy01r0005", "enemy01r0006", "enemy01r0007", "enemy01r0008", "enemy01r0009", "enemy01r0010", "enemy01r0011" });
        }
    }
    /// <summary>
    /// Repeats A01's values line for line except the AnimMove sequence; because it derives from
    /// EntitySet rather than from A01, edits made to A01 are not picked up here.
    /// </summary>
    public class SpriteSetEnemyB01 : EntitySet
    {
        public SpriteSetEnemyB01()
        {
            AnimIdle = null;
            AnimMove = new SpriteAnimation("EnemyB01", true, 1f / 18, new string[] { "enemy020000", "enemy020001", "enemy020002", "enemy020003", "enemy020004", "enemy020005", "enemy020006", "enemy020007", "enemy020008", "enemy020009", "enemy020010", "enemy020011" });
            AnimFire = null;
            AnimBorn = null;
            AnimDie = new SpriteAnimation("Dying", false, 0.045f, new string[] { "explosionB01", "explosionB02", "explosionB03", "explosionB04", "explosionB05", "explosionB06", "explosionB07", "explosionB08", "explosionB09" });
            SheetID = 0;

            AnimBullet = new SpriteAnimation("Default", true, 0.0625f, new string[] { "bullet00_0", "bullet00_1", "bullet00_2", "bullet00_3", "bullet00_4", "bullet00_5", "bullet00_6", "bullet00_7" });
            AnimImpact = new SpriteAnimation("ImpactA01", false, 0.045f, new string[] { "impactA_00", "impactA_01", "impactA_02", "impactA_03", "impactA_04" });
            WeapSheetID = 0;
            BulletSpeed = 2;
            BulletOffset = new Point(5, 5);

            FireRate = 2;
            AimPlayer = false;
            Bounds = new Rectangle(-8, -8, 16, 16);

            SoundFire = Sounds.SoundBlaster0;
            SoundBorn = Sounds.None;
            SoundDie = Sounds.SoundMonsterKilled;
            SoundImpact = Sounds.SoundMonsterHurt;

            AnimCustoms = null;
        }
    }
    public class SpriteSetEnemyC01 : EntitySet//turret0
    {
        public SpriteSetEnemyC01()
        {
            // Shows the same frame as AnimCustoms[0] but is a separate object.
            AnimIdle = new SpriteAnimation("TurretDeg0", true, 1f / 12, new string[] { "enemy030000" });
            AnimMove = null;
            AnimFire = null;
            AnimBorn = null;
            AnimDie = new SpriteAnimation("Dying", false, 0.045f, new string[] { "explosionB01", "explosionB02", "explosionB03", "explosionB04", "explosionB05", "explosionB06", "explosionB07", "explosionB08", "explosionB09" });
            // Sixteen one-frame entries, one per 22.5-degree step: the entry at index i is named
            // for i × 22.5 rounded down (index 3 → 67.5 → TurretDeg67) and shows enemy0300
            // followed by i as two digits, so index 4 is TurretDeg90 with enemy030004.
            AnimCustoms = new SpriteAnimation[]{
                new SpriteAnimation("TurretDeg0", true, 1f / 12, new string[] { "enemy030000" }),
                new SpriteAnimation("TurretDeg22", true, 1f / 12, new string[] { "enemy030001" }),
                new SpriteAnimation("TurretDeg45", true, 1f / 12, new string[] { "enemy030002" }),
                new SpriteAnimation("TurretDeg67", true, 1f / 12, new string[] { "enemy030003" }),
                new SpriteAnimation("TurretDeg90", true, 1f / 12, new string[] { "enemy030004" }),
                new SpriteAnimation("TurretDeg112", true, 1f / 12, new string[] { "enemy030005" }),
                new SpriteAnimation("TurretDeg135", true, 1f / 12, new string[] { "enemy030006" }),
                new SpriteAnimation("TurretDeg157", true, 1f / 12, new string[] { "enemy030007" }),
                new SpriteAnimation("TurretDeg180", true, 1f / 12, new string[] { "enemy030008" }),
                new SpriteAnimation("TurretDeg202", true, 1f / 12, new string[] { "enemy030009" }),
                new SpriteAnimation("TurretDeg225", true, 1f / 12, new string[] { "enemy030010" }),
                new SpriteAnimation("TurretDeg247", true, 1f / 12, new string[] { "enemy030011" }),
                new SpriteAnimation("TurretDeg270", true, 1f / 12, new string[] { "enemy030012" }),
                new SpriteAnimation("TurretDeg292", true, 1f / 12, new string[] { "enemy030013" }),
                new SpriteAnimation("TurretDeg315", true, 1f / 12, new string[] { "enemy030014" }),
                new SpriteAnimation("TurretDeg337", true, 1f / 12, new string[] { "enemy030015" })
            };

            SheetID = 0;

            AnimBullet = new SpriteAnimation("Default", true, 1f / 12, new string[] { "bullet11_0", "bullet11_1", "bullet11_2", "bullet11_3" });
            AnimImpact = new SpriteAnimation("ImpactA01", false, 0.045f, new string[] { "impactD01", "impactD02", "impactD03", "impactD04", "impactD05" });
            WeapSheetID = 0;
            // 1.25 is the lowest non-zero BulletSpeed among these sets.
            BulletSpeed = 1.25f;
            BulletOffset = new Point(5, 5);

            FireRate = 2.75f;
            AimPlayer = true;
            // (-3, -3, 6, 6) spans -3 to 3 on both axes, the smallest hit box here.
            Bounds = new Rectangle(-3, -3, 6, 6);

            SoundFire = Sounds.SoundBlaster0;
            SoundBorn = Sounds.None;
            SoundDie = Sounds.SoundMonsterKilled;
            SoundImpact = Sounds.SoundMonsterHurt;
        }
    }
    /// <summary>
    /// No base() is written, but C# still calls C01's parameterless constructor first, so only
    /// AnimIdle and the sixteen AnimCustoms are replaced, with enemy03i frames and Turreti names in
    /// the same index order; bullets, FireRate, AimPlayer and Bounds stay C01's.
    /// </summary>
    public class SpriteSetEnemyC02 : SpriteSetEnemyC01//turteti
    {
        public SpriteSetEnemyC02()
        {
            AnimIdle = new SpriteAnimation("TurretiDeg0", true, 1f / 12, new string[] { "enemy03i0000" });
            AnimCustoms = new SpriteAnimation[]{
                new SpriteAnimation("TurretiDeg0", true, 1f / 12, new string[] { "enemy03i0000" }),
                new SpriteAnimation("TurretiDeg22", true, 1f / 12, new string[] { "enemy03i0001" }),
                new SpriteAnimation("TurretiDeg45", true, 1f / 12, new string[] { "enemy03i0002" }),
                new SpriteAnimation("TurretiDeg67", true, 1f / 12, new string[] { "enemy03i0003" }),
                new SpriteAnimation("TurretiDeg90", true, 1f / 12, new string[] { "enemy03i0004" }),
                new SpriteAnimation("TurretiDeg112", true, 1f / 12, new string[] { "enemy03i0005" }),
                new SpriteAnimation("TurretiDeg135", true, 1f / 12, new string[] { "enemy03i0006" }),
                new SpriteAnimation("TurretiDeg157", true, 1f / 12, new string[] { "enemy03i0007" }),
                new SpriteAnimation("TurretiDeg180", true, 1f / 12, new string[] { "enemy03i0008" }),
                new SpriteAnimation("TurretiDeg202", true, 1f / 12, new string[] { "enemy03i0009" }),
                new SpriteAnimation("TurretiDeg225", true, 1f / 12, new string[] { "enemy03i0010" }),
                new SpriteAnimation("TurretiDeg247", true, 1f / 12, new string[] { "enemy03i0011" }),
                new SpriteAnimation("TurretiDeg270", true, 1f / 12, new string[] { "enemy03i0012" }),
                new SpriteAnimation("TurretiDeg292", true, 1f / 12, new string[] { "enemy03i0013" }),
                new SpriteAnimation("TurretiDeg315", true, 1f / 12, new string[] { "enemy03i0014" }),
                new SpriteAnimation("TurretiDeg337", true, 1f / 12, new string[] { "enemy03i0015" })
            };
        }
    }
    public class SpriteSetEnemyD01 : EntitySet//teymuson
    {
        public SpriteSetEnemyD01()
        {
            // Idle and move are single frames with false as the second argument; 2.5f / 60 is
            // about 0.0417 and 5f / 60 about 0.0833.
            AnimIdle = new SpriteAnimation("EnemyD01", false, 2.5f / 60, new string[] { "enemy040000" });
            AnimMove = new SpriteAnimation("EnemyD01", false, 5f / 60, new string[] { "enemy040010" });
            AnimFire = null;
            // Ten entries: enemy040000 five times, then the even frames 02, 04, 06, 08 and 10, so
            // the sequence starts on the AnimIdle frame and ends on enemy040010, the frame
            // AnimMove shows.
            AnimBorn = new SpriteAnimation("EnemyD01", false, 0.1f, new string[] { "enemy040000" ,
                                                                                    "enemy040000",
                                                                                    "enemy040000",
                                                                                    "enemy040000",
                                                                                    "enemy040000",
                                                                                    "enemy040002",
                                                                                    "enemy040004",
                                                                                    "enemy040006",
                                                                                    "enemy040008",
                                                                                    "enemy040010" });
            AnimDie = new SpriteAnimation("Dying", false, 0.045f, new string[] { "explosionB01", "explosionB02", "explosionB03", "explosionB04", "explosionB05", "explosionB06", "explosionB07", "explosionB08", "explosionB09" });
            SheetID = 0;

            AnimBullet = new SpriteAnimation("Bullet03", true, 1f / 14, new string[] { "bullet03_0", "bullet03_1" });
            AnimImpact = new SpriteAnimation("ImpactA01", false, 0.045f, new string[] { "impactB_00", "impactB_01", "impactB_02", "impactB_03" });
            WeapSheetID = 0;
            BulletSpeed = 2;
            BulletOffset = new Point(5, 5);

            FireRate = 1;
            AimPlayer = false;
            // (-6, -12, 12, 24) spans -6 to 6 across and -12 to 12 down, twice as tall as wide.
            Bounds = new Rectangle(-6, -12, 12, 24);

            SoundFire = Sounds.SoundBlaster0;
            SoundBorn = Sounds.None;
            SoundDie = Sounds.SoundMonsterKilled;
            SoundImpact = Sounds.SoundMonsterHurt;
        }
    }
    public class SpriteSetEnemyE01 : EntitySet//teymuson2
    {
        public SpriteSetEnemyE01()
        {
            // 5f / 40 is 0.125 and 5f / 50 is 0.1; the move cycle is frames 06 to 11, the ones
            // after the born sequence's last frame 05.
            AnimIdle = new SpriteAnimation("EnemyE01", false, 5f / 40, new string[] { "enemy050000" });
            AnimMove = new SpriteAnimation("EnemyE01", true, 5f / 50, new string[] { "enemy050006", "enemy050007", "enemy050008", "enemy050009", "enemy050010", "enemy050011" });
            AnimFire = null;
            // Twenty entries: enemy050000 fifteen times, then 01 to 05, so the idle frame is held
            // for fifteen entries before the change begins.
            AnimBorn = new SpriteAnimation("EnemyE01", false, 0.125f, new string[] { "enemy050000",
                                                                                    "enemy050000",
                                                                                    "enemy050000",
                                                                                    "enemy050000",
                                                                                    "enemy050000",
                                                                                    "enemy050000",
                                                                                    "enemy050000",
                                                                                    "enemy050000",
                                                                                    "enemy050000",
                                                                                    "enemy050000",
                                                                                    "enemy050000",
                                                                                    "enemy050000",
                                                                                    "enemy050000",
                                                                                    "enemy050000",
                                                                                    "enemy050000",
                                                                                    "enemy050001",
                                                                                    "enemy050002",

                                                                                    "enemy050003",
                                                                                    "enemy050004",
                                                                                    "enemy050005"
                });
            AnimDie = new SpriteAnimation("Dying", false, 0.045f, new string[] { "explosionB01", "explosionB02", "explosionB03", "explosionB04", "explosionB05", "explosionB06", "explosionB07", "explosionB08", "explosionB09" });
            SheetID = 0;

            AnimBullet = new SpriteAnimation("Bullet03", true, 1f / 14, new string[] { "bullet03_0", "bullet03_1" });
            AnimImpact = new SpriteAnimation("ImpactA01", false, 0.045f, new string[] { "impactB_00", "impactB_01", "impactB_02", "impactB_03" });
            WeapSheetID = 0;
            BulletSpeed = 2;
            // The only set with an x offset of 12 rather than 5.
            BulletOffset = new Point(12, 5);

            FireRate = 1;
            AimPlayer = false;
            // (-24, -16, 56, 32) runs from -24 to 32 across, eight further on the positive side
            // than the negative, and -16 to 16 down.
            Bounds = new Rectangle(-24, -16, 56, 32);

            SoundFire = Sounds.SoundBlaster0;
            SoundBorn = Sounds.None;
            SoundDie = Sounds.SoundMonsterKilled;
            SoundImpact = Sounds.SoundMonsterHurt;
        }
    }
    public class SpriteSetEnemyF01 : EntitySet
    {
        public SpriteSetEnemyF01()
        {
            AnimIdle = new SpriteAnimation("Idle", true, 1f / 12, new string[] { "enemy060006" });
            // The move cycle starts at frame 02 and wraps round to 00 and 01, six frames in all;
            // the idle frame 06 is also the first born frame.
            AnimMove = new SpriteAnimation("Move", true, 1f / 12, new string[] { "enemy060002", "enemy060003", "enemy060004", "enemy060005", "enemy060000", "enemy060001" });
            AnimFire = null;
            // 0.041666667 is 1/24 written out; the eight frames run 06 to 13.
            AnimBorn = new SpriteAnimation("Born", false, 0.041666667f, new string[] { "enemy060006", "enemy060007", "enemy060008", "enemy060009", "enemy060010", "enemy060011", "enemy060012", "enemy060013" });
            AnimDie = new SpriteAnimation("Die", false, 0.045f, new string[] { "explosionB01", "explosionB02", "explosionB03", "explosionB04", "explosionB05", "explosionB06", "explosionB07", "explosionB08", "explosionB09" });
            SheetID = 0;

            AnimBullet = new SpriteAnimation("Default", true, 0.0625f, new string[] { "bullet00_0", "bullet00_1", "bullet00_2", "bullet00_3", "bullet00_4", "bullet00_5", "bullet00_6", "bullet00_7" });
            AnimImpact = new SpriteAnimation("ImpactA01", false, 0.045f, new string[] { "impactA_00", "impactA_01", "impactA_02", "impactA_03", "impactA_04" });
            WeapSheetID = 0;
            BulletSpeed = 2;
            BulletOffset = new Point(5, 5);

            FireRate = 1;
            AimPlayer = false;
            // (-4, -12, 8, 24) spans -4 to 4 across and -12 to 12 down.
            Bounds = new Rectangle(-4, -12, 8, 24);

            SoundFire = Sounds.SoundBlaster0;
            SoundBorn = Sounds.None;
            SoundDie = Sounds.SoundMonsterKilled;
            SoundImpact = Sounds.SoundMonsterHurt;

            AnimCustoms = null;
        }
    }

    /// <summary>
    /// Has no die, bullet or impact animation, a BulletSpeed of 0 and a zero BulletOffset; G02, G03
    /// and G04 inherit all of that, since their constructors run this one first, and replace only
    /// idle, move, born and bounds.
    /// </summary>
    public class SpriteSetEnemyG01 : EntitySet//wide band east
    {
        public SpriteSetEnemyG01()
        {
            AnimIdle = new SpriteAnimation("Idle", false, 1f / 16, new string[] { "enemy07a00" });
            // Move plays frames 05 down to 00, ending on the idle frame, while born counts up from
            // 01 to 06.
            AnimMove = new SpriteAnimation("Move", false, 0.125f, new string[] { "enemy07a05", "enemy07a04", "enemy07a03", "enemy07a02", "enemy07a01", "enemy07a00" });
            AnimFire = null;
            AnimBorn = new SpriteAnimation("Born", false, 0.125f, new string[] { "enemy07a01", "enemy07a02", "enemy07a03", "enemy07a04", "enemy07a05", "enemy07a06" });
            AnimDie = null;
            AnimCustoms = null;
            SheetID = 0;

            AnimBullet = null;
            AnimImpact = null;
            WeapSheetID = 0;
            BulletSpeed = 0;
            BulletOffset = Point.Zero;

            FireRate = 1;
            AimPlayer = false;
            // (-8, 16, 16, 16) covers y 16 to 32, wholly on the positive side of 0; G02 and G04
            // use y -32, covering -32 to -16 instead.
            Bounds = new Rectangle(-8, 16, 16, 16);

            SoundFire = Sounds.SoundBlaster0;
            SoundBorn = Sounds.None;
            SoundDie = Sounds.SoundMonsterKilled;
            SoundImpact = Sounds.SoundMonsterHurt;
        }
    }
    public class SpriteSetEnemyG02 : SpriteSetEnemyG01//wide top north
    {
        public SpriteSetEnemyG02()
        {
            AnimIdle = new SpriteAnimation("Idle", false, 1f / 16, new string[] { "enemy07b00" });
            AnimMove = new SpriteAnimation("Move", false, 0.125f, new string[] { "enemy07b05", "enemy07b04", "enemy07b03", "enemy07b02", "enemy07b01", "enemy07b00" });
            AnimBorn = new SpriteAnimation("Born", false, 0.125f, new string[] { "enemy07b01", "enemy07b02", "enemy07b03", "enemy07b04", "enemy07b05", "enemy07b06" });
            Bounds = new Rectangle(-8, -32, 16, 16);
        }
    }
    /// <summary>
    /// Keeps G01's idle frame and bounds and lengthens move and born to eleven frames: move runs 10
    /// down to 00, born 01 up to 11.
    /// </summary>
    public class SpriteSetEnemyG03 : SpriteSetEnemyG01//tall left east
    {
        public SpriteSetEnemyG03()
        {
            AnimIdle = new SpriteAnimation("Idle", false, 1f / 16, new string[] { "enemy07a00" });
            AnimMove = new SpriteAnimation("Move", false, 0.125f, new string[] { "enemy07a10", "enemy07a09", "enemy07a08", "enemy07a07", "enemy07a06", "enemy07a05", "enemy07a04", "enemy07a03", "enemy07a02", "enemy07a01", "enemy07a00" });
            AnimBorn = new SpriteAnimation("Born", false, 0.125f, new string[] { "enemy07a01", "enemy07a02", "enemy07a03", "enemy07a04", "enemy07a05", "enemy07a06", "enemy07a07", "enemy07a08", "enemy07a09", "enemy07a10", "enemy07a11" });
            Bounds = new Rectangle(-8, 16, 16, 16);
        }
    }
    /// <summary>
    /// The enemy07b counterpart of G03, with G02's bounds and idle frame.
    /// </summary>
    public class SpriteSetEnemyG04 : SpriteSetEnemyG01//tall right north
    {
        public SpriteSetEnemyG04()
        {
            AnimIdle = new SpriteAnimation("Idle", false, 1f / 16, new string[] { "enemy07b00" });
            AnimMove = new SpriteAnimation("Move", false, 0.125f, new string[] { "enemy07b10", "enemy07b09", "enemy07b08", "enemy07b07", "enemy07b06", "enemy07b05", "enemy07b04", "enemy07b03", "enemy07b02", "enemy07b01", "enemy07b00" });
            AnimBorn = new SpriteAnimation("Born", false, 0.125f, new string[] { "enemy07b01", "enemy07b02", "enemy07b03", "enemy07b04", "enemy07b05", "enemy07b06", "enemy07b07", "enemy07b08", "enemy07b09", "enemy07b10", "enemy07b11" });
            Bounds = new Rectangle(-8, -32, 16, 16);
        }
    }
}
