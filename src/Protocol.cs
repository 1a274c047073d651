/*
 * Declares one class per server reply, each holding only public fields, so a JSON parser with
 * fields enabled fills them directly. Replies that share a handler derive from one another: a
 * derived reply adds nothing or only an unused field, which lets the base handler take it
 * unchanged. Several fields arrive but no handler stores them, such as IsStageComplete, StoreID,
 * ItemType and the gift's parts.
 */
using System.Collections.Generic;

// The server's replies, as NetRecvManager receives them once parsed. Each carries what its handler
// in GameNetRecvWrapperManager stores; a Gold, Crystal, Heart or Key field is the balance after the
// action.
namespace Protocol
{
	public class RES_Ver { public string Version; }
	public class RES_Join { public string UserID; }
	/// <summary>
	/// Adds nothing, so RecvAuth can pass itself to RecvJoin.
	/// </summary>
	public class RES_Auth : RES_Join { }
	/// <summary>
	/// Starts non-null, so a reply parsed from an empty object still carries zero balances instead
	/// of null.
	/// </summary>
	public class RES_Init { public UserInfoData UserInfoData = new UserInfoData(); }
	/// <summary>
	/// Carries no fields; receiving it is the whole message.
	/// </summary>
	public class RES_Leave { }
	public class RES_Nick { public string NickName; }
	public class RES_Option { public bool IsPush; }
	public class RES_Tick { public int Heart; }
	public class RES_Check { public int ServerTime; }
	public class RES_Maintenance { public string Message; }

	public class RES_Start { public int StageID; }
	/// <summary>
	/// IsStageComplete tells a cleared stage from a failed one; the balances are written either
	/// way.
	/// </summary>
	public class RES_Finish { public bool IsStageComplete; public int Gold, Crystal; }
	public class RES_StageInfo { public List<int> StageList; }
	public class RES_StageRank { public List<string> StageRankList; }
	public class RES_WorldInfo { public List<int> WorldList; }
	public class RES_StageSummon { public List<int> SummonList; }
	public class RES_StageSummonItem { public int ItemID, Gold, Crystal; }
	public class RES_UnlockInfo { public List<int> UnlockStageList; }
	public class RES_UnlockStage { public int StageID, Gold, Crystal; }
	public class RES_Relay { public int RelayCount; }

	public class RES_BuyCharacter { public int CharID, Gold, Crystal; }
	public class RES_BuyPet { public int PetID, Gold, Crystal; }
	public class RES_BuyArtifact { public int ArtifactID, Gold, Crystal; }
	public class RES_BuyNewWeapon { public int WeaponID, Gold, Crystal; }
	public class RES_BuyStoreItem { public int ItemID, Gold, Crystal; }
	public class RES_LotteryRune { public int RuneID, Gold, Crystal; }
	public class RES_BuyGold { public int StoreID, Gold, Crystal; }
	public class RES_BuyHeart { public int StoreID, Heart, Crystal; }
	public class RES_BuyKey { public int Key, Crystal; }
	public class RES_StoreList { public List<int> StoreList; }
	/// <summary>
	/// Holds a character purchase, a pet purchase, both or neither; a null part means that kind was
	/// not in the package.
	/// </summary>
	public class RES_BuyGift { public RES_BuyCharacter res_char; public RES_BuyPet res_pet; }

	/// <summary>
	/// Base of every reply that only sets Crystal; RecvCrystal accepts any of them.
	/// </summary>
	public class RES_ChargePower { public int Crystal; }
	public class RES_CashBuy : RES_ChargePower { }
	public class RES_BuyCrystal : RES_ChargePower { public int StoreID; }
	/// <summary>
	/// Derives from RES_BuyCrystal, so it carries a StoreID as well as the Crystal after the gift.
	/// </summary>
	public class RES_GiveCrystal : RES_BuyCrystal { }

	public class RES_ArtifactSlotOpen { public int SlotCount, Crystal; }
	public class RES_ArtifactEquip { public List<int> EquipArtifactList; }
	/// <summary>
	/// Same shape as an equip reply: the full equipped list after the change.
	/// </summary>
	public class RES_ArtifactUnEquip : RES_ArtifactEquip { }
	public class RES_EquipNewWeapon { public int WeaponID; }
	/// <summary>
	/// The old id names the entry to take out of the list and the new id the one to put in.
	/// </summary>
	public class RES_ArtifactEnchant { public int OldArtifactID, ArtifactID, Gold, Crystal; }
	public class RES_NewWeaponEnchant { public int OldWeaponID, WeaponID, Gold, Crystal; }
	public class RES_UpgradeCharacter { public int OldCharID, CharID, Gold, Crystal; }
	public class RES_UpgradePet { public int OldPetID, PetID, Gold, Crystal; }
	public class RES_SelectCharacter { public int CharID; }
	public class RES_SelectPet { public int PetID; }
	public class RES_UpgradeAccountAbillity { public List<int> AbillityList; public int Gold, Crystal; }

	public class RES_Friend { public List<string> FriendList; }
	public class RES_Invite { public string FriendID; }
	public class RES_Heart { public string FriendID; }
	public class RES_CallFriend { public string FriendID; }
	public class RES_Proud { public List<string> ProudList; }
	public class RES_UserDetail { public string UserID; public int BestScore; }
	public class RES_Score { public int BestScore, Gold, Crystal; }
	public class RES_Rank { public List<string> RankList; }
	public class RES_Recommend { public List<string> RecommendList; }
	public class RES_Request { public List<string> RequestList; }

	public class RES_Message { public List<string> MessageList; }
	public class RES_MCount { public int Count; }
	/// <summary>
	/// ItemType tells what kind of mail item was taken; only the balances and Heart are stored.
	/// </summary>
	public class RES_Accept { public int ItemType, Gold, Crystal, Heart; }
	public class RES_SentList { public List<string> SentList; }

	public class RES_Coupon { public int Gold, Crystal; }
	/// <summary>
	/// Rank, review and shock rewards share the coupon shape: balances after the reward and nothing
	/// else.
	/// </summary>
	public class RES_RankReward : RES_Coupon { }
	public class RES_Review : RES_Coupon { }
	public class RES_ShockReward : RES_Coupon { }
	public class RES_CheckIn { public int CheckInCount, Gold, Crystal; }
	/// <summary>
	/// Same shape as a check-in, so a daily sign-in is stored the same way.
	/// </summary>
	public class RES_DailySign : RES_CheckIn { }
	public class RES_ActivityPage { public List<int> TaskList; }
	public class RES_ActivityAwardGet { public int TaskID, Gold, Crystal; }
	public class RES_TreasureBox { public List<int> BoxList; }
	public class RES_TreasureGet { public int BoxID; }
	/// <summary>
	/// Key, like Gold and Crystal, is the count after the box was opened.
	/// </summary>
	public class RES_TreasureBoxOpen { public int Key, Gold, Crystal; }
}
