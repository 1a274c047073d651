/*
 * Takes each parsed server reply and writes what it carries into the shared Global.PlayerInfo.
 * Replies that change Gold or Crystal go through SetBalance or SetCrystal, which write the new
 * values and then redraw the top bar through GameManager.Get, so the lobby's GameManager must have
 * woken before any of those replies arrive. Replies that add one thing go through Add, and
 * upgrades or enchants go through Replace, which in turn uses Add. Several handlers take a reply
 * type that derives from another handler's type and simply forward to that handler, so each family
 * of replies is stored in one place.
 */
using System.Collections.Generic;

/// <summary>
/// The game's handlers of the server's replies, which NetRecvManager calls: each stores what its
/// reply carries in Global.PlayerInfo and refreshes the top bar when Gold or Crystal changed.
/// </summary>
public class GameNetRecvWrapperManager {

	/// <summary>
	/// Created on first use of Get and shared after that; every caller works on the same handler
	/// object.
	/// </summary>
	private static GameNetRecvWrapperManager _instance = null;
	public static GameNetRecvWrapperManager Get
	{
		get
		{
			if(_instance == null) {
				_instance = new GameNetRecvWrapperManager();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Writes the balances a reply carries after its action, then refreshes the top bar.
	/// </summary>
	private void SetBalance(int gold, int crystal)
	{
		// Gold is written before SetCrystal so that the single top-bar refresh at its end sees
		// both new values; a refresh before either write would leave one label stale.
		Global.PlayerInfo.UserInfoData.Gold = gold;
		SetCrystal(crystal);
	}

	/// <summary>
	/// Sets the Crystal balance and redraws both top-bar labels from the player's current Gold and
	/// Crystal. Gold is not changed here, so a reply that carries only Crystal leaves the shown
	/// Gold as it was.
	/// </summary>
	private void SetCrystal(int crystal)
	{
		Global.PlayerInfo.UserInfoData.Crystal = crystal;
		GameManager.Get.UpdateTopInfo();
	}

	/// <summary>
	/// Adds what was bought or won to its list and writes the balances left after it.
	/// </summary>
	private void Add(List<int> list, int id, int gold, int crystal)
	{
		// Appends without checking for duplicates, so the same id received twice appears twice in
		// the list.
		list.Add(id);
		SetBalance(gold, crystal);
	}

	/// <summary>
	/// An upgrade or enchant gives a new id in the place of the old one.
	/// </summary>
	private void Replace(List<int> list, int oldId, int id, int gold, int crystal)
	{
		// List.Remove takes out only the first match and does nothing if the old id is absent; the
		// new id is added in either case. With CharacterList [1] and a reply of old 1, new 11, the
		// list becomes [11].
		list.Remove(oldId);
		Add(list, id, gold, crystal);
	}

	// Login and session.
	public void RecvVer(Protocol.RES_Ver res_ver)
	{
		// Only stores the value; no other state changes and the top bar is not redrawn.
		Global.PlayerInfo.Version = res_ver.Version;
	}

	public void RecvJoin(Protocol.RES_Join res_join)
	{
		Global.PlayerInfo.UserID = res_join.UserID;
	}

	public void RecvAuth(Protocol.RES_Auth res_auth)
	{
		// RES_Auth derives from RES_Join, so an auth reply is stored exactly as a join reply,
		// overwriting UserID.
		RecvJoin(res_auth);
	}

	public void RecvInit(Protocol.RES_Init res_init)
	{
		// The whole balances object is taken from the reply, so Heart, Key and item counts are
		// replaced too, not only Gold and Crystal. The reply must carry a UserInfoData, since the
		// refresh right after reads it.
		Global.PlayerInfo.UserInfoData = res_init.UserInfoData;
		GameManager.Get.UpdateTopInfo();
	}

	public void RecvLeave(Protocol.RES_Leave res_leave)
	{
		// A new PlayerInfo drops every stored list and value; the refresh then shows 0 and 0 from
		// its fresh UserInfoData. Anything holding the old PlayerInfo object keeps the old data.
		Global.PlayerInfo = new PlayerInfo();
		GameManager.Get.UpdateTopInfo();
	}

	public void RecvNick(Protocol.RES_Nick res_nick)
	{
		Global.PlayerInfo.NickName = res_nick.NickName;
	}

	public void RecvOption(Protocol.RES_Option res_option)
	{
		Global.PlayerInfo.IsPush = res_option.IsPush;
	}

	public void RecvTick(Protocol.RES_Tick res_tick)
	{
		// Heart is not on the top bar, so no refresh follows.
		Global.PlayerInfo.UserInfoData.Heart = res_tick.Heart;
	}

	public void RecvCheck(Protocol.RES_Check res_check)
	{
		Global.PlayerInfo.ServerTime = res_check.ServerTime;
	}

	public void RecvMaintenance(Protocol.RES_Maintenance res_msg)
	{
		Global.PlayerInfo.MaintenanceMessage = res_msg.Message;
	}

	// Stage play.
	public void RecvStart(Protocol.RES_Start res_start)
	{
		Global.PlayerInfo.CurrentStageID = res_start.StageID;
	}

	public void RecvFinish(Protocol.RES_Finish res_finish)
	{
		// The reply's IsStageComplete is not read here; the balances are written whether the stage
		// was cleared or failed.
		SetBalance(res_finish.Gold, res_finish.Crystal);
	}

	public void RecvStage(Protocol.RES_StageInfo res_stage)
	{
		// Stores the reply's list object itself, not a copy, so the same list is shared with the
		// reply.
		Global.PlayerInfo.StageList = res_stage.StageList;
	}

	public void RecvStageRank(Protocol.RES_StageRank res_stagerank)
	{
		Global.PlayerInfo.StageRankList = res_stagerank.StageRankList;
	}

	public void RecvWorldInfo(Protocol.RES_WorldInfo res_worldinfo)
	{
		Global.PlayerInfo.WorldList = res_worldinfo.WorldList;
	}

	public void RecvSummon(Protocol.RES_StageSummon res_summon)
	{
		Global.PlayerInfo.SummonList = res_summon.SummonList;
	}

	public void RecvSummonItem(Protocol.RES_StageSummonItem res_summonitem)
	{
		// The item is appended to SummonItemList and the balances after the summon are written.
		Add(Global.PlayerInfo.SummonItemList, res_summonitem.ItemID, res_summonitem.Gold, res_summonitem.Crystal);
	}

	public void RecvStageUnLockInfo(Protocol.RES_UnlockInfo res_unlockinfo)
	{
		Global.PlayerInfo.UnlockStageList = res_unlockinfo.UnlockStageList;
	}

	public void RecvStageUnLock(Protocol.RES_UnlockStage res_unlockstage)
	{
		// Appends to whatever UnlockStageList holds now; a later RecvStageUnLockInfo replaces the
		// whole list, including ids added here.
		Add(Global.PlayerInfo.UnlockStageList, res_unlockstage.StageID, res_unlockstage.Gold, res_unlockstage.Crystal);
	}

	public void RecvRelay(Protocol.RES_Relay res_relay)
	{
		Global.PlayerInfo.RelayCount = res_relay.RelayCount;
	}

	// Shop and cash.
	public void RecvBuyCharacter(Protocol.RES_BuyCharacter res_buycharacter)
	{
		Add(Global.PlayerInfo.CharacterList, res_buycharacter.CharID, res_buycharacter.Gold, res_buycharacter.Crystal);
	}

	public void RecvBuyPet(Protocol.RES_BuyPet res_buypet)
	{
		Add(Global.PlayerInfo.PetList, res_buypet.PetID, res_buypet.Gold, res_buypet.Crystal);
	}

	public void RecvBuyArtifact(Protocol.RES_BuyArtifact res_symbol)
	{
		Add(Global.PlayerInfo.ArtifactList, res_symbol.ArtifactID, res_symbol.Gold, res_symbol.Crystal);
	}

	public void RecvBuyNewWeapon(Protocol.RES_BuyNewWeapon res_weapon)
	{
		Add(Global.PlayerInfo.WeaponList, res_weapon.WeaponID, res_weapon.Gold, res_weapon.Crystal);
	}

	public void RecvBuyStoreItem(Protocol.RES_BuyStoreItem res_buystoreitem)
	{
		Add(Global.PlayerInfo.ItemList, res_buystoreitem.ItemID, res_buystoreitem.Gold, res_buystoreitem.Crystal);
	}

	public void RecvLotteryRune(Protocol.RES_LotteryRune res_lotteryrune)
	{
		Add(Global.PlayerInfo.RuneList, res_lotteryrune.RuneID, res_lotteryrune.Gold, res_lotteryrune.Crystal);
	}

	public void RecvBuyGold(Protocol.RES_BuyGold res_buygold)
	{
		// Only the balances change; the reply's StoreID is not stored.
		SetBalance(res_buygold.Gold, res_buygold.Crystal);
	}

	public void RecvBuyHeart(Protocol.RES_BuyHeart res_buyheart)
	{
		// Heart is written first, then SetCrystal writes Crystal and redraws the top bar; Gold is
		// left as it was.
		Global.PlayerInfo.UserInfoData.Heart = res_buyheart.Heart;
		SetCrystal(res_buyheart.Crystal);
	}

	public void RecvBuyKey(Protocol.RES_BuyKey res_buykey)
	{
		Global.PlayerInfo.UserInfoData.Key = res_buykey.Key;
		// Key is set from the reply, then the Crystal spent and the redraw follow as with hearts.
		SetCrystal(res_buykey.Crystal);
	}

	public void RecvStoreList(Protocol.RES_StoreList res_storelist)
	{
		Global.PlayerInfo.StoreList = res_storelist.StoreList;
	}

	public void RecvBuyGift(Protocol.RES_BuyGift res_gift)
	{
		// Only the flag is set here; the reply's res_char and res_pet are not read by this
		// handler, so the flag is set even when both are null.
		Global.PlayerInfo.IsBuyGift = true;
	}

	public void RecvCrystal(Protocol.RES_ChargePower res_crystal)
	{
		// Every reply of the ChargePower family ends here: only Crystal is written and the top bar
		// redrawn.
		SetCrystal(res_crystal.Crystal);
	}

	public void RecvBuyCrystal(Protocol.RES_BuyCrystal res_buycrystal)
	{
		// RES_BuyCrystal derives from RES_ChargePower, so the purchase is stored as a plain
		// crystal update; its StoreID is not kept.
		RecvCrystal(res_buycrystal);
	}

	public void RecvGiveCrystal(Protocol.RES_GiveCrystal res_giveCrystal)
	{
		// RES_GiveCrystal derives from RES_BuyCrystal and so also reaches RecvCrystal.
		RecvCrystal(res_giveCrystal);
	}

	public void RecvCashBuy(Protocol.RES_CashBuy data)
	{
		RecvCrystal(data);
	}

	// Equipment and growth.
	public void RecvArtifactSlotOpen(Protocol.RES_ArtifactSlotOpen res_artifactslotopen)
	{
		Global.PlayerInfo.ArtifactSlotCount = res_artifactslotopen.SlotCount;
		// Opening a slot costs only Crystal, so Gold stays and SetCrystal does the redraw.
		SetCrystal(res_artifactslotopen.Crystal);
	}

	public void RecvArtifactEquip(Protocol.RES_ArtifactEquip res_artifactequip)
	{
		Global.PlayerInfo.EquipArtifactList = res_artifactequip.EquipArtifactList;
	}

	public void RecvArtifactUnEquip(Protocol.RES_ArtifactUnEquip res_ArtifactUnEquip)
	{
		// An unequip reply carries the whole equipped list left after it, so it is stored just as
		// an equip reply.
		RecvArtifactEquip(res_ArtifactUnEquip);
	}

	public void RecvNewWeaponEquip(Protocol.RES_EquipNewWeapon res_weaponequip)
	{
		Global.PlayerInfo.EquipWeaponID = res_weaponequip.WeaponID;
	}

	public void RecvArtifactEnchant(Protocol.RES_ArtifactEnchant res_enchant)
	{
		// The enchanted artifact takes the place of the old id in ArtifactList, then the balances
		// after the enchant are written.
		Replace(Global.PlayerInfo.ArtifactList, res_enchant.OldArtifactID, res_enchant.ArtifactID, res_enchant.Gold, res_enchant.Crystal);
	}

	public void RecvNewWeaponEnchant(Protocol.RES_NewWeaponEnchant res_enchant)
	{
		Replace(Global.PlayerInfo.WeaponList, res_enchant.OldWeaponID, res_enchant.WeaponID, res_enchant.Gold, res_enchant.Crystal);
	}

	public void RecvUpgradeCharacter(Protocol.RES_UpgradeCharacter res_upgrade)
	{
		// An upgrade swaps the old character id for the new one; SelectCharID is not changed here
		// and may still hold the old id.
		Replace(Global.PlayerInfo.CharacterList, res_upgrade.OldCharID, res_upgrade.CharID, res_upgrade.Gold, res_upgrade.Crystal);
	}

	public void RecvUpgradePet(Protocol.RES_UpgradePet res_upgrade)
	{
		Replace(Global.PlayerInfo.PetList, res_upgrade.OldPetID, res_upgrade.PetID, res_upgrade.Gold, res_upgrade.Crystal);
	}

	public void RecvSelectCharacter(Protocol.RES_SelectCharacter res_selectcharacter)
	{
		Global.PlayerInfo.SelectCharID = res_selectcharacter.CharID;
	}

	public void RecvSelectPet(Protocol.RES_SelectPet res_selectpet)
	{
		Global.PlayerInfo.SelectPetID = res_selectpet.PetID;
	}

	public void RecvUpgradeAccountAbillity(Protocol.RES_UpgradeAccountAbillity res_abillity)
	{
		Global.PlayerInfo.AbillityList = res_abillity.AbillityList;
		// The full ability list replaces the stored one before the balances after the upgrade are
		// written.
		SetBalance(res_abillity.Gold, res_abillity.Crystal);
	}

	// Friends.
	public void RecvFriend(Protocol.RES_Friend res_friend)
	{
		Global.PlayerInfo.FriendList = res_friend.FriendList;
	}

	public void RecvFriendRefresh(Protocol.RES_Friend res_friend)
	{
		RecvFriend(res_friend);
	}

	public void RecvInvite(Protocol.RES_Invite res_invite)
	{
		// Appended with no duplicate check, so inviting the same friend twice lists them twice.
		Global.PlayerInfo.InviteList.Add(res_invite.FriendID);
	}

	public void RecvHeart(Protocol.RES_Heart res_heart)
	{
		Global.PlayerInfo.HeartSentList.Add(res_heart.FriendID);
	}

	public void RecvCallFriend(Protocol.RES_CallFriend res_callfriend)
	{
		Global.PlayerInfo.CallFriendID = res_callfriend.FriendID;
	}

	public void RecvProud(Protocol.RES_Proud res_proud)
	{
		Global.PlayerInfo.ProudList = res_proud.ProudList;
	}

	public void RecvUserDetail(Protocol.RES_UserDetail res_userdetail)
	{
		Global.PlayerInfo.DetailUserID = res_userdetail.UserID;
		// Both values come from the same reply, so DetailUserID and DetailBestScore always
		// describe one user.
		Global.PlayerInfo.DetailBestScore = res_userdetail.BestScore;
	}

	public void RecvScore(Protocol.RES_Score res_score)
	{
		// BestScore is overwritten with the reply's value, not compared with the one stored.
		Global.PlayerInfo.BestScore = res_score.BestScore;
		SetBalance(res_score.Gold, res_score.Crystal);
	}

	public void RecvRank(Protocol.RES_Rank res_rank)
	{
		Global.PlayerInfo.RankList = res_rank.RankList;
	}

	public void RecvRankReward(Protocol.RES_RankReward res_rankreward)
	{
		// RES_RankReward derives from RES_Coupon, so a rank reward only writes the balances after
		// it.
		RecvCoupon(res_rankreward);
	}

	public void RecvRecommend(Protocol.RES_Recommend res_recommend)
	{
		Global.PlayerInfo.RecommendList = res_recommend.RecommendList;
	}

	public void RecvRequest(Protocol.RES_Request res_request)
	{
		Global.PlayerInfo.RequestList = res_request.RequestList;
	}

	// Mailbox.
	public void RecvMessageList(Protocol.RES_Message res_message)
	{
		Global.PlayerInfo.MessageList = res_message.MessageList;
	}

	public void RecvMessageCount(Protocol.RES_MCount res_messageCount)
	{
		Global.PlayerInfo.MessageCount = res_messageCount.Count;
	}

	public void RecvMessageAccept(Protocol.RES_Accept res_accept)
	{
		// Heart is written before the balances; Heart is not on the top bar, so the single refresh
		// in SetBalance is enough.
		Global.PlayerInfo.UserInfoData.Heart = res_accept.Heart;
		SetBalance(res_accept.Gold, res_accept.Crystal);
	}

	public void RecvMessageAcceptAll(Protocol.RES_Accept res_accept)
	{
		// Accepting all mail reuses the single-accept handler: the reply holds the balances after
		// every item was taken.
		RecvMessageAccept(res_accept);
	}

	public void RecvSentList(Protocol.RES_SentList res_sentlist)
	{
		Global.PlayerInfo.SentList = res_sentlist.SentList;
	}

	// Rewards.
	public void RecvCoupon(Protocol.RES_Coupon res_coupon)
	{
		SetBalance(res_coupon.Gold, res_coupon.Crystal);
	}

	public void RecvReview(Protocol.RES_Review res_review)
	{
		// Review and shock rewards, like rank rewards, only write balances through RecvCoupon.
		RecvCoupon(res_review);
	}

	public void RecvShockReward(Protocol.RES_ShockReward res_reward)
	{
		RecvCoupon(res_reward);
	}

	public void RecvCheckIn(Protocol.RES_CheckIn res_checkin)
	{
		Global.PlayerInfo.CheckInCount = res_checkin.CheckInCount;
		// CheckInCount is replaced by the reply's count, then the balances are written.
		SetBalance(res_checkin.Gold, res_checkin.Crystal);
	}

	public void RecvDaily(Protocol.RES_DailySign res_daily)
	{
		// RES_DailySign derives from RES_CheckIn, so a daily sign-in is stored exactly as a
		// check-in.
		RecvCheckIn(res_daily);
	}

	public void RecvTask(Protocol.RES_ActivityPage res_task)
	{
		Global.PlayerInfo.TaskList = res_task.TaskList;
	}

	public void RecvTaskGet(Protocol.RES_ActivityAwardGet res_task)
	{
		// The claimed task id is appended to TaskRewardList, which TaskList replies do not touch.
		Add(Global.PlayerInfo.TaskRewardList, res_task.TaskID, res_task.Gold, res_task.Crystal);
	}

	public void RecvBox(Protocol.RES_TreasureBox res_box)
	{
		Global.PlayerInfo.BoxList = res_box.BoxList;
	}

	public void RecvSelectBox(Protocol.RES_TreasureGet res_box)
	{
		Global.PlayerInfo.SelectBoxID = res_box.BoxID;
	}

	public void RecvOpenBox(Protocol.RES_TreasureBoxOpen res_box)
	{
		Global.PlayerInfo.UserInfoData.Key = res_box.Key;
		// Opening a box writes Key first, then Gold and Crystal with one top-bar refresh.
		SetBalance(res_box.Gold, res_box.Crystal);
	}
}
