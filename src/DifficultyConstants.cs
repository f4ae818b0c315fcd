/*
 * Groups the tuning numbers that change with difficulty behind one interface, with three
 * implementations: EasyMode, HardMode and KaijuMode. Every property is a getter returning a
 * literal, so the values never change at run time and two instances of one mode always read the
 * same. Switching difficulty therefore means holding a different implementation, not changing a
 * value. The members cover the end-of-level time bonus, lives and power-up counts, common-enemy
 * speed multipliers, turret life and the CyberStrugg boss.
 */
namespace Shmup_GL
{
    /// <summary>
    /// Constantes à faire varier en fonction du mode de difficulté.
    /// </summary>
    public interface IDifficultyConstants
    {
        /// <summary>
        /// 20 on easy, 35 on hard, 55 on kaiju.
        /// </summary>
        int TimeToPointsMul { get; }//Valeur divisée à chaque seconde pour avoir le bonus final à chaque fin de niveau

        /// <summary>
        /// Lives run 7, 3 and 0 from easy to kaiju; PlayerStartPOWWeapon is 0 in all three modes,
        /// and PlayerStartPOWCapsules is 1 only on easy.
        /// </summary>
        int PlayerArcadeLives { get; }
        int PlayerStartPOWWeapon { get; }
        int PlayerStartPOWCapsules { get; }
        /// <summary>
        /// The three death values, for weapon, speed and capsule in that order, are 0, 1, 0 on
        /// easy, 1, 1, 1 on hard and 4, 4, 4 on kaiju.
        /// </summary>
        int PlayerDeathSubPOWWeapon { get; }
        int PlayerDeathSubPOWSpeed { get; }
        int PlayerDeathSubPOWCapsule { get; }

        /// <summary>
        /// Easy's 0.975 turns a base value of 2 into 1.95, hard's 1 leaves it at 2, and kaiju's
        /// 1.025 gives 2.05.
        /// </summary>
        float EnemiesCommonSpeedMul { get; }//multiplie l'attribut de base "SPEED_COMMON"
        /// <summary>
        /// For a base bullet speed of 2: 0.95 gives 1.9 on easy, 1 keeps 2 on hard, 1.1 gives 2.2
        /// on kaiju.
        /// </summary>
        float EnemiesCommonBulletSpeedMul { get; }//multiplie l'attribut de vitesse de base du tir (attribut map: "BulletSpeed")
        /// <summary>
        /// 90, 100 and 120 from easy to kaiju.
        /// </summary>
        int EnemiesComposedTurretLife { get; }//attribut de base des tourelles sur les monstres composés

        /// <summary>
        /// Boss life is 5000, 7000 and 10000. BossCyberStruggMultiDuration (1.75) and
        /// BossCyberStruggMultiFireRate (0.41) are equal in all three modes; beam duration and both
        /// multi speeds rise with difficulty, and homing speed rises 1.35, 1.5, 1.65 while the
        /// homing fire-rate value falls 5, 4, 3.75.
        /// </summary>
        int BossCyberStruggLife { get; }
        float BossCyberStruggBeamDuration { get; }
        float BossCyberStruggMultiDuration { get; }
        float BossCyberStruggMultiFireRate { get; }
        float BossCyberStruggMultiSpeed1 { get; }
        float BossCyberStruggMultiSpeed2 { get; }
        float BossCyberStruggHomingFireRate { get; }
        float BossCyberStruggHomingSpeed { get; }
    }

    public class EasyMode : IDifficultyConstants
    {
        public int TimeToPointsMul { get { return 20; } }

        public int PlayerArcadeLives { get { return 7; } }
        public int PlayerStartPOWWeapon { get { return 0; } }
        public int PlayerStartPOWCapsules { get { return 1; } }
        public int PlayerDeathSubPOWWeapon { get { return 0; } }
        public int PlayerDeathSubPOWSpeed { get { return 1; } }
        public int PlayerDeathSubPOWCapsule { get { return 0; } }

        public float EnemiesCommonSpeedMul { get { return 0.975f; } }
        public float EnemiesCommonBulletSpeedMul { get { return 0.95f; } }
        public int EnemiesComposedTurretLife { get { return 90; } }

        public int BossCyberStruggLife { get { return 5000; } }
        public float BossCyberStruggBeamDuration { get { return 2.15f; } }
        public float BossCyberStruggMultiDuration { get { return 1.75f; } }
        public float BossCyberStruggMultiFireRate { get { return 0.41f; } }
        public float BossCyberStruggMultiSpeed1 { get { return 2.25f; } }
        public float BossCyberStruggMultiSpeed2 { get { return 2f; } }
        public float BossCyberStruggHomingFireRate { get { return 5f; } }
        public float BossCyberStruggHomingSpeed { get { return 1.35f; } }
    }
    public class HardMode : IDifficultyConstants
    {
        public int TimeToPointsMul { get { return 35; } }

        public int PlayerArcadeLives { get { return 3; } }
        public int PlayerStartPOWWeapon { get { return 0; } }
        public int PlayerStartPOWCapsules { get { return 0; } }
        public int PlayerDeathSubPOWWeapon { get { return 1; } }
        public int PlayerDeathSubPOWSpeed { get { return 1; } }
        public int PlayerDeathSubPOWCapsule { get { return 1; } }

        public float EnemiesCommonSpeedMul { get { return 1; } }
        public float EnemiesCommonBulletSpeedMul { get { return 1; } }
        public int EnemiesComposedTurretLife { get { return 100; } }

        public int BossCyberStruggLife { get { return 7000; } }
        public float BossCyberStruggBeamDuration { get { return 2.45f; } }
        public float BossCyberStruggMultiDuration { get { return 1.75f; } }
        public float BossCyberStruggMultiFireRate { get { return 0.41f; } }
        public float BossCyberStruggMultiSpeed1 { get { return 2.5f; } }
        public float BossCyberStruggMultiSpeed2 { get { return 2.2f; } }
        public float BossCyberStruggHomingFireRate { get { return 4f; } }
        public float BossCyberStruggHomingSpeed { get { return 1.5f; } }
    }
    public class KaijuMode : IDifficultyConstants
    {
        public int TimeToPointsMul { get { return 55; } }

        public int PlayerArcadeLives { get { return 0; } }
        public int PlayerStartPOWWeapon { get { return 0; } }
        public int PlayerStartPOWCapsules { get { return 0; } }
        public int PlayerDeathSubPOWWeapon { get { return 4; } }
        public int PlayerDeathSubPOWSpeed { get { return 4; } }
        public int PlayerDeathSubPOWCapsule { get { return 4; } }

        public float EnemiesCommonSpeedMul { get { return 1.025f; } }
        public float EnemiesCommonBulletSpeedMul { get { return 1.1f; } }
        public int EnemiesComposedTurretLife { get { return 120; } }

        public int BossCyberStruggLife { get { return 10000; } }
        public float BossCyberStruggBeamDuration { get { return 2.75f; } }
        public float BossCyberStruggMultiDuration { get { return 1.75f; } }
        public float BossCyberStruggMultiFireRate { get { return 0.41f; } }
        public float BossCyberStruggMultiSpeed1 { get { return 3f; } }
        public float BossCyberStruggMultiSpeed2 { get { return 2.5f; } }
        public float BossCyberStruggHomingFireRate { get { return 3.75f; } }
        public float BossCyberStruggHomingSpeed { get { return 1.65f; } }
    }
}
