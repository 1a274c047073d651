using UnityEngine;

/// <summary>
/// The lobby scene, which Global.GetLobbyScene() returns once it has woken.
/// </summary>
public class SceneLobby : MonoBehaviour
{
	public CharacterStatePanel CharacterStatePanelScript;

	void Awake ()
	{
		Global.lobbyScene = this;
	}
}
