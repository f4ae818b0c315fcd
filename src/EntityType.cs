/*
 * Level entity kinds, and facing directions whose values are the signs -1 and 1.
 */
namespace Shmup_GL
{
	public enum EntityType
	{
		Animation, BossCyberStrugg, BossDragon, EnemyCommon, EnemyCommonZoomIn, EnemyDoorBottom, EnemyDoorTop, EnemyShipComposed, EnemyVirus, PowerUp, UltraCannon
	}

	public enum FaceDirection
	{
		Left = -1, Right = 1
	}
}
