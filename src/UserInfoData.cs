/// <summary>
/// The player's balances and item counts.
/// </summary>
public class UserInfoData
{
	public int Gold;
	public int Crystal;
	public int Heart;
	public int Key;
	public int ItemCount_Magnetic;
	public int ItemCount_Atk;
	public int ItemCount_HP;
}
