/*
 * Holds one level's layout as constant data assigned in a parameterless constructor: a music key,
 * three background layers, a grid of collision strings, a width and nine entity descriptions. The
 * assigned members are not declared here, so they come from DataLevelBase, and their values exist
 * only once this constructor has run. Beyond a few constant arithmetic expressions nothing is
 * computed. Each entity entry creates its own sprite-set and behaviour objects with new, so no two
 * entries share an instance.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
namespace Shmup_GL
{
    public class DataLevel02 : DataLevelBase
    {
        public DataLevel02 ()
        {
            MusicJourney = "SplashWave";


            // All three layers use sheet 2. ScrollSpeed is 0.5, 5 and 1, so the second layer's
            // value is ten times the first and five times the third. The segment lists hold five
            // names (L0_0 to L0_2, then the first two again), a single name, and eight names
            // (three L3_14, four L3_12, one L3_11).
            LayersInfos = new LayerInfos[] {
                new LayerInfos{
                    SheetID = 2, ScrollSpeed = 0.5f,
                    Segments = new string[]{
                        "L0_0", "L0_1", "L0_2", "L0_0", "L0_1"
                    }
                },
                new LayerInfos{
                    SheetID = 2, ScrollSpeed = 5f,
                    Segments = new string[]{
                        "L2_0"
                    }
                },
                new LayerInfos{
                    SheetID = 2, ScrollSpeed = 1,
                    Segments = new string[]{
                        "L3_14", "L3_14", "L3_14", "L3_12", "L3_12", "L3_12", "L3_12", "L3_11"
                    }
                }
            };

            LayersEnt = 2;

            // Twelve strings of 40 characters each, as the inline note records. Only the last one
            // holds any character other than '0': a '1' at indices 0, 19, 20 and 39. The strings
            // go into a List<string> through a collection initializer, in the order written.
            CollisionTiles = (new List<string>{
                "0000000000000000000000000000000000000000",
                "0000000000000000000000000000000000000000",
                "0000000000000000000000000000000000000000",
                "0000000000000000000000000000000000000000",
                "0000000000000000000000000000000000000000",
                "0000000000000000000000000000000000000000",
                "0000000000000000000000000000000000000000",
                "0000000000000000000000000000000000000000",
                "0000000000000000000000000000000000000000",
                "0000000000000000000000000000000000000000",
                "0000000000000000000000000000000000000000",
                //l = 40
                "1000000000000000000110000000000000000001"
            });

            LevelWidth = 20;

            // Nine entries. The first four (animation, power-up, boss, cannon) have Speed 0,
            // BhvrLineLeft and FollowCamera false. The five EnemyCommon entries have Speed 0.5,
            // BhvrZigZag02, FollowCamera true, WaitTime rising 33, 80, 118, 151, 181 and
            // Difficulty 1, 3, 3, 4, 4. The x expression 16 * 3 + 8 + 104 - 16 * 2 gives 48 + 8 +
            // 104 - 32 = 128, so the power-up and cannon share x 128 at y 64 and 24. The boss's
            // WaitTime of -10 is the only negative one, and its Life of 5000 equals EasyMode's
            // BossCyberStruggLife.
            EntitiesInfos = new EntityInfos[] {
                new EntityInfos { Type = EntityType.Animation, Position = new Point(127, 96), PosOffset = new Point(0, 0),
                SpriteSet = new SpriteSetAnim003(), Behavior = new BhvrLineLeft(),
                FollowCamera = false, WaitTime = 0, Difficulty = 0, Life = 15,
                Speed = 0f, Damages = 10, Points = 5, Bonus = 0, IsInvincible = false },
                new EntityInfos { Type = EntityType.PowerUp, Position = new Point(16 * 3 + 8 + 104 - 16 * 2, 64), PosOffset = new Point(0, 0),
                SpriteSet = new SpriteSetEnemyA01(), Behavior = new BhvrLineLeft(),
                FollowCamera = false, WaitTime = 0, Difficulty = 0, Life = 1000,
                Speed = 0f, Damages = 10, Points = 500, Bonus = 1, IsInvincible = true },
                new EntityInfos { Type = EntityType.BossCyberStrugg, Position = new Point(246, 64), PosOffset = new Point(0, 0),
                SpriteSet = new SpriteSetEnemyBossCyberStrugg(), Behavior = new BhvrLineLeft(),
                FollowCamera = false, WaitTime = -10, Difficulty = 0, Life = 5000,
                Speed = 0f, Damages = 10, Points = 5, Bonus = 0, IsInvincible = true },
                new EntityInfos { Type = EntityType.UltraCannon, Position = new Point(16 * 3 + 8 + 104 - 16 * 2, 24), PosOffset = new Point(0, 0),
                SpriteSet = new SpriteSetUltraCannon(), Behavior = new BhvrLineLeft(),
                FollowCamera = false, WaitTime = 0, Difficulty = 0, Life = 1000,
                Speed = 0f, Damages = 10, Points = 500, Bonus = 1, IsInvincible = true },

                new EntityInfos { Type = EntityType.EnemyCommon, Position = new Point(136, 64 + 16 + 8), PosOffset = new Point(0, 0),
                SpriteSet = new SpriteSetPOW_unit(), Behavior = new BhvrZigZag02(),
                FollowCamera = true, WaitTime = 33, Difficulty = 1, Life = 5,
                Speed = 0.5f, Damages = 10, Points = 5, Bonus = 1, IsInvincible = false },
                new EntityInfos { Type = EntityType.EnemyCommon, Position = new Point(146, 98), PosOffset = new Point(0, 0),
                SpriteSet = new SpriteSetPOW_unit(), Behavior = new BhvrZigZag02(),
                FollowCamera = true, WaitTime = 80, Difficulty = 3, Life = 5,
                Speed = 0.5f, Damages = 10, Points = 5, Bonus = 2, IsInvincible = false },
                new EntityInfos { Type = EntityType.EnemyCommon, Position = new Point(146, 78), PosOffset = new Point(0, 0),
                SpriteSet = new SpriteSetPOW_unit(), Behavior = new BhvrZigZag02(),
                FollowCamera = true, WaitTime = 118, Difficulty = 3, Life = 5,
                Speed = 0.5f, Damages = 10, Points = 5, Bonus = 3, IsInvincible = false },
                new EntityInfos { Type = EntityType.EnemyCommon, Position = new Point(166, 98), PosOffset = new Point(0, 0),
                SpriteSet = new SpriteSetPOW_unit(), Behavior = new BhvrZigZag02(),
                FollowCamera = true, WaitTime = 151, Difficulty = 4, Life = 5,
                Speed = 0.5f, Damages = 10, Points = 5, Bonus = 4, IsInvincible = false },
                new EntityInfos { Type = EntityType.EnemyCommon, Position = new Point(166, 78), PosOffset = new Point(0, 0),
                SpriteSet = new SpriteSetPOW_unit(), Behavior = new BhvrZigZag02(),
                FollowCamera = true, WaitTime = 181, Difficulty = 4, Life = 5,
                Speed = 0.5f, Damages = 10, Points = 5, Bonus = 1, IsInvincible = false }

            };

        }
    }
}
