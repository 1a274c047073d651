/*
 * Tests that call NetRecvManager.Get with hand-built replies and check what they leave in
 * Global.PlayerInfo, the lobby's top bar, the event-store button, the waiting indicator and the
 * analytics calls. Every test shares static state (the player, the singletons, the store table,
 * Time.deltaTime), so the constructor resets it and parallel runs are turned off. Expected
 * analytics lines are the calls ADBrixManager recorded, in order. The last tests drive the danger
 * sprite frame by frame and the store table load without any reply.
 */
using System.Collections.Generic;
using System.Linq;
using Protocol;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Replies go through NetRecvManager.Get into a lobby built as the start builds it. Each test
/// starts from a fresh PlayerInfo, no analytics calls and the waiting indicator showing.
/// </summary>
public class LobbyTests
{
	/// <summary>
	/// A new Lobby is built per test; its Awake calls point GameManager.Get and the lobby scene at
	/// this lobby's objects.
	/// </summary>
	private readonly Lobby lobby;
	private readonly NetRecvManager net = NetRecvManager.Get;
	private readonly List<string> calls = ADBrixManager.GetInstance().Calls;

	public LobbyTests()
	{
		// The fresh player is set before the lobby wakes, so the panel's Start sees IsBuyGift
		// false and shows the event-store button.
		Global.PlayerInfo = new PlayerInfo();
		calls.Clear();
		lobby = new Lobby();
		// Set after the lobby is built so each test can see whether a reply hides the indicator.
		WaitNetworkManager.Get.IsShow = true;
	}

	private PlayerInfo Player { get { return Global.PlayerInfo; } }

	/// <summary>
	/// Checks both the stored balances and the two label texts, so a reply that writes the balance
	/// but skips the refresh fails here.
	/// </summary>
	private void AssertTopBar(int gold, int crystal)
	{
		Assert.Equal(gold, Player.UserInfoData.Gold);
		Assert.Equal(crystal, Player.UserInfoData.Crystal);
		Assert.Equal(gold + "/" + crystal, lobby.Game.GoldLabel.text + "/" + lobby.Game.CrystalLabel.text);
	}

	[Fact]
	public void Login_StoresTheUserAndSetsTheAnalyticsUserId()
	{
		net.Recv_Ver(new RES_Ver { Version = "1.2" });
		net.Recv_Join(new RES_Join { UserID = "u1" });
		// The auth reply overwrites the join reply's UserID, and only one SetUserId call is
		// expected, with the auth's id.
		net.Recv_Auth(new RES_Auth { UserID = "u2" });
		net.Recv_Init(new RES_Init { UserInfoData = new UserInfoData { Gold = 10, Crystal = 3, Key = 1 } });
		Assert.Equal("1.2", Player.Version);
		Assert.Equal("u2", Player.UserID);
		Assert.Equal(1, Player.UserInfoData.Key);
		// The labels show 10 and 3 only because the init reply's handler refreshes the top bar.
		AssertTopBar(10, 3);
		Assert.Equal(new[] { "SetUserId u2" }, calls);
	}

	[Fact]
	public void StagePlay_KeepsTheStartedStageThroughFinish()
	{
		net.Recv_Start(new RES_Start { StageID = 7 });
		// RES_Finish carries no stage id; the expected StageEnd and FirstExperienceStage lines
		// hold the 7 from Recv_Start.
		net.Recv_Finish(new RES_Finish { IsStageComplete = true, Gold = 40, Crystal = 2 });
		net.Recv_Stage(new RES_StageInfo { StageList = new List<int> { 3, 2 } });
		net.Recv_StageRank(new RES_StageRank { StageRankList = new List<string> { "a" } });
		net.Recv_WorldInfo(new RES_WorldInfo { WorldList = new List<int> { 1 } });
		net.Recv_StageSummon(new RES_StageSummon { SummonList = new List<int> { 5 } });
		net.Recv_StageSummonItem(new RES_StageSummonItem { ItemID = 6, Gold = 40, Crystal = 1 });
		net.Recv_StageUnLockInfo(new RES_UnlockInfo { UnlockStageList = new List<int> { 8 } });
		// The unlock is appended after the unlock-info list, so UnlockStageList ends as [8, 9];
		// its Crystal of 0 is the last written.
		net.Recv_StageUnLock(new RES_UnlockStage { StageID = 9, Gold = 40, Crystal = 0 });
		net.Recv_Relay(new RES_Relay { RelayCount = 4 });
		Assert.Equal(7, Player.CurrentStageID);
		Assert.Equal(new[] { 3, 2 }, Player.StageList);
		Assert.Equal("a", Player.StageRankList.Single());
		Assert.Equal(1, Player.WorldList.Single());
		Assert.Equal(5, Player.SummonList.Single());
		Assert.Equal(6, Player.SummonItemList.Single());
		Assert.Equal(new[] { 8, 9 }, Player.UnlockStageList);
		Assert.Equal(4, Player.RelayCount);
		// The last balance-carrying reply wins: 40 gold and 0 crystal from the stage unlock.
		AssertTopBar(40, 0);
		Assert.Equal(new[] { "Retention StageStart 7", "FirstExperienceStage 7", "Retention StageEnd 7",
			"Retention StageSummon", "FirstExperience OneTimeStageUnlock" }, calls);
	}

	[Fact]
	public void FailedFinish_LogsOnlyStageFail()
	{
		net.Recv_Start(new RES_Start { StageID = 3 });
		// Crystal is left at its default of 0, so the top bar shows 5 and 0.
		net.Recv_Finish(new RES_Finish { IsStageComplete = false, Gold = 5 });
		Assert.Equal(new[] { "Retention StageStart 3", "Retention StageFail 3" }, calls);
		AssertTopBar(5, 0);
	}

	[Fact]
	public void Shop_AddsWhatWasBoughtAndLogsThePlainEvents()
	{
		net.Recv_BuyCharacter(new RES_BuyCharacter { CharID = 1, Gold = 90, Crystal = 50 });
		net.Recv_BuyPet(new RES_BuyPet { PetID = 2, Gold = 80, Crystal = 50 });
		net.Recv_BuyArtifact(new RES_BuyArtifact { ArtifactID = 3, Gold = 80, Crystal = 40 });
		net.Recv_BuyNewWeapon(new RES_BuyNewWeapon { WeaponID = 4, Gold = 70, Crystal = 40 });
		net.Recv_BuyStoreItem(new RES_BuyStoreItem { ItemID = 5, Gold = 60, Crystal = 40 });
		net.Recv_BuyGold(new RES_BuyGold { StoreID = 6, Gold = 160, Crystal = 30 });
		net.Recv_BuyHeart(new RES_BuyHeart { StoreID = 7, Heart = 5, Crystal = 20 });
		net.Recv_BuyKey(new RES_BuyKey { Key = 2, Crystal = 10 });
		net.Recv_StoreList(new RES_StoreList { StoreList = new List<int> { 6, 7 } });
		net.Recv_LotteryRune(new RES_LotteryRune { RuneID = 8, Gold = 150, Crystal = 10 });
		// Each purchase appends to its own list, so every list holds exactly one id.
		Assert.Equal(new[] { 1, 2, 3, 4, 5, 8 }, new[] { Player.CharacterList, Player.PetList, Player.ArtifactList,
			Player.WeaponList, Player.ItemList, Player.RuneList }.Select(list => list.Single()));
		Assert.Equal(new[] { 6, 7 }, Player.StoreList);
		Assert.Equal(5, Player.UserInfoData.Heart);
		Assert.Equal(2, Player.UserInfoData.Key);
		// 150 and 10 come from the lottery reply, the last one carrying both balances.
		AssertTopBar(150, 10);
		// The store item and gold and heart purchases log a retention line with the reply's ItemID
		// or StoreID after their first-experience line; BuyKey and StoreList log nothing.
		Assert.Equal(new[] { "FirstExperience OneTimeBuyCharacter", "FirstExperience OneTimeBuyPet",
			"FirstExperience OneTimeBuyArtifact", "FirstExperience OneTimeBuyWeapon",
			"FirstExperience OneTimeBuyStoreItem", "Retention ItemBuyStoreItem 5",
			"FirstExperience OneTimeBuyGold", "Retention ItemGoldBuy 6",
			"FirstExperience OnetimeBuyHeart", "Retention ItemHeartBuy 7", "FirstExperience OneTimeLotteryRune" }, calls);
	}

	[Fact]
	public void Cash_WritesTheCrystalAndLogsBuyByStoreName()
	{
		net.Recv_BuyCrystal(new RES_BuyCrystal { StoreID = 2, Crystal = 100 });
		net.Recv_GiveCrystal(new RES_GiveCrystal { StoreID = 1, Crystal = 130 });
		net.Recv_CashBuy(new RES_CashBuy { Crystal = 140 });
		net.Recv_Crystal(new RES_ChargePower { Crystal = 150 });
		// Each reply writes its Crystal, so the last, 150, is shown; Gold stays 0.
		AssertTopBar(0, 150);
		// Only the two replies with a StoreID log a Buy line, named by the store table that the
		// Lobby constructor loads; StoreID 2 is expected to log crystal_100 and StoreID 1
		// crystal_30.
		Assert.Equal(new[] { "FirstExperience OneTimeBuyCrystal", "Buy crystal_100", "Buy crystal_30" }, calls);
	}

	[Fact]
	public void UnknownStoreId_WritesTheCrystalButLogsNothing()
	{
		// 99 has no row in the store table, so GetById returns null for it.
		net.Recv_BuyCrystal(new RES_BuyCrystal { StoreID = 99, Crystal = 100 });
		AssertTopBar(0, 100);
		Assert.Empty(calls);
	}

	[Fact]
	public void GiftWithACharacter_AddsItAndTheBonusAndHidesTheEventStore()
	{
		Assert.True(lobby.Panel.EventStoreButton.enabled);
		net.Recv_BuyGift(new RES_BuyGift { res_char = new RES_BuyCharacter { CharID = 4, Gold = 10, Crystal = 2 } });
		Assert.Equal(4, Player.CharacterList.Single());
		// The reply held 10 gold and 2 crystal, so the expected 50010 and 290 are those values
		// plus 50000 gold and 288 crystal of bonus.
		AssertTopBar(50010, 290);
		Assert.True(Player.IsBuyGift);
		Assert.False(lobby.Panel.EventStoreButton.enabled);
		Assert.Equal(new[] { "FirstExperience OneTimeBuyCharacter" }, calls);
	}

	[Fact]
	public void GiftWithAPet_AlsoAddsFiveOfEachItem()
	{
		// Seeded so the expected 7 shows the five items are added to the count held, not written
		// over it.
		Player.UserInfoData.ItemCount_HP = 2;
		net.Recv_BuyGift(new RES_BuyGift { res_pet = new RES_BuyPet { PetID = 6, Gold = 1, Crystal = 1 } });
		Assert.Equal(6, Player.PetList.Single());
		Assert.Equal(new[] { 5, 5, 7 }, new[] { Player.UserInfoData.ItemCount_Magnetic, Player.UserInfoData.ItemCount_Atk, Player.UserInfoData.ItemCount_HP });
		// 50001 and 289 are the reply's 1 and 1 plus the same 50000 and 288 as with a character.
		AssertTopBar(50001, 289);
		Assert.False(lobby.Panel.EventStoreButton.enabled);
		Assert.Equal(new[] { "FirstExperience OneTimeBuyPet" }, calls);
	}

	[Fact]
	public void GiftWithNeither_AddsNoBonusButStillHidesTheEventStore()
	{
		// Neither part is set, so no bonus or analytics call is expected, yet IsBuyGift is still
		// set and the button hidden.
		net.Recv_BuyGift(new RES_BuyGift());
		Assert.Equal(0, Player.UserInfoData.Gold);
		Assert.False(lobby.Panel.EventStoreButton.enabled);
		Assert.Empty(calls);
	}

	[Fact]
	public void Equipment_ReplacesUpgradedIdsAndKeepsWhatIsEquipped()
	{
		// Seeded so each Replace has an old id to take out; without these the lists would hold
		// both the old and new ids.
		Player.CharacterList.Add(1);
		Player.PetList.Add(2);
		Player.ArtifactList.Add(3);
		Player.WeaponList.Add(4);
		net.Recv_ArtifactSlotOpen(new RES_ArtifactSlotOpen { SlotCount = 2, Crystal = 5 });
		net.Recv_ArtifactEquip(new RES_ArtifactEquip { EquipArtifactList = new List<int> { 3 } });
		// The unequip reply's empty list replaces the one equipped just before.
		net.Recv_ArtifactUnEquip(new RES_ArtifactUnEquip { EquipArtifactList = new List<int>() });
		net.Recv_NewWeaponEquip(new RES_EquipNewWeapon { WeaponID = 4 });
		net.Recv_SymbolInchant(new RES_ArtifactEnchant { OldArtifactID = 3, ArtifactID = 13, Gold = 90, Crystal = 5 });
		net.Recv_NewWeaponInchant(new RES_NewWeaponEnchant { OldWeaponID = 4, WeaponID = 14, Gold = 80, Crystal = 5 });
		net.Recv_UpgradeCharacter(new RES_UpgradeCharacter { OldCharID = 1, CharID = 11, Gold = 70, Crystal = 5 });
		net.Recv_UpgradePet(new RES_UpgradePet { OldPetID = 2, PetID = 12, Gold = 60, Crystal = 5 });
		net.Recv_SelectCharacter(new RES_SelectCharacter { CharID = 11 });
		net.Recv_SelectPet(new RES_SelectPet { PetID = 12 });
		net.Recv_UpgradeAccountAbillity(new RES_UpgradeAccountAbillity { AbillityList = new List<int> { 2 }, Gold = 50, Crystal = 5 });
		Assert.Equal(2, Player.ArtifactSlotCount);
		Assert.Empty(Player.EquipArtifactList);
		Assert.Equal(4, Player.EquipWeaponID);
		Assert.Equal(new[] { 13, 14, 11, 12, 11, 12, 2 }, new[] { Player.ArtifactList.Single(), Player.WeaponList.Single(),
			Player.CharacterList.Single(), Player.PetList.Single(), Player.SelectCharID, Player.SelectPetID, Player.AbillityList.Single() });
		// 50 and 5 are from the ability upgrade, the last reply with balances.
		AssertTopBar(50, 5);
		// Only enchanting an artifact and the two upgrades log; the upgrades' retention lines
		// carry the old ids, 1 and 2.
		Assert.Equal(new[] { "FirstExperience OneTimeEnchantArtifact", "FirstExperience OneTimeUpgradeCharacter",
			"Retention CharacterUpgrade 1", "FirstExperience OneTimeUpgradePet", "Retention PetUpgrade 2" }, calls);
	}

	[Fact]
	public void Friends_StoreTheListsAndLogTheSocialEvents()
	{
		// One list object passed to several replies, so Assert.Same below proves each handler
		// stores the reply's list itself.
		List<string> names = new List<string> { "f1" };
		net.Recv_Friend(new RES_Friend { FriendList = new List<string>() });
		net.Recv_FriendRefresh(new RES_Friend { FriendList = names });
		net.Recv_Invite(new RES_Invite { FriendID = "f2" });
		net.Recv_Heart(new RES_Heart { FriendID = "f1" });
		// A heart sent with no waiting still appends to HeartSentList, giving [f1, f3], and adds
		// no analytics line.
		net.Recv_HeartNotWait(new RES_Heart { FriendID = "f3" });
		net.Recv_CallFriend(new RES_CallFriend { FriendID = "f1" });
		net.Recv_Proud(new RES_Proud { ProudList = names });
		net.Recv_UserDetail(new RES_UserDetail { UserID = "f1", BestScore = 300 });
		net.Recv_Score(new RES_Score { BestScore = 200, Gold = 9, Crystal = 1 });
		net.Recv_Rank(new RES_Rank { RankList = names });
		// The rank reward's 19 and 3 overwrite the score's 9 and 1.
		net.Recv_RankReward(new RES_RankReward { Gold = 19, Crystal = 3 });
		net.Recv_Recommend(new RES_Recommend { RecommendList = names });
		net.Recv_Request(new RES_Request { RequestList = names });
		Assert.All(new[] { Player.FriendList, Player.ProudList, Player.RankList, Player.RecommendList, Player.RequestList }, list => Assert.Same(names, list));
		Assert.Equal("f2", Player.InviteList.Single());
		Assert.Equal(new[] { "f1", "f3" }, Player.HeartSentList);
		Assert.Equal("f1/f1/300/200", Player.CallFriendID + "/" + Player.DetailUserID + "/" + Player.DetailBestScore + "/" + Player.BestScore);
		AssertTopBar(19, 3);
		Assert.Equal(new[] { "FirstExperience OneTimeInvite", "Retention KakaoInvite", "FirstExperience OneTimeHeart",
			"Retention HeartSend", "FirstExperience OneTimeCallFriend" }, calls);
	}

	[Fact]
	public void Mailbox_StoresTheMailAndWhatAcceptingGives()
	{
		net.Recv_MessageList(new RES_Message { MessageList = new List<string> { "m1", "m2" } });
		net.Recv_MessageCount(new RES_MCount { Count = 2 });
		// Crystal is left at 0 here; the accept-all reply then sets 10 gold, 4 crystal and Heart
		// 2.
		net.Recv_MessageAccept(new RES_Accept { ItemType = 3, Gold = 10, Heart = 1 });
		net.Recv_MessageAcceptAll(new RES_Accept { Gold = 10, Crystal = 4, Heart = 2 });
		net.Recv_SentList(new RES_SentList { SentList = new List<string> { "f1" } });
		Assert.Equal(new[] { "m1", "m2" }, Player.MessageList);
		Assert.Equal(2, Player.MessageCount);
		Assert.Equal(2, Player.UserInfoData.Heart);
		Assert.Equal("f1", Player.SentList.Single());
		AssertTopBar(10, 4);
		// The single accept logs the reply's ItemType, 3; accept-all logs without a number.
		Assert.Equal(new[] { "Retention MailObtain 3", "Retention MailObtainAll" }, calls);
	}

	[Fact]
	public void Rewards_WriteTheBalancesAndKeepTasksAndBoxes()
	{
		// Crystal is left at 0 in both check-in replies; the later balances overwrite them.
		net.Recv_CheckIn(new RES_CheckIn { CheckInCount = 1, Gold = 10 });
		net.Recv_DailySign(new RES_DailySign { CheckInCount = 2, Gold = 20 });
		net.Recv_Coupon(new RES_Coupon { Gold = 30, Crystal = 1 });
		net.Recv_Task(new RES_ActivityPage { TaskList = new List<int> { 4, 5 } });
		net.Recv_TaskGet(new RES_ActivityAwardGet { TaskID = 4, Gold = 40, Crystal = 1 });
		net.Recv_ShockReward(new RES_ShockReward { Gold = 50, Crystal = 1 });
		net.Recv_Review(new RES_Review { Gold = 50, Crystal = 6 });
		net.Recv_TreasureBox(new RES_TreasureBox { BoxList = new List<int> { 7 } });
		net.Recv_SelectBox(new RES_TreasureGet { BoxID = 7 });
		net.Recv_TreasureOpenBox(new RES_TreasureBoxOpen { Key = 0, Gold = 60, Crystal = 6 });
		Assert.Equal(2, Player.CheckInCount);
		Assert.Equal(new[] { 4, 5 }, Player.TaskList);
		Assert.Equal(4, Player.TaskRewardList.Single());
		Assert.Equal(7, Player.BoxList.Single());
		Assert.Equal(7, Player.SelectBoxID);
		// The opened box's 60 and 6 are the last balances written.
		AssertTopBar(60, 6);
		// Only the check-in and the coupon log; the daily sign-in, task, shock, review and box
		// replies add none.
		Assert.Equal(new[] { "Retention CheckIn", "FirstExperience OneTimeCoupon" }, calls);
	}

	[Fact]
	public void Session_StoresSettingsAndLeaveStartsAFreshPlayer()
	{
		net.Recv_Tick(new RES_Tick { Heart = 4 });
		net.Recv_Check(new RES_Check { ServerTime = 1000 });
		net.Recv_Option(new RES_Option { IsPush = true });
		net.Recv_Nick(new RES_Nick { NickName = "Mo" });
		net.Recv_Maintenance(new RES_Maintenance { Message = "down at 4" });
		Assert.Equal("4/1000/True/Mo/down at 4", Player.UserInfoData.Heart + "/" + Player.ServerTime + "/" + Player.IsPush + "/" + Player.NickName + "/" + Player.MaintenanceMessage);
		// Gold is set on the old player only, so a top bar of 0 and 0 after leaving proves the
		// refresh read the new one.
		Player.UserInfoData.Gold = 5;
		PlayerInfo left = Player;
		net.Recv_Leave(new RES_Leave());
		Assert.NotSame(left, Player);
		Assert.Null(Player.NickName);
		AssertTopBar(0, 0);
	}

	[Fact]
	public void WaitingIndicator_IsHiddenByEveryReplyButTheBackgroundOnes()
	{
		// The replies named here are expected to leave the waiting indicator showing; every other
		// Recv_ method must hide it.
		string[] keepShowing = { "Recv_Ver", "Recv_Tick", "Recv_TreasureBox", "Recv_SelectBox", "Recv_TreasureOpenBox",
			"Recv_MessageAcceptAll", "Recv_HeartNotWait", "Recv_WorldInfo", "Recv_Check" };
		foreach (var recv in typeof(NetRecvManager).GetMethods().Where(method => method.Name.StartsWith("Recv_")))
		{
			// A fresh player per call, since some replies replace or empty lists that later calls
			// use.
			Global.PlayerInfo = new PlayerInfo();
			WaitNetworkManager.Get.IsShow = true;
			// Each reply is built with its parameterless constructor, so lists are null and
			// numbers zero; RES_Init still carries an empty UserInfoData, which the refresh needs.
			recv.Invoke(net, new[] { System.Activator.CreateInstance(recv.GetParameters()[0].ParameterType) });
			Assert.True(keepShowing.Contains(recv.Name) == WaitNetworkManager.Get.IsShow, recv.Name);
		}
	}

	[Fact]
	public void DangerMessage_BlinksFourTimesInTwoSecondsThenHidesOpaque()
	{
		UISprite sprite = lobby.DangerSprite;
		lobby.Danger.ViewMsg();
		Assert.True(sprite.enabled);
		// At 0.0625 s a frame, 32 frames make two seconds. A 0.25 change per frame takes alpha
		// between 1 and 0 in four frames, so one blink down and back is eight frames and four
		// blinks are 32; the 33rd Update disables the sprite with alpha back at 1.
		Time.deltaTime = 0.0625f;
		int frames = 0, blinks = 0;
		for (; sprite.enabled; frames++)
		{
			float alpha = sprite.alpha;
			lobby.Send("Update");
			if (sprite.enabled)
				Assert.Equal(0.25f, System.Math.Abs(sprite.alpha - alpha));
			if (sprite.alpha == 0f)
				blinks++;
		}
		Assert.Equal(33, frames);
		Assert.Equal(4, blinks);
		Assert.Equal(1f, sprite.alpha);
	}

	[Fact]
	public void DesignData_LoadsTheStoreTableOnAwake()
	{
		GameObject gameObject = new GameObject();
		// The blank line splits to a single empty column, so DBC_Store_List.Load skips it; loading
		// clears the table the Lobby constructor filled, and the next test's constructor loads it
		// again.
		gameObject.AddComponent<DesignData>().DatabaseFile = new TextAsset("5,gold_pack\n\n6,heart_pack\n");
		gameObject.SendMessage("Awake");
		Assert.Equal("heart_pack", DBC_Store_List.GetById(6).Name);
		// Id 1 is not in this text, and GetById returns null for an id with no row.
		Assert.Null(DBC_Store_List.GetById(1));
	}
}
