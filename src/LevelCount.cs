/// <summary>
/// Level indices that MoveBullet compares with GlobalGameHandler.LevelNo.
/// </summary>
public enum LevelCount
{
	L0,
	L1
}
