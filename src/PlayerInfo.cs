/*
 * Holds everything the reply handlers store for the current player, in one object that
 * Global.PlayerInfo points to and that a leave reply replaces with a fresh one.
 */
using System.Collections.Generic;

/// <summary>
/// What the game keeps of the player, as the server's replies leave it.
/// </summary>
public class PlayerInfo
{
	public string UserID;
	public string NickName;
	public string Version;
	public bool IsPush;
	public int ServerTime;
	public string MaintenanceMessage;
	/// <summary>
	/// Starts non-null so balance handlers can write Gold or Crystal before any init reply; an init
	/// reply swaps in the reply's own object.
	/// </summary>
	public UserInfoData UserInfoData = new UserInfoData();

	public int CurrentStageID;
	public int BestScore;
	public int RelayCount;
	public List<int> StageList = new List<int>();
	public List<int> WorldList = new List<int>();
	public List<int> SummonList = new List<int>();
	/// <summary>
	/// Lists that handlers append to start empty, so a single purchase or unlock can be added
	/// before any full list has arrived.
	/// </summary>
	public List<int> SummonItemList = new List<int>();
	public List<int> UnlockStageList = new List<int>();
	/// <summary>
	/// Rank entries, like friends and mail, are strings, while stage, shop and equipment entries
	/// are int ids.
	/// </summary>
	public List<string> StageRankList = new List<string>();

	public List<int> CharacterList = new List<int>();
	public List<int> PetList = new List<int>();
	public List<int> ArtifactList = new List<int>();
	public List<int> WeaponList = new List<int>();
	public List<int> ItemList = new List<int>();
	public List<int> RuneList = new List<int>();
	public List<int> StoreList = new List<int>();
	/// <summary>
	/// Set by the gift handler and read by CharacterStatePanel to hide the event-store button once
	/// true.
	/// </summary>
	public bool IsBuyGift;

	public int ArtifactSlotCount;
	public List<int> EquipArtifactList = new List<int>();
	/// <summary>
	/// One id, not a list: equipping a weapon replaces the previous one.
	/// </summary>
	public int EquipWeaponID;
	public int SelectCharID;
	public int SelectPetID;
	public List<int> AbillityList = new List<int>();

	public List<string> FriendList = new List<string>();
	/// <summary>
	/// Invites and hearts sent grow one id per reply, while most other lists are replaced whole.
	/// </summary>
	public List<string> InviteList = new List<string>();
	public List<string> HeartSentList = new List<string>();
	public string CallFriendID;
	public List<string> ProudList = new List<string>();
	public string DetailUserID;
	public int DetailBestScore;
	public List<string> RankList = new List<string>();
	public List<string> RecommendList = new List<string>();
	public List<string> RequestList = new List<string>();

	public List<string> MessageList = new List<string>();
	public int MessageCount;
	public List<string> SentList = new List<string>();

	public int CheckInCount;
	public List<int> TaskList = new List<int>();
	public List<int> TaskRewardList = new List<int>();
	public List<int> BoxList = new List<int>();
	public int SelectBoxID;
}
