using UnityEngine;

/// <summary>
/// The lobby scene's game manager, whose top bar shows the player's Gold and Crystal.
/// </summary>
public class GameManager : MonoBehaviour
{
	private static GameManager _instance = null;
	public static GameManager Get
	{
		get { return _instance; }
	}

	public UILabel GoldLabel;
	public UILabel CrystalLabel;

	void Awake ()
	{
		_instance = this;
	}

	public void UpdateTopInfo()
	{
		GoldLabel.text = Global.PlayerInfo.UserInfoData.Gold.ToString();
		CrystalLabel.text = Global.PlayerInfo.UserInfoData.Crystal.ToString();
	}
}
