/*
 * Configures seven enemy types by subclassing EntitySet and filling its inherited animation,
 * weapon, bounds and sound members in constructors. No other methods are involved: each
 * constructor calls base() and then assigns fixed values. SpriteSetEnemyI02 derives from
 * SpriteSetEnemyI01, and SpriteSetEnemyBossDragonPurple derives from
 * SpriteSetEnemyBossDragonGreen. Their constructors run the parent's assignments first and then
 * overwrite only a few members. Every animation is a SpriteAnimation built from a name, a bool, a
 * float and an array of frame-name strings, together with the integer SheetID and WeapSheetID
 * values.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Shmup_GL
{
    /// <summary>
    /// Has the largest custom animation table in this group, and is the only set here that sets
    /// AimPlayer to true and SoundBorn to something other than Sounds.None.
    /// </summary>
    public class SpriteSetEnemyH01 : EntitySet
    {
        /// <summary>
        /// Assigns every configurable member explicitly, including the ones it leaves null, so an
        /// entity built from this set does not depend on EntitySet defaults for these members.
        /// </summary>
        public SpriteSetEnemyH01()
            : base()
        {
            // AnimIdle, AnimFire and AnimBorn are set to null, so only AnimMove, AnimDie and the
            // custom list carry frames for the body.
            AnimIdle = null;
            // A single frame with true as the second argument; the float is 1 / (12 * 2) = 1/24,
            // about 0.0417.
            AnimMove = new SpriteAnimation("Move", true, 1.0f / (12.0f * 2.0f), new[] { "enemy08" });
            AnimFire = null;
            AnimBorn = null;
            // Nine explosion frames with false as the second argument and 45 / 1000 = 0.045 as the
            // float. The same nine frames and values appear again in the custom entry named
            // "Dying", which differs only in its name.
            AnimDie = new SpriteAnimation("Die", false, 45f / 1000.0f, new[] { "explosionB01", "explosionB02", "explosionB03", "explosionB04", "explosionB05", "explosionB06", "explosionB07", "explosionB08", "explosionB09" });
            // The array holds 36 entries in this order: 16 "TurretDeg" entries, 16 "TurretiDeg"
            // entries, then "Dying", "BodyCabine", "BodyReactor" and "Reactor". Each group of
            // sixteen has name suffixes from 0 to 337 in steps of 22 or 23, and each entry holds
            // one frame. "Reactor" is the only custom entry with two frames, and its float is 1/12
            // rather than the 1/24 of the two body entries. Reordering or inserting entries
            // changes the index of every entry after that point.
            AnimCustoms = new[]
            {
                new SpriteAnimation("TurretDeg0", true, 1.000f/12.0f, new string[] { "enemy030000" }),
                new SpriteAnimation("TurretDeg22", true, 1.000f/12.0f, new string[] { "enemy030001" }),
                new SpriteAnimation("TurretDeg45", true, 1.000f/12.0f, new string[] { "enemy030002" }),
                new SpriteAnimation("TurretDeg67", true, 1.000f/12.0f, new string[] { "enemy030003" }),
                new SpriteAnimation("TurretDeg90", true, 1.000f/12.0f, new string[] { "enemy030004" }),
                new SpriteAnimation("TurretDeg112", true, 1.000f/12.0f, new string[] { "enemy030005" }),
                new SpriteAnimation("TurretDeg135", true, 1.000f/12.0f, new string[] { "enemy030006" }),
                new SpriteAnimation("TurretDeg157", true, 1.000f/12.0f, new string[] { "enemy030007" }),
                new SpriteAnimation("TurretDeg180", true, 1.000f/12.0f, new string[] { "enemy030008" }),
                new SpriteAnimation("TurretDeg202", true, 1.000f/12.0f, new string[] { "enemy030009" }),
                new SpriteAnimation("TurretDeg225", true, 1.000f/12.0f, new string[] { "enemy030010" }),
                new SpriteAnimation("TurretDeg247", true, 1.000f/12.0f, new string[] { "enemy030011" }),
                new SpriteAnimation("TurretDeg270", true, 1.000f/12.0f, new string[] { "enemy030012" }),
                new SpriteAnimation("TurretDeg292", true, 1.000f/12.0f, new string[] { "enemy030013" }),
                new SpriteAnimation("TurretDeg315", true, 1.000f/12.0f, new string[] { "enemy030014" }),
                new SpriteAnimation("TurretDeg337", true, 1.000f/12.0f, new string[] { "enemy030015" }),
                //
                new SpriteAnimation("TurretiDeg0", true, 1.000f/12.0f, new string[] { "enemy03i0000" }),
                new SpriteAnimation("TurretiDeg22", true, 1.000f/12.0f, new string[] { "enemy03i0001" }),
                new SpriteAnimation("TurretiDeg45", true, 1.000f/12.0f, new string[] { "enemy03i0002" }),
                new SpriteAnimation("TurretiDeg67", true, 1.000f/12.0f, new string[] { "enemy03i0003" }),
                new SpriteAnimation("TurretiDeg90", true, 1.000f/12.0f, new string[] { "enemy03i0004" }),
                new SpriteAnimation("TurretiDeg112", true, 1.000f/12.0f, new string[] { "enemy03i0005" }),
                new SpriteAnimation("TurretiDeg135", true, 1.000f/12.0f, new string[] { "enemy03i0006" }),
                new SpriteAnimation("TurretiDeg157", true, 1.000f/12.0f, new string[] { "enemy03i0007" }),
                new SpriteAnimation("TurretiDeg180", true, 1.000f/12.0f, new string[] { "enemy03i0008" }),
                new SpriteAnimation("TurretiDeg202", true, 1.000f/12.0f, new string[] { "enemy03i0009" }),
                new SpriteAnimation("TurretiDeg225", true, 1.000f/12.0f, new string[] { "enemy03i0010" }),
                new SpriteAnimation("TurretiDeg247", true, 1.000f/12.0f, new string[] { "enemy03i0011" }),
                new SpriteAnimation("TurretiDeg270", true, 1.000f/12.0f, new string[] { "enemy03i0012" }),
                new SpriteAnimation("TurretiDeg292", true, 1.000f/12.0f, new string[] { "enemy03i0013" }),
                new SpriteAnimation("TurretiDeg315", true, 1.000f/12.0f, new string[] { "enemy03i0014" }),
                new SpriteAnimation("TurretiDeg337", true, 1.000f/12.0f, new string[] { "enemy03i0015" }),
                new SpriteAnimation("Dying", false, 45f / 1000.0f, new[] { "explosionB01", "explosionB02", "explosionB03", "explosionB04", "explosionB05", "explosionB06", "explosionB07", "explosionB08", "explosionB09" }),
                //
                new SpriteAnimation("BodyCabine", true, 1.0f / (12.0f * 2.0f), new[] { "enemy08cab" }),
                new SpriteAnimation("BodyReactor", true, 1.0f / (12.0f * 2.0f), new[] { "enemy08reactor" }),
                new SpriteAnimation("Reactor", true, 1.0f / (12.0f), new[] { "reactor06", "reactor07" })
            };
            // Body animations use sheet 0, the same value as WeapSheetID below; only the dragon
            // bosses use a different sheet.
            SheetID = 0;

            // Eight bullet frames with float 1 / (10 * 2) = 0.05. The other sets use 1 / (8 * 2) =
            // 0.0625 for the same frames.
            AnimBullet = new SpriteAnimation("Default", true, 1.0f / (10.0f * 2.0f), new[] { "bullet00_0", "bullet00_1", "bullet00_2", "bullet00_3", "bullet00_4", "bullet00_5", "bullet00_6", "bullet00_7" });
            // Five impact frames with false as the second argument and float 45 / 1000 = 0.045.
            // This matches the death explosion values but uses a different frame list.
            AnimImpact = new SpriteAnimation("ImpactA01", false, 45.0f / 1000.0f, new[] { "impactA_00", "impactA_01", "impactA_02", "impactA_03", "impactA_04" });
            WeapSheetID = 0;
            // 1.5 is the lowest nonzero bullet speed in this group; I01 and J01 use 2 and the
            // dragon bosses use 3.
            BulletSpeed = 1.5f;
            BulletOffset = new Point(5, 5);
            // Evaluates to 2.0. I01 and J01 use the same expression, while the dragon bosses use
            // 1f / 1.0f = 1.0.
            FireRate = 1.0f/0.5f;
            // With AimPlayer true, this set's AimPlayer differs from every other set here, all of
            // which pass false.
            AimPlayer = true;
            // Rectangle(x, y, width, height) gives 20 * 7 = 140 by 20 * 3 = 60, starting at (-36,
            // -36). It therefore spans x from -36 to 104 and y from -36 to 24, which is asymmetric
            // around (0, 0) and much wider than it is tall.
            Bounds = new Rectangle(-36, -36, 20 * 7, 20 * 3);
            SoundFire = Sounds.SoundBlaster0;
            // Only this set assigns Sounds.SoundArrival to SoundBorn; the others use Sounds.None.
            // AnimBorn is still null here.
            SoundBorn = Sounds.SoundArrival;
            SoundDie = Sounds.SoundMonsterKilled;
            SoundImpact = Sounds.SoundMonsterHurt;
        }
    }
    //
    public class SpriteSetEnemyI01 : EntitySet
    {
        /// <summary>
        /// Used directly and also as the base of SpriteSetEnemyI02, whose constructor runs this one
        /// first and then replaces only AnimMove.
        /// </summary>
        public SpriteSetEnemyI01()
            : base()
        {
            AnimIdle = null;
            // Six frames taken from every second numbered name (0000, 0002 up to 0010), with float
            // 1 / 9, about 0.111.
            AnimMove = new SpriteAnimation("EnemyI01", true, 1.0f / (9f), new[] { "enemy090000", "enemy090002", "enemy090004", "enemy090006", "enemy090008", "enemy090010" });
            AnimFire = null;
            AnimBorn = null;
            // Same nine frames and values as H01's death animation, but named "Dying" instead of
            // "Die".
            AnimDie = new SpriteAnimation("Dying", false, 45f / 1000.0f, new[] { "explosionB01", "explosionB02", "explosionB03", "explosionB04", "explosionB05", "explosionB06", "explosionB07", "explosionB08", "explosionB09" });
            // No custom animations, so code that walks AnimCustoms for this set (or for I02, which
            // inherits the null) has to handle null.
            AnimCustoms = null;
            SheetID = 0;

            // The bullet float is 1 / (8 * 2) = 0.0625, slower than H01's 0.05.
            AnimBullet = new SpriteAnimation("Default", true, 1.0f / (8.0f * 2.0f), new[] { "bullet00_0", "bullet00_1", "bullet00_2", "bullet00_3", "bullet00_4", "bullet00_5", "bullet00_6", "bullet00_7" });
            AnimImpact = new SpriteAnimation("ImpactA01", false, 45.0f / 1000.0f, new[] { "impactA_00", "impactA_01", "impactA_02", "impactA_03", "impactA_04" });
            WeapSheetID = 0;
            BulletSpeed = 2f;
            BulletOffset = new Point(5, 5);
            FireRate = 1.0f/0.5f;
            AimPlayer = false;
            // Spans x from -10 to 10 and y from -9 to 7. It is centered horizontally but extends
            // one unit further above (0, 0) than below it.
            Bounds = new Rectangle(-10, -9, 20, 16);
            SoundFire = Sounds.SoundBlaster0;
            // No born sound. AnimBorn is also null, so nothing is configured for this entity's
            // arrival.
            SoundBorn = Sounds.None;
            SoundDie = Sounds.SoundMonsterKilled;
            SoundImpact = Sounds.SoundMonsterHurt;
        }
    }

    //
    public class SpriteSetEnemyI02 : SpriteSetEnemyI01
    {
        /// <summary>
        /// Inherits every I01 value (bullets, bounds, sounds, fire rate, null customs) because
        /// base() runs the I01 constructor in full before the line below.
        /// </summary>
        public SpriteSetEnemyI02()
            : base()
        {
            // Keeps the six-entry, every-second-frame pattern and the 1 / 9 float of I01 but uses
            // a different set of frame names. The animation name changes from "EnemyI01" to
            // "EnemyI02".
            AnimMove = new SpriteAnimation("EnemyI02", true, 1.0f / (9f), new[] { "enemy09g0000", "enemy09g0002", "enemy09g0004", "enemy09g0006", "enemy09g0008", "enemy09g0010" });
        }
    }

    //

    public class SpriteSetEnemyJ01 : EntitySet
    {
        public SpriteSetEnemyJ01()
            : base()
        {
            AnimIdle = null;
            // Ten entries at float 1 / 8 = 0.125. "enemy100000" and "enemy100020" are each listed
            // twice in a row, so those images occupy two slots of the cycle while the others
            // occupy one.
            AnimMove = new SpriteAnimation("EnemyJ01", true, 1.0f / (8f), new[] { 
                "enemy100000",
                "enemy100000",
                "enemy100005", 
                "enemy100010",
                "enemy100015", 
                "enemy100020",
                "enemy100020",
                "enemy100025",
                "enemy100030", 
                "enemy100035"
            });
            AnimFire = null;
            AnimBorn = null;
            // Shares the nine-frame "Dying" animation used by I01.
            AnimDie = new SpriteAnimation("Dying", false, 45f / 1000.0f, new[] { "explosionB01", "explosionB02", "explosionB03", "explosionB04", "explosionB05", "explosionB06", "explosionB07", "explosionB08", "explosionB09" });
            // Null like I01, so this set has no custom animations.
            AnimCustoms = null;
            SheetID = 0;

            // Same bullet animation as I01: eight frames at 0.0625.
            AnimBullet = new SpriteAnimation("Default", true, 1.0f / (8.0f * 2.0f), new[] { "bullet00_0", "bullet00_1", "bullet00_2", "bullet00_3", "bullet00_4", "bullet00_5", "bullet00_6", "bullet00_7" });
            AnimImpact = new SpriteAnimation("ImpactA01", false, 45.0f / 1000.0f, new[] { "impactA_00", "impactA_01", "impactA_02", "impactA_03", "impactA_04" });
            WeapSheetID = 0;
            BulletSpeed = 2f;
            BulletOffset = new Point(5, 5);
            // Evaluates to 2.0, as for H01 and I01.
            FireRate = 1.0f / 0.5f;
            AimPlayer = false;
            // Spans x from -8 to 8 and y from -16 to 8, making the box taller than it is wide and
            // extending twice as far above (0, 0) as below it.
            Bounds = new Rectangle(-8, -16, 16, 24);
            SoundFire = Sounds.SoundBlaster0;
            SoundBorn = Sounds.None;
            SoundDie = Sounds.SoundMonsterKilled;
            SoundImpact = Sounds.SoundMonsterHurt;
        }
    }
    //

    public class SpriteSetEnemyK01 : EntitySet
    {
        /// <summary>
        /// Unlike the other sets, this one configures no weapon, yet it keeps a death animation, a
        /// death sound and one custom animation.
        /// </summary>
        public SpriteSetEnemyK01()
            : base()
        {
            AnimIdle = null;
            // Six entries at float 1 / 8. The order 0000, 0000, 0001, 0002, 0002, 0001 rises to
            // the last image and comes back down, and the first and last images each hold for two
            // slots, so the loop returns smoothly to its start.
            AnimMove = new SpriteAnimation("EnemyK01", true, 1.0f / (8f), new[] { 
                "enemy110000", 
                "enemy110000",
                "enemy110001", 
                "enemy110002",
                "enemy110002",
                "enemy110001"
            });
            AnimFire = null;
            AnimBorn = null;
            AnimDie = new SpriteAnimation("Dying", false, 45f / 1000.0f, new[] { "explosionB01", "explosionB02", "explosionB03", "explosionB04", "explosionB05", "explosionB06", "explosionB07", "explosionB08", "explosionB09" });
            // The only custom entry is a four-frame looping "Tentacle" animation at 1 / 8 = 0.125,
            // the same float as AnimMove.
            AnimCustoms = new SpriteAnimation[]
            {
                new SpriteAnimation("Tentacle", true, 1.0f / 8, new string[] { "enemy11t0000", "enemy11t0001", "enemy11t0002", "enemy11t0003"})
            };
            SheetID = 0;

            // AnimBullet and AnimImpact are null and BulletSpeed, BulletOffset and FireRate are
            // all zero, so every weapon field is empty. Code reading these members for this set
            // has to accept null animations and a zero fire rate.
            AnimBullet = null;
            AnimImpact = null;
            WeapSheetID = 0;
            BulletSpeed = 0f;
            BulletOffset = new Point(0, 0);
            FireRate = 0.0f;
            AimPlayer = false;
            // A 12 by 12 box centered on (0, 0), spanning -6 to 6 on both axes; it is the smallest
            // box in this group.
            Bounds = new Rectangle(-6, -6, 12, 12);
            // SoundFire and SoundImpact are Sounds.None to match the empty weapon, but SoundDie is
            // still set.
            SoundFire = Sounds.None;
            SoundBorn = Sounds.None;
            SoundDie = Sounds.SoundMonsterKilled;
            SoundImpact = Sounds.None;
        }
    }
    //
    public class SpriteSetEnemyBossDragonGreen : EntitySet
    {
        /// <summary>
        /// Serves as the base of SpriteSetEnemyBossDragonPurple. That class inherits every value
        /// assigned here except AnimMove and AnimCustoms, so changing a weapon, bounds or sound
        /// value here changes both bosses.
        /// </summary>
        public SpriteSetEnemyBossDragonGreen()
            : base()
        {
            AnimIdle = null;
            // Three frames at 1 / 12. The same three frame names also occur as single-frame
            // entries in the P2 group of the custom list below.
            AnimMove = new SpriteAnimation("EnemyBossAa", true, 1.0f / (12f), new[] { "20000", "20001", "20031" });
            AnimFire = null;
            AnimBorn = null;
            // Unlike every other set here, AnimDie is null, while SoundDie is still assigned
            // below.
            AnimDie = null;

            // Holds 96 single-frame entries in three groups of 32: P0, P1 and P2. Each group's
            // frame names run from 0000 to 0031 behind the group digit. Within a group, the
            // sixteen Deg names from 0 to 337 are used once for frames 0000 to 0015 and again for
            // frames 0016 to 0031. Any lookup by name therefore sees two entries per name in each
            // group.
            AnimCustoms = new SpriteAnimation[]
            {
                new SpriteAnimation("P0Deg0", true, 1.000f/12.0f, new string[] { "00000" }),
                new SpriteAnimation("P0Deg22", true, 1.000f/12.0f, new string[] { "00001" }),
                new SpriteAnimation("P0Deg45", true, 1.000f/12.0f, new string[] { "00002" }),
                new SpriteAnimation("P0Deg67", true, 1.000f/12.0f, new string[] { "00003" }),
                new SpriteAnimation("P0Deg90", true, 1.000f/12.0f, new string[] { "00004" }),
                new SpriteAnimation("P0Deg112", true, 1.000f/12.0f, new string[] { "00005" }),
                new SpriteAnimation("P0Deg135", true, 1.000f/12.0f, new string[] { "00006" }),
                new SpriteAnimation("P0Deg157", true, 1.000f/12.0f, new string[] { "00007" }),
                new SpriteAnimation("P0Deg180", true, 1.000f/12.0f, new string[] { "00008" }),
                new SpriteAnimation("P0Deg202", true, 1.000f/12.0f, new string[] { "00009" }),
                new SpriteAnimation("P0Deg225", true, 1.000f/12.0f, new string[] { "00010" }),
                new SpriteAnimation("P0Deg247", true, 1.000f/12.0f, new string[] { "00011" }),
                new SpriteAnimation("P0Deg270", true, 1.000f/12.0f, new string[] { "00012" }),
                new SpriteAnimation("P0Deg292", true, 1.000f/12.0f, new string[] { "00013" }),
                new SpriteAnimation("P0Deg315", true, 1.000f/12.0f, new string[] { "00014" }),
                new SpriteAnimation("P0Deg337", true, 1.000f/12.0f, new string[] { "00015" }),
                new SpriteAnimation("P0Deg0", true, 1.000f/12.0f, new string[] { "00016" }),
                new SpriteAnimation("P0Deg22", true, 1.000f/12.0f, new string[] { "00017" }),
                new SpriteAnimation("P0Deg45", true, 1.000f/12.0f, new string[] { "00018" }),
                new SpriteAnimation("P0Deg67", true, 1.000f/12.0f, new string[] { "00019" }),
                new SpriteAnimation("P0Deg90", true, 1.000f/12.0f, new string[] { "00020" }),
                new SpriteAnimation("P0Deg112", true, 1.000f/12.0f, new string[] { "00021" }),
                new SpriteAnimation("P0Deg135", true, 1.000f/12.0f, new string[] { "00022" }),
                new SpriteAnimation("P0Deg157", true, 1.000f/12.0f, new string[] { "00023" }),
                new SpriteAnimation("P0Deg180", true, 1.000f/12.0f, new string[] { "00024" }),
                new SpriteAnimation("P0Deg202", true, 1.000f/12.0f, new string[] { "00025" }),
                new SpriteAnimation("P0Deg225", true, 1.000f/12.0f, new string[] { "00026" }),
                new SpriteAnimation("P0Deg247", true, 1.000f/12.0f, new string[] { "00027" }),
                new SpriteAnimation("P0Deg270", true, 1.000f/12.0f, new string[] { "00028" }),
                new SpriteAnimation("P0Deg292", true, 1.000f/12.0f, new string[] { "00029" }),
                new SpriteAnimation("P0Deg315", true, 1.000f/12.0f, new string[] { "00030" }),
                new SpriteAnimation("P0Deg337", true, 1.000f/12.0f, new string[] { "00031" }),
                //
                new SpriteAnimation("P1Deg0", true, 1.000f/12.0f, new string[] { "10000" }),
                new SpriteAnimation("P1Deg22", true, 1.000f/12.0f, new string[] { "10001" }),
                new SpriteAnimation("P1Deg45", true, 1.000f/12.0f, new string[] { "10002" }),
                new SpriteAnimation("P1Deg67", true, 1.000f/12.0f, new string[] { "10003" }),
                new SpriteAnimation("P1Deg90", true, 1.000f/12.0f, new string[] { "10004" }),
                new SpriteAnimation("P1Deg112", true, 1.000f/12.0f, new string[] { "10005" }),
                new SpriteAnimation("P1Deg135", true, 1.000f/12.0f, new string[] { "10006" }),
                new SpriteAnimation("P1Deg157", true, 1.000f/12.0f, new string[] { "10007" }),
                new SpriteAnimation("P1Deg180", true, 1.000f/12.0f, new string[] { "10008" }),
                new SpriteAnimation("P1Deg202", true, 1.000f/12.0f, new string[] { "10009" }),
                new SpriteAnimation("P1Deg225", true, 1.000f/12.0f, new string[] { "10010" }),
                new SpriteAnimation("P1Deg247", true, 1.000f/12.0f, new string[] { "10011" }),
                new SpriteAnimation("P1Deg270", true, 1.000f/12.0f, new string[] { "10012" }),
                new SpriteAnimation("P1Deg292", true, 1.000f/12.0f, new string[] { "10013" }),
                new SpriteAnimation("P1Deg315", true, 1.000f/12.0f, new string[] { "10014" }),
                new SpriteAnimation("P1Deg337", true, 1.000f/12.0f, new string[] { "10015" }),
                new SpriteAnimation("P1Deg0", true, 1.000f/12.0f, new string[] { "10016" }),
                new SpriteAnimation("P1Deg22", true, 1.000f/12.0f, new string[] { "10017" }),
                new SpriteAnimation("P1Deg45", true, 1.000f/12.0f, new string[] { "10018" }),
                new SpriteAnimation("P1Deg67", true, 1.000f/12.0f, new string[] { "10019" }),
                new SpriteAnimation("P1Deg90", true, 1.000f/12.0f, new string[] { "10020" }),
                new SpriteAnimation("P1Deg112", true, 1.000f/12.0f, new string[] { "10021" }),
                new SpriteAnimation("P1Deg135", true, 1.000f/12.0f, new string[] { "10022" }),
                new SpriteAnimation("P1Deg157", true, 1.000f/12.0f, new string[] { "10023" }),
                new SpriteAnimation("P1Deg180", true, 1.000f/12.0f, new string[] { "10024" }),
                new SpriteAnimation("P1Deg202", true, 1.000f/12.0f, new string[] { "10025" }),
                new SpriteAnimation("P1Deg225", true, 1.000f/12.0f, new string[] { "10026" }),
                new SpriteAnimation("P1Deg247", true, 1.000f/12.0f, new string[] { "10027" }),
                new SpriteAnimation("P1Deg270", true, 1.000f/12.0f, new string[] { "10028" }),
                new SpriteAnimation("P1Deg292", true, 1.000f/12.0f, new string[] { "10029" }),
                new SpriteAnimation("P1Deg315", true, 1.000f/12.0f, new string[] { "10030" }),
                new SpriteAnimation("P1Deg337", true, 1.000f/12.0f, new string[] { "10031" }),
                //
                new SpriteAnimation("P2Deg0", true, 1.000f/12.0f, new string[] { "20000" }),
                new SpriteAnimation("P2Deg22", true, 1.000f/12.0f, new string[] { "20001" }),
                new SpriteAnimation("P2Deg45", true, 1.000f/12.0f, new string[] { "20002" }),
                new SpriteAnimation("P2Deg67", true, 1.000f/12.0f, new string[] { "20003" }),
                new SpriteAnimation("P2Deg90", true, 1.000f/12.0f, new string[] { "20004" }),
                new SpriteAnimation("P2Deg112", true, 1.000f/12.0f, new string[] { "20005" }),
                new SpriteAnimation("P2Deg135", true, 1.000f/12.0f, new string[] { "20006" }),
                new SpriteAnimation("P2Deg157", true, 1.000f/12.0f, new string[] { "20007" }),
                new SpriteAnimation("P2Deg180", true, 1.000f/12.0f, new string[] { "20008" }),
                new SpriteAnimation("P2Deg202", true, 1.000f/12.0f, new string[] { "20009" }),
                new SpriteAnimation("P2Deg225", true, 1.000f/12.0f, new string[] { "20010" }),
                new SpriteAnimation("P2Deg247", true, 1.000f/12.0f, new string[] { "20011" }),
                new SpriteAnimation("P2Deg270", true, 1.000f/12.0f, new string[] { "20012" }),
                new SpriteAnimation("P2Deg292", true, 1.000f/12.0f, new string[] { "20013" }),
                new SpriteAnimation("P2Deg315", true, 1.000f/12.0f, new string[] { "20014" }),
                new SpriteAnimation("P2Deg337", true, 1.000f/12.0f, new string[] { "20015" }),
                new SpriteAnimation("P2Deg0", true, 1.000f/12.0f, new string[] { "20016" }),
                new SpriteAnimation("P2Deg22", true, 1.000f/12.0f, new string[] { "20017" }),
                new SpriteAnimation("P2Deg45", true, 1.000f/12.0f, new string[] { "20018" }),
                new SpriteAnimation("P2Deg67", true, 1.000f/12.0f, new string[] { "20019" }),
                new SpriteAnimation("P2Deg90", true, 1.000f/12.0f, new string[] { "20020" }),
                new SpriteAnimation("P2Deg112", true, 1.000f/12.0f, new string[] { "20021" }),
                new SpriteAnimation("P2Deg135", true, 1.000f/12.0f, new string[] { "20022" }),
                new SpriteAnimation("P2Deg157", true, 1.000f/12.0f, new string[] { "20023" }),
                new SpriteAnimation("P2Deg180", true, 1.000f/12.0f, new string[] { "20024" }),
                new SpriteAnimation("P2Deg202", true, 1.000f/12.0f, new string[] { "20025" }),
                new SpriteAnimation("P2Deg225", true, 1.000f/12.0f, new string[] { "20026" }),
                new SpriteAnimation("P2Deg247", true, 1.000f/12.0f, new string[] { "20027" }),
                new SpriteAnimation("P2Deg270", true, 1.000f/12.0f, new string[] { "20028" }),
                new SpriteAnimation("P2Deg292", true, 1.000f/12.0f, new string[] { "20029" }),
                new SpriteAnimation("P2Deg315", true, 1.000f/12.0f, new string[] { "20030" }),
                new SpriteAnimation("P2Deg337", true, 1.000f/12.0f, new string[] { "20031" })
            };

            // The only sheet value of 1 in this group. The boss body frames are therefore on a
            // different sheet from its bullets, which keep WeapSheetID 0.
            SheetID = 1;

            // Same bullet and impact animations as I01 and J01.
            AnimBullet = new SpriteAnimation("Default", true, 1.0f / (8.0f * 2.0f), new[] { "bullet00_0", "bullet00_1", "bullet00_2", "bullet00_3", "bullet00_4", "bullet00_5", "bullet00_6", "bullet00_7" });
            AnimImpact = new SpriteAnimation("ImpactA01", false, 45.0f / 1000.0f, new[] { "impactA_00", "impactA_01", "impactA_02", "impactA_03", "impactA_04" });
            WeapSheetID = 0;
            // At 3, this is the fastest bullet speed in this group, and BulletOffset is (0, 0),
            // whereas the other firing sets use (5, 5).
            BulletSpeed = 3f;
            BulletOffset = new Point(0, 0);
            // Evaluates to 1.0, half the 2.0 used by H01, I01 and J01.
            FireRate = 1f/1.0f;
            AimPlayer = false;
            // A 32 by 32 box centered on (0, 0), spanning -16 to 16 on both axes.
            Bounds = new Rectangle(-16, -16, 32, 32);
            SoundFire = Sounds.SoundBlaster0;
            SoundBorn = Sounds.None;
            SoundDie = Sounds.SoundMonsterKilled;
            SoundImpact = Sounds.SoundMonsterHurt;
        }
    }

    //
    public class SpriteSetEnemyBossDragonPurple : SpriteSetEnemyBossDragonGreen
    {
        /// <summary>
        /// After base() runs the whole green constructor, this replaces only AnimMove and
        /// AnimCustoms. SheetID 1, null AnimDie, the bullets, bounds, fire rate and sounds all
        /// carry over unchanged.
        /// </summary>
        public SpriteSetEnemyBossDragonPurple()
            : base()
        {
            // Same three-frame pattern and 1 / 12 float as the green boss, using the names 50000,
            // 50001 and 50031. These also appear in the P5 group below.
            AnimMove = new SpriteAnimation("EnemyBossAb", true, 1.0f / (12f), new[] { "50000", "50001", "50031" });

            // Replaces the whole inherited array rather than appending to it, so none of the P0 to
            // P2 entries remain. The new array again has 96 entries in three groups of 32 (P3, P4,
            // P5). It repeats each Deg name twice per group in the same way as the green list.
            AnimCustoms = new SpriteAnimation[]
            {
                new SpriteAnimation("P3Deg0", true, 1.000f/12.0f, new string[] { "30000" }),
                new SpriteAnimation("P3Deg22", true, 1.000f/12.0f, new string[] { "30001" }),
                new SpriteAnimation("P3Deg45", true, 1.000f/12.0f, new string[] { "30002" }),
                new SpriteAnimation("P3Deg67", true, 1.000f/12.0f, new string[] { "30003" }),
                new SpriteAnimation("P3Deg90", true, 1.000f/12.0f, new string[] { "30004" }),
                new SpriteAnimation("P3Deg112", true, 1.000f/12.0f, new string[] { "30005" }),
                new SpriteAnimation("P3Deg135", true, 1.000f/12.0f, new string[] { "30006" }),
                new SpriteAnimation("P3Deg157", true, 1.000f/12.0f, new string[] { "30007" }),
                new SpriteAnimation("P3Deg180", true, 1.000f/12.0f, new string[] { "30008" }),
                new SpriteAnimation("P3Deg202", true, 1.000f/12.0f, new string[] { "30009" }),
                new SpriteAnimation("P3Deg225", true, 1.000f/12.0f, new string[] { "30010" }),
                new SpriteAnimation("P3Deg247", true, 1.000f/12.0f, new string[] { "30011" }),
                new SpriteAnimation("P3Deg270", true, 1.000f/12.0f, new string[] { "30012" }),
                new SpriteAnimation("P3Deg292", true, 1.000f/12.0f, new string[] { "30013" }),
                new SpriteAnimation("P3Deg315", true, 1.000f/12.0f, new string[] { "30014" }),
                new SpriteAnimation("P3Deg337", true, 1.000f/12.0f, new string[] { "30015" }),
                new SpriteAnimation("P3Deg0", true, 1.000f/12.0f, new string[] { "30016" }),
                new SpriteAnimation("P3Deg22", true, 1.000f/12.0f, new string[] { "30017" }),
                new SpriteAnimation("P3Deg45", true, 1.000f/12.0f, new string[] { "30018" }),
                new SpriteAnimation("P3Deg67", true, 1.000f/12.0f, new string[] { "30019" }),
                new SpriteAnimation("P3Deg90", true, 1.000f/12.0f, new string[] { "30020" }),
                new SpriteAnimation("P3Deg112", true, 1.000f/12.0f, new string[] { "30021" }),
                new SpriteAnimation("P3Deg135", true, 1.000f/12.0f, new string[] { "30022" }),
                new SpriteAnimation("P3Deg157", true, 1.000f/12.0f, new string[] { "30023" }),
                new SpriteAnimation("P3Deg180", true, 1.000f/12.0f, new string[] { "30024" }),
                new SpriteAnimation("P3Deg202", true, 1.000f/12.0f, new string[] { "30025" }),
                new SpriteAnimation("P3Deg225", true, 1.000f/12.0f, new string[] { "30026" }),
                new SpriteAnimation("P3Deg247", true, 1.000f/12.0f, new string[] { "30027" }),
                new SpriteAnimation("P3Deg270", true, 1.000f/12.0f, new string[] { "30028" }),
                new SpriteAnimation("P3Deg292", true, 1.000f/12.0f, new string[] { "30029" }),
                new SpriteAnimation("P3Deg315", true, 1.000f/12.0f, new string[] { "30030" }),
                new SpriteAnimation("P3Deg337", true, 1.000f/12.0f, new string[] { "30031" }),
                //
                new SpriteAnimation("P4Deg0", true, 1.000f/12.0f, new string[] { "40000" }),
                new SpriteAnimation("P4Deg22", true, 1.000f/12.0f, new string[] { "40001" }),
                new SpriteAnimation("P4Deg45", true, 1.000f/12.0f, new string[] { "40002" }),
                new SpriteAnimation("P4Deg67", true, 1.000f/12.0f, new string[] { "40003" }),
                new SpriteAnimation("P4Deg90", true, 1.000f/12.0f, new string[] { "40004" }),
                new SpriteAnimation("P4Deg112", true, 1.000f/12.0f, new string[] { "40005" }),
                new SpriteAnimation("P4Deg135", true, 1.000f/12.0f, new string[] { "40006" }),
                new SpriteAnimation("P4Deg157", true, 1.000f/12.0f, new string[] { "40007" }),
                new SpriteAnimation("P4Deg180", true, 1.000f/12.0f, new string[] { "40008" }),
                new SpriteAnimation("P4Deg202", true, 1.000f/12.0f, new string[] { "40009" }),
                new SpriteAnimation("P4Deg225", true, 1.000f/12.0f, new string[] { "40010" }),
                new SpriteAnimation("P4Deg247", true, 1.000f/12.0f, new string[] { "40011" }),
                new SpriteAnimation("P4Deg270", true, 1.000f/12.0f, new string[] { "40012" }),
                new SpriteAnimation("P4Deg292", true, 1.000f/12.0f, new string[] { "40013" }),
                new SpriteAnimation("P4Deg315", true, 1.000f/12.0f, new string[] { "40014" }),
                new SpriteAnimation("P4Deg337", true, 1.000f/12.0f, new string[] { "40015" }),
                new SpriteAnimation("P4Deg0", true, 1.000f/12.0f, new string[] { "40016" }),
                new SpriteAnimation("P4Deg22", true, 1.000f/12.0f, new string[] { "40017" }),
                new SpriteAnimation("P4Deg45", true, 1.000f/12.0f, new string[] { "40018" }),
                new SpriteAnimation("P4Deg67", true, 1.000f/12.0f, new string[] { "40019" }),
                new SpriteAnimation("P4Deg90", true, 1.000f/12.0f, new string[] { "40020" }),
                new SpriteAnimation("P4Deg112", true, 1.000f/12.0f, new string[] { "40021" }),
                new SpriteAnimation("P4Deg135", true, 1.000f/12.0f, new string[] { "40022" }),
                new SpriteAnimation("P4Deg157", true, 1.000f/12.0f, new string[] { "40023" }),
                new SpriteAnimation("P4Deg180", true, 1.000f/12.0f, new string[] { "40024" }),
                new SpriteAnimation("P4Deg202", true, 1.000f/12.0f, new string[] { "40025" }),
                new SpriteAnimation("P4Deg225", true, 1.000f/12.0f, new string[] { "40026" }),
                new SpriteAnimation("P4Deg247", true, 1.000f/12.0f, new string[] { "40027" }),
                new SpriteAnimation("P4Deg270", true, 1.000f/12.0f, new string[] { "40028" }),
                new SpriteAnimation("P4Deg292", true, 1.000f/12.0f, new string[] { "40029" }),
                new SpriteAnimation("P4Deg315", true, 1.000f/12.0f, new string[] { "40030" }),
                new SpriteAnimation("P4Deg337", true, 1.000f/12.0f, new string[] { "40031" }),
                //
                new SpriteAnimation("P5Deg0", true, 1.000f/12.0f, new string[] { "50000" }),
                new SpriteAnimation("P5Deg22", true, 1.000f/12.0f, new string[] { "50001" }),
                new SpriteAnimation("P5Deg45", true, 1.000f/12.0f, new string[] { "50002" }),
                new SpriteAnimation("P5Deg67", true, 1.000f/12.0f, new string[] { "50003" }),
                new SpriteAnimation("P5Deg90", true, 1.000f/12.0f, new string[] { "50004" }),
                new SpriteAnimation("P5Deg112", true, 1.000f/12.0f, new string[] { "50005" }),
                new SpriteAnimation("P5Deg135", true, 1.000f/12.0f, new string[] { "50006" }),
                new SpriteAnimation("P5Deg157", true, 1.000f/12.0f, new string[] { "50007" }),
                new SpriteAnimation("P5Deg180", true, 1.000f/12.0f, new string[] { "50008" }),
                new SpriteAnimation("P5Deg202", true, 1.000f/12.0f, new string[] { "50009" }),
                new SpriteAnimation("P5Deg225", true, 1.000f/12.0f, new string[] { "50010" }),
                new SpriteAnimation("P5Deg247", true, 1.000f/12.0f, new string[] { "50011" }),
                new SpriteAnimation("P5Deg270", true, 1.000f/12.0f, new string[] { "50012" }),
                new SpriteAnimation("P5Deg292", true, 1.000f/12.0f, new string[] { "50013" }),
                new SpriteAnimation("P5Deg315", true, 1.000f/12.0f, new string[] { "50014" }),
                new SpriteAnimation("P5Deg337", true, 1.000f/12.0f, new string[] { "50015" }),
                new SpriteAnimation("P5Deg0", true, 1.000f/12.0f, new string[] { "50016" }),
                new SpriteAnimation("P5Deg22", true, 1.000f/12.0f, new string[] { "50017" }),
                new SpriteAnimation("P5Deg45", true, 1.000f/12.0f, new string[] { "50018" }),
                new SpriteAnimation("P5Deg67", true, 1.000f/12.0f, new string[] { "50019" }),
                new SpriteAnimation("P5Deg90", true, 1.000f/12.0f, new string[] { "50020" }),
                new SpriteAnimation("P5Deg112", true, 1.000f/12.0f, new string[] { "50021" }),
                new SpriteAnimation("P5Deg135", true, 1.000f/12.0f, new string[] { "50022" }),
                new SpriteAnimation("P5Deg157", true, 1.000f/12.0f, new string[] { "50023" }),
                new SpriteAnimation("P5Deg180", true, 1.000f/12.0f, new string[] { "50024" }),
                new SpriteAnimation("P5Deg202", true, 1.000f/12.0f, new string[] { "50025" }),
                new SpriteAnimation("P5Deg225", true, 1.000f/12.0f, new string[] { "50026" }),
                new SpriteAnimation("P5Deg247", true, 1.000f/12.0f, new string[] { "50027" }),
                new SpriteAnimation("P5Deg270", true, 1.000f/12.0f, new string[] { "50028" }),
                new SpriteAnimation("P5Deg292", true, 1.000f/12.0f, new string[] { "50029" }),
                new SpriteAnimation("P5Deg315", true, 1.000f/12.0f, new string[] { "50030" }),
                new SpriteAnimation("P5Deg337", true, 1.000f/12.0f, new string[] { "50031" })
            };
        }
    }
}
