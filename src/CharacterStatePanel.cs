using UnityEngine;

/// <summary>
/// The lobby's character panel, with the button to the event store that sells the gift package.
/// </summary>
public class CharacterStatePanel : MonoBehaviour
{
	public UISprite EventStoreButton;

	void Start ()
	{
		checkEventStore();
	}

	/// <summary>
	/// Shows the event-store button only while the gift package is unbought.
	/// </summary>
	public void checkEventStore()
	{
		EventStoreButton.enabled = !Global.PlayerInfo.IsBuyGift;
	}
}
