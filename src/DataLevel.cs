/*
 * Describes a level as plain data: music names, width, collision tile names, entity spawn records
 * and scrolling background layers. The nested structs are value records filled from level
 * definitions and read by other game code.
 */
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;

namespace Shmup_GL {
    public class DataLevelBase {

        /// <summary>
        /// Spawn record for one entity, with grid position, sprite set, behaviour and combat stats
        /// such as life, speed, damage and points.
        /// </summary>
        public struct EntityInfos {
            public EntityType Type;
            public Point Position;
            public Point PosOffset;
            public EntitySet SpriteSet;
            public Bhvr Behavior;
            public bool FollowCamera;
            public float WaitTime;
            public int Difficulty;
            public int Life;
            public float Speed;
            public int Damages;
            public int Points;
            public int Bonus;
            public bool IsInvincible;  
        }
        public struct LayerInfos {
            public int SheetID;
            public float ScrollSpeed;
            /// <summary>
            /// Segment names making up one scrolling layer, which scrolls at ScrollSpeed.
            /// </summary>
            public string[] Segments;
        }


        // --- Informations du niveau ---
        public string MusicJourney;
        public string MusicBoss;
        public int LevelWidth;
        public List<string> CollisionTiles;
        public EntityInfos[] EntitiesInfos;
        public LayerInfos[] LayersInfos;
        public int LayersEnt;
    }
}
