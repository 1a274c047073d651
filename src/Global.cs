/// <summary>
/// The game's shared state: the player, and the lobby scene once it has woken.
/// </summary>
public static class Global
{
	public static PlayerInfo PlayerInfo = new PlayerInfo();
	internal static SceneLobby lobbyScene = null;

	public static SceneLobby GetLobbyScene()
	{
		return lobbyScene;
	}
}
