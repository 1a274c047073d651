/*
 * Turns each decoded server response into client-side effects. Nearly every Recv_ method first
 * hides the waiting indicator through WaitNetworkManager, then hands the response to the method of
 * similar name on GameNetRecvWrapperManager. Some then report analytics events through
 * ADBrixManager. Order matters wherever those events read Global.PlayerInfo, because the reads run
 * after the wrapper call and so see whatever state that call left behind. A few handlers skip the
 * hide step, and Recv_BuyGift also changes the player's gold, crystal and item counts directly.
 */
using UnityEngine;

/// <summary>
/// Holds no per-response state of its own; each handler works only on its argument and on state
/// kept by other managers.
/// </summary>
public class NetRecvManager  {

	public 	NetRecvManager()
	{

	}

	/// <summary>
	/// Starts null and is filled on the first read of Get; nothing in this class resets it
	/// afterwards.
	/// </summary>
	private static NetRecvManager _instance = null;
	public static NetRecvManager Get
	{
		get
		{
			// Lazy creation: the first access builds the instance, and each later access returns
			// that same object.
			if(_instance == null) {
				_instance = new NetRecvManager();
			}
			return _instance;
		}
	}

	/// <summary>
	/// 버전 체크후 받는 메시지.
	/// </summary>
	public void Recv_Ver(Protocol.RES_Ver res_ver)
	{
		// Only forwards. Unlike most handlers it does not hide the waiting indicator, so an
		// indicator shown for this request stays up until something else hides it.
		GameNetRecvWrapperManager.Get.RecvVer( res_ver );
	}

	/// <summary>
	/// 조인 성공후 받는 메시지.
	/// </summary>
	public void Recv_Join(Protocol.RES_Join res_join)
	{
		// Hiding comes before forwarding, so the indicator is already down while the wrapper
		// handles the response.
		WaitNetworkManager.Get.Hide ();
		GameNetRecvWrapperManager.Get.RecvJoin ( res_join );
	}
	
	/// <summary>
	/// 인증 요청후 받는 메시지.
	/// </summary>
	public void Recv_Auth (Protocol.RES_Auth res_auth)
	{
		WaitNetworkManager.Get.Hide ();
		GameNetRecvWrapperManager.Get.RecvAuth( res_auth );

		// Runs after RecvAuth, so it reads Global.PlayerInfo.UserID as the wrapper call left it.
		// The analytics user id is set again on every auth response received.
		ADBrixManager.GetInstance().SetUserId( Global.PlayerInfo.UserID );
	}

	/// <summary>
	/// 게임에 전체 장비 리스트와 유저 장비 리스트 요청.
	/// </summary>
	public void Recv_Init(Protocol.RES_Init res_init)
	{
		WaitNetworkManager.Get.Hide ();
		GameNetRecvWrapperManager.Get.RecvInit ( res_init );
	}
	
	/// <summary>
	/// 친구리스트 요청후 받는 메시지.
	/// </summary>
	public void Recv_Friend(Protocol.RES_Friend res_friend)
	{
		WaitNetworkManager.Get.Hide ();
		GameNetRecvWrapperManager.Get.RecvFriend ( res_friend );
	}
	
	/// <summary>
	/// 온라인 상태인지 리프레시 요청후 받는 메시지.
	/// </summary>
	public void Recv_FriendRefresh(Protocol.RES_Friend res_friend)
	{
		WaitNetworkManager.Get.Hide ();
		// Takes the same RES_Friend type as Recv_Friend but calls a separate wrapper handler, so
		// the two friend responses are told apart by which Recv_ method is called, not by payload
		// type.
		GameNetRecvWrapperManager.Get.RecvFriendRefresh ( res_friend );
	}
	
	/// <summary>
	/// 점수,코인 재화 정보 요청후 받는 메시지.
	/// </summary>
	public void Recv_Score(Protocol.RES_Score res_score)
	{
		WaitNetworkManager.Get.Hide ();
		GameNetRecvWrapperManager.Get.RecvScore( res_score );
	}
	
	/// <summary>
	/// 스테이지 시작 요청후 받는 메시지.
	/// </summary>
	public void Recv_Start(Protocol.RES_Start res_start)
	{
		WaitNetworkManager.Get.Hide ();
		GameNetRecvWrapperManager.Get.RecvStart ( res_start );
		// Reads CurrentStageID after RecvStart, so the stage reported is whatever the player info
		// holds once the wrapper has handled the response.
		ADBrixManager.GetInstance().Retention("StageStart",Global.PlayerInfo.CurrentStageID.ToString() );
	}

	/// <summary>
	/// 보석 슬롯 해금 요청후 받는 메시지
	/// </summary>
	public void Recv_ArtifactSlotOpen(Protocol.RES_ArtifactSlotOpen res_artifactslotopen)
	{
		WaitNetworkManager.Get.Hide ();
		GameNetRecvWrapperManager.Get.RecvArtifactSlotOpen ( res_artifactslotopen );

		// Compares the response's crystal count with the stored count after forwarding; a
		// difference is counted as a crystal-paid opening, and only then is the one-time event
		// sent. Example: stored 100, response 70 sends the event; both 100 sends nothing.
		if (Global.PlayerInfo.UserInfoData.Crystal != res_artifactslotopen.Crystal )
		{
			ADBrixManager.GetInstance().FirstExperience("OneTimeSlotOpenCrystal",string.Empty);
		}
	}
	
	/// <summary>
	/// 보석 장착 요청후 받는 메시지.
	/// </summary>
	public void Recv_ArtifactEquip(Protocol.RES_ArtifactEquip res_artifactequip)
	{
		WaitNetworkManager.Get.Hide ();
		GameNetRecvWrapperManager.Get.RecvArtifactEquip ( res_artifactequip );
	}
	
	/// <summary>
	/// 새로운 무기 장착 요청후 받는 메시지.
	/// </summary>
	public void Recv_NewWeaponEquip(Protocol.RES_EquipNewWeapon res_weaponequip)
	{
		WaitNetworkManager.Get.Hide ();
		GameNetRecvWrapperManager.Get.RecvNewWeaponEquip ( res_weaponequip );
	}
	
	/// <summary>
	/// 캐릭터 구매 요청후 받는 메시지.
	/// </summary>
	public void Recv_BuyCharacter(Protocol.RES_BuyCharacter res_buycharacter)
	{
		WaitNetworkManager.Get.Hide ();
		GameNetRecvWrapperManager.Get.RecvBuyCharacter ( res_buycharacter );
		// Sent on every character purchase response with an empty parameter; whether it is
		// recorded only once is up to ADBrixManager.
		ADBrixManager.GetInstance().FirstExperience("OneTimeBuyCharacter", string.Empty );
	}
	
	/// <summary>
	/// 펫구매 요청후 받는 메시지.
	/// </summary>
	public void Recv_BuyPet(Protocol.RES_BuyPet res_buypet)
	{
		WaitNetworkManager.Get.Hide ();
		GameNetRecvWrapperManager.Get.RecvBuyPet ( res_buypet );
		ADBrixManager.GetInstance().FirstExperience("OneTimeBuyPet", string.Empty );
	}
	
	/// <summary>
	/// 보석 구매 요청후 받는 메시지.
	/// </summary>
	public void Recv_BuyArtifact(Protocol.RES_BuyArtifact res_symbol)
	{
		WaitNetworkManager.Get.Hide ();
		GameNetRecvWrapperManager.Get.RecvBuyArtifact ( res_symbol );

		// Same crystal comparison as slot opening, but both branches report: a mismatch sends the
		// crystal variant, and equal counts send the plain variant.
		if (Global.PlayerInfo.UserInfoData.Crystal != res_symbol.Crystal)
		{
			ADBrixManager.GetInstance().FirstExperience("OneTimeBuyArtifactCrystal", string.Empty );
		}
		else
		{
			ADBrixManager.GetInstance().FirstExperience("OneTimeBuyArtifact", string.Empty );
		}
	}
	
	/// <summary>
	/// 새로운 무기 구매 요청후 받는 메시지.
	/// </summary>
	public void Recv_BuyNewWeapon(Protocol.RES_BuyNewWeapon res_weapon)
	{
		WaitNetworkManager.Get.Hide ();
		GameNetRecvWrapperManager.Get.RecvBuyNewWeapon ( res_weapon );

		// Same two-way choice as Recv_BuyArtifact, with weapon event names.
		if (Global.PlayerInfo.UserInfoData.Crystal != res_weapon.Crystal)
		{
			ADBrixManager.GetInstance().FirstExperience("OneTimeBuyWeaponCrystal", string.Empty);
		}
		else
		{
			ADBrixManager.GetInstance().FirstExperience("OneTimeBuyWeapon", string.Empty );
		}
	}

	/// <summary>
	/// 보석 강화 요청후 받는 메시지.
	/// </summary>
	public void Recv_SymbolInchant(Protocol.RES_ArtifactEnchant res_artifactinchant)
	{
		WaitNetworkManager.Get.Hide ();
		// Despite the Symbol/Inchant method name, this forwards to the wrapper's artifact enchant
		// handler.
		GameNetRecvWrapperManager.Get.RecvArtifactEnchant ( res_artifactinchant );
		ADBrixManager.GetInstance().FirstExperience("OneTimeEnchantArtifact", string.Empty);
	}

	/// <summary>
	/// 새로운 무기 강화 요청후 받는 메시지.
	/// </summary>
	public void Recv_NewWeaponInchant(Protocol.RES_NewWeaponEnchant res_weaponinchant)
	{
		WaitNetworkManager.Get.Hide ();
		GameNetRecvWrapperManager.Get.RecvNewWeaponEnchant ( res_weaponinchant );
	}
	
	/// <summary>
	/// 캐릭터 승급 요청후 받는 메시지.
	/// </summary>
	public void Recv_UpgradeCharacter(Protocol.RES_UpgradeCharacter res_upgradecharacter)
	{
		WaitNetworkManager.Get.Hide ();
		GameNetRecvWrapperManager.Get.RecvUpgradeCharacter ( res_upgradecharacter );
		ADBrixManager.GetInstance().FirstExperience("OneTimeUpgradeCharacter", string.Empty);
		// The retention tag is the character id from before the upgrade, taken from the response
		// rather than from player state.
		ADBrixManager.GetInstance().Retention("CharacterUpgrade", res_upgradecharacter.OldCharID.ToString());
	}
	
	/// <summary>
	/// 펫 승급요청후 받는 메시지.
	/// </summary>
	public void Recv_UpgradePet(Protocol.RES_UpgradePet res_upgradepet)
	{
		WaitNetworkManager.Get.Hide ();
		GameNetRecvWrapperManager.Get.RecvUpgradePet ( res_upgradepet );
		ADBrixManager.GetInstance().FirstExperience("OneTimeUpgradePet", string.Empty );
		// As with characters, the retention tag is the pet id from before the upgrade, read from
		// the response.
		ADBrixManager.GetInstance().Retention("PetUpgrade", res_upgradepet.OldPetID.ToString() );
	}
	
	/// <summary>
	/// 캐릭터 선택요청후 받는 메시지.
	/// </summary>
	public void Recv_SelectCharacter(Protocol.RES_SelectCharacter res_selectcharacter)
	{
		WaitNetworkManager.Get.Hide ();
		GameNetRecvWrapperManager.Get.RecvSelectCharacter ( res_selectcharacter );
	}
	
	/// <summary>
	/// 펫 선택요청후 받는 메시지.
	/// </summary>
	public void Recv_SelectPet(Protocol.RES_SelectPet res_selectpet)
	{
		WaitNetworkManager.Get.Hide ();
		GameNetRecvWrapperManager.Get.RecvSelectPet ( res_selectpet );
	}
	
	/// <summary>
	/// 아이템 구매 요청후 받는 메시지.
	/// </summary>
	public void Recv_BuyStoreItem(Protocol.RES_BuyStoreItem res_buystoreitem)
	{
		WaitNetworkManager.Get.Hide ();
		GameNetRecvWrapperManager.Get.RecvBuyStoreItem ( res_buystoreitem );
		ADBrixManager.GetInstance().FirstExperience("OneTimeBuyStoreItem", string.Empty );
		// Tags retention with the bought item's id from the response, so purchases are grouped per
		// item.
		ADBrixManager.GetInstance().Retention("ItemBuyStoreItem",res_buystoreitem.ItemID.ToString() );
	}
	
	/// <summary>
	/// 어빌리티 승급 요청후 받는 메시지.
	/// </summary>
	public void Recv_UpgradeAccountAbillity( Protocol.RES_UpgradeAccountAbillity res_abillity )
	{
		WaitNetworkManager.Get.Hide ();
		GameNetRecvWrapperManager.Get.RecvUpgradeAccountAbillity ( res_abillity );
	}
	
	/// <summary>
	/// 유저 정보 요청후 받는 메시지.
	/// </summary>
	public void Recv_UserDetail( Protocol.RES_UserDetail res_userdetail )
	{
		WaitNetworkManager.Get.Hide ();
		GameNetRecvWrapperManager.Get.RecvUserDetail ( res_userdetail );
	}
	
	/// <summary>
	/// 서버에서 보내주는 체크메시지를 받은후의 메시지.
	/// </summary>
	public void Recv_Tick( Protocol.RES_Tick res_tick )
	{
		// Tick responses are forwarded without touching the waiting indicator.
		GameNetRecvWrapperManager.Get.RecvTick ( res_tick );
	}
	
	public void Recv_TreasureBox(Protocol.RES_TreasureBox res_treasurebox)
	{
		// The three treasure-box handlers only forward; none of them hides the waiting indicator
		// or sends analytics.
		GameNetRecvWrapperManager.Get.RecvBox(res_treasurebox);
	}
	
	
	public void Recv_SelectBox(Protocol.RES_TreasureGet res_treasureget)
	{
		GameNetRecvWrapperManager.Get.RecvSelectBox(res_treasureget);
	}
	
	
	public void Recv_TreasureOpenBox(Protocol.RES_TreasureBoxOpen res_treasureboxopen)
	{
		GameNetRecvWrapperManager.Get.RecvOpenBox(res_treasureboxopen);
	}
	
	/// <summary>
	/// 스테이지 끝났을때 서버로 보내는 메시지 받은후의 메시지.
	/// </summary>
	public void Recv_Finish(Protocol.RES_Finish res_finish)
	{
		WaitNetworkManager.Get.Hide ();
		GameNetRecvWrapperManager.Get.RecvFinish( res_finish );

		// Branches on the response's IsStageComplete. A clear reports the stage first-experience
		// event and a StageEnd retention; a failure reports only a StageFail retention. Both
		// branches read CurrentStageID after RecvFinish.
		if (res_finish.IsStageComplete)
		{
			ADBrixManager.GetInstance().FirstExperienceStage(Global.PlayerInfo.CurrentStageID);
			ADBrixManager.GetInstance().Retention("StageEnd",Global.PlayerInfo.CurrentStageID.ToString() );
		}
		else
		{
			ADBrixManager.GetInstance().Retention("StageFail",Global.PlayerInfo.CurrentStageID.ToString() );
		}
	}
	
	/// <summary>
	/// 캐시 구매을 구매할때 받는 패킷
	/// </summary>
	public void Recv_BuyCrystal(Protocol.RES_BuyCrystal res_buycrystal)
	{
		WaitNetworkManager.Get.Hide ();
		GameNetRecvWrapperManager.Get.RecvBuyCrystal ( res_buycrystal );
		// Looks up the store entry by the response's StoreID to get a product name. When no entry
		// matches, the purchase is still forwarded but no analytics events are sent.
		DBC_Store_List store = DBC_Store_List.GetById (res_buycrystal.StoreID);
		if(store != null)
		{
			ADBrixManager.GetInstance().FirstExperience("OneTimeBuyCrystal", string.Empty );
			ADBrixManager.GetInstance().Buy(store.Name, string.Empty);
		}

	}
	
	/// <summary>
	/// 골드 구매을 구매할때 받는 패킷
	/// </summary>
	public void Recv_BuyGold(Protocol.RES_BuyGold res_buygold)
	{
		WaitNetworkManager.Get.Hide ();
		GameNetRecvWrapperManager.Get.RecvBuyGold ( res_buygold );
		ADBrixManager.GetInstance().FirstExperience("OneTimeBuyGold", string.Empty );
		// The retention tag is the numeric StoreID as text, not the store name used by
		// Recv_BuyCrystal.
		ADBrixManager.GetInstance().Retention("ItemGoldBuy",res_buygold.StoreID.ToString() );
	}

	/// <summary>
	/// 하트 구매을 구매할때 받는 패킷
	/// </summary>
	public void Recv_BuyHeart(Protocol.RES_BuyHeart res_buyheart)
	{
		WaitNetworkManager.Get.Hide ();
		GameNetRecvWrapperManager.Get.RecvBuyHeart ( res_buyheart );
		ADBrixManager.GetInstance().FirstExperience("OnetimeBuyHeart", string.Empty );
		ADBrixManager.GetInstance().Retention("ItemHeartBuy",res_buyheart.StoreID.ToString() );
	}

	/// <summary>
	/// 열쇠구매을 구매할때 받는 패킷
	/// </summary>
	public void Recv_BuyKey(Protocol.RES_BuyKey res_buykey)
	{
		WaitNetworkManager.Get.Hide ();
		// Key purchases are forwarded without any analytics events.
		GameNetRecvWrapperManager.Get.RecvBuyKey ( res_buykey );
	}
	
	/// <summary>
	/// 쪽지함 요청과 기타 쪽지에 대한 메시지.
	/// </summary>
	public void Recv_MessageList(Protocol.RES_Message res_message)
	{
		WaitNetworkManager.Get.Hide ();
		GameNetRecvWrapperManager.Get.RecvMessageList( res_message );
	}
	
	/// <summary>
	/// 쪽지 읽지 않은 갯수 요청.
	/// </summary>
	public void Recv_MessageCount(Protocol.RES_MCount res_messageCount)
	{
		WaitNetworkManager.Get.Hide ();
		GameNetRecvWrapperManager.Get.RecvMessageCount( res_messageCount );
	}
	
	/// <summary>
	/// 쪽지함 게임에 승인 완료후 받는 메시지.
	/// </summary>
	public void Recv_MessageAccept(Protocol.RES_Accept res_accept)
	{
		WaitNetworkManager.Get.Hide ();
		GameNetRecvWrapperManager.Get.RecvMessageAccept( res_accept );
		// The response's ItemType is sent as text, so mail rewards are grouped by type rather than
		// by item.
		ADBrixManager.GetInstance().Retention("MailObtain", res_accept.ItemType.ToString() );
	}

	/// <summary>
	/// 쪽지함 게임에 승인 완료후 받는 메시지.
	/// </summary>
	public void Recv_MessageAcceptAll(Protocol.RES_Accept res_accept)
	{
		// Unlike Recv_MessageAccept, this does not hide the waiting indicator. It reports one
		// retention with an empty parameter, whatever was accepted.
		GameNetRecvWrapperManager.Get.RecvMessageAcceptAll (res_accept);
		ADBrixManager.GetInstance().Retention("MailObtainAll", string.Empty );
	}

	/// <summary>
	/// 출석체크
	/// </summary>
	public void Recv_CheckIn(Protocol.RES_CheckIn res_checkin)
	{
		WaitNetworkManager.Get.Hide ();
		GameNetRecvWrapperManager.Get.RecvCheckIn (res_checkin);
		ADBrixManager.GetInstance().Retention("CheckIn", string.Empty );
	}

	/// <summary>
	/// 친구초대시 받는 패킷
	/// </summary>
	public void Recv_Invite(Protocol.RES_Invite res_invite)
	{
		WaitNetworkManager.Get.Hide ();
		GameNetRecvWrapperManager.Get.RecvInvite (res_invite);
		ADBrixManager.GetInstance().FirstExperience("OneTimeInvite", string.Empty );
		ADBrixManager.GetInstance().Retention("KakaoInvite", string.Empty );
	}

	public void Recv_HeartNotWait(Protocol.RES_Heart res_heart)
	{
		// Makes the same wrapper call as Recv_Heart, but does not hide the indicator or send
		// analytics.
		GameNetRecvWrapperManager.Get.RecvHeart (res_heart);
	} 

	/// <summary>
	/// 하트 보내기 패킷
	/// </summary>
	public void Recv_Heart(Protocol.RES_Heart res_heart)
	{
		WaitNetworkManager.Get.Hide ();
		GameNetRecvWrapperManager.Get.RecvHeart (res_heart);
		ADBrixManager.GetInstance().FirstExperience("OneTimeHeart", string.Empty);
		ADBrixManager.GetInstance().Retention("HeartSend", string.Empty );
	} 

	/// <summary>
	/// 스킬 로또 돌리기
	/// </summary>
	public void Recv_LotteryRune(Protocol.RES_LotteryRune res_lotteryrune)
	{
		WaitNetworkManager.Get.Hide ();
		GameNetRecvWrapperManager.Get.RecvLotteryRune (res_lotteryrune);

		// The operands are in the reverse order from the purchase handlers, but the test is the
		// same inequality: a changed crystal count selects the crystal lottery event.
		if (res_lotteryrune.Crystal != Global.PlayerInfo.UserInfoData.Crystal)
		{
			ADBrixManager.GetInstance().FirstExperience("OneTimeLotteryRuneCrystal", string.Empty);
		}
		else
		{
			ADBrixManager.GetInstance().FirstExperience("OneTimeLotteryRune", string.Empty);
		}
	}

	/// <summary>
	/// 스테이지 정보 열기.
	/// </summary>
	public void Recv_Stage(Protocol.RES_StageInfo res_stage)
	{
		WaitNetworkManager.Get.Hide ();
		GameNetRecvWrapperManager.Get.RecvStage ( res_stage );
	}
	
	/// <summary>
	/// 게임 아이템 리스트 요청후 받는 메시지.
	/// </summary>
	public void Recv_StoreList(Protocol.RES_StoreList res_storelist)
	{
		WaitNetworkManager.Get.Hide ();
		GameNetRecvWrapperManager.Get.RecvStoreList ( res_storelist );
	}

	/// <summary>
	/// 게임 쪽지함 리스트 확인후 받는 메시지.
	/// </summary>
	public void Recv_SentList(Protocol.RES_SentList res_sentlist)
	{
		WaitNetworkManager.Get.Hide ();
		GameNetRecvWrapperManager.Get.RecvSentList ( res_sentlist );
	}

	/// <summary>
	/// 게임 탈퇴후 받는 메시지.
	/// </summary>
	public void Recv_Leave(Protocol.RES_Leave res_leave)
	{
		WaitNetworkManager.Get.Hide ();
		GameNetRecvWrapperManager.Get.RecvLeave ( res_leave );		
	}

	/// <summary>
	/// 명예의 전당 (자세히 보기)요청후 받는 메시지.
	/// </summary>
	public void Recv_Proud(Protocol.RES_Proud res_proud)
	{
		WaitNetworkManager.Get.Hide ();
		GameNetRecvWrapperManager.Get.RecvProud ( res_proud );		
	}


	public void Recv_GiveCrystal(Protocol.RES_GiveCrystal res_giveCrystal)
	{
		WaitNetworkManager.Get.Hide ();
		GameNetRecvWrapperManager.Get.RecvGiveCrystal ( res_giveCrystal );	

		// Unlike Recv_BuyCrystal, this sends only the Buy event, and only when the StoreID matches
		// a store entry.
		DBC_Store_List store = DBC_Store_List.GetById (res_giveCrystal.StoreID);
		if(store != null)
		{
			ADBrixManager.GetInstance().Buy(store.Name, string.Empty);
		}
	}


	public void Recv_Option ( Protocol.RES_Option res_option)
	{
		WaitNetworkManager.Get.Hide ();
		GameNetRecvWrapperManager.Get.RecvOption ( res_option );	
	}

	/// <summary>
	/// 스테이지랭킹 정보 요청 후 받는 메시지
	/// </summary>
	public void Recv_StageRank ( Protocol.RES_StageRank res_stagerank)
	{
		WaitNetworkManager.Get.Hide ();
		GameNetRecvWrapperManager.Get.RecvStageRank ( res_stagerank );	
	}

	/// <summary>
	/// 월드 정보 요청 후 받는 메시지
	/// </summary>
	public void Recv_WorldInfo( Protocol.RES_WorldInfo res_worldinfo)
	{
		// World info is forwarded without hiding the waiting indicator.
		GameNetRecvWrapperManager.Get.RecvWorldInfo ( res_worldinfo );	
	}

	public void	Recv_ArtifactUnEquip( Protocol.RES_ArtifactUnEquip res_ArtifactUnEquip)
	{
		WaitNetworkManager.Get.Hide ();
		GameNetRecvWrapperManager.Get.RecvArtifactUnEquip ( res_ArtifactUnEquip );	
	}

	public void Recv_Coupon(Protocol.RES_Coupon res_coupon)
	{
		WaitNetworkManager.Get.Hide ();
		GameNetRecvWrapperManager.Get.RecvCoupon ( res_coupon );
		ADBrixManager.GetInstance().FirstExperience("OneTimeCoupon", string.Empty);
	}


	public void Recv_Relay( Protocol.RES_Relay res_relay)
	{
		WaitNetworkManager.Get.Hide();
		GameNetRecvWrapperManager.Get.RecvRelay ( res_relay );
	}


	public void Recv_Nick( Protocol.RES_Nick res_nick)
	{
		WaitNetworkManager.Get.Hide();
		GameNetRecvWrapperManager.Get.RecvNick ( res_nick );
	}

	public void Recv_StageSummon( Protocol.RES_StageSummon res_summon)
	{
		WaitNetworkManager.Get.Hide();
		GameNetRecvWrapperManager.Get.RecvSummon ( res_summon );
	}
	public void Recv_StageSummonItem( Protocol.RES_StageSummonItem res_summonitem)
	{
		WaitNetworkManager.Get.Hide();
		GameNetRecvWrapperManager.Get.RecvSummonItem ( res_summonitem );
		// Only the summon-item response reports a StageSummon retention; Recv_StageSummon sends no
		// event.
		ADBrixManager.GetInstance().Retention("StageSummon", string.Empty);
	}

	public void Recv_StageUnLockInfo( Protocol.RES_UnlockInfo res_unlockinfo)
	{
		WaitNetworkManager.Get.Hide();
		GameNetRecvWrapperManager.Get.RecvStageUnLockInfo ( res_unlockinfo );
	}
	public void Recv_StageUnLock( Protocol.RES_UnlockStage res_unlockstage)
	{
		WaitNetworkManager.Get.Hide();
		GameNetRecvWrapperManager.Get.RecvStageUnLock ( res_unlockstage );
		ADBrixManager.GetInstance().FirstExperience("OneTimeStageUnlock",string.Empty );
	}

	public void Recv_CallFriend( Protocol.RES_CallFriend res_callfriend)
	{	
		WaitNetworkManager.Get.Hide();
		GameNetRecvWrapperManager.Get.RecvCallFriend ( res_callfriend );
		ADBrixManager.GetInstance().FirstExperience("OneTimeCallFriend",string.Empty );
	}

	public void Recv_Rank( Protocol.RES_Rank res_rank)
	{
		WaitNetworkManager.Get.Hide();
		GameNetRecvWrapperManager.Get.RecvRank ( res_rank );
	}
	public void Recv_Task( Protocol.RES_ActivityPage res_task)
	{
		WaitNetworkManager.Get.Hide();
		GameNetRecvWrapperManager.Get.RecvTask ( res_task );
	}

	public void Recv_BuyGift(Protocol.RES_BuyGift res_gift)
	{
		WaitNetworkManager.Get.Hide ();
		// The gift response is first handled as a whole; then its embedded character or pet result
		// is handled as that purchase would be.
		GameNetRecvWrapperManager.Get.RecvBuyGift (res_gift);
		// Character takes priority: if both res_char and res_pet are set, only the character
		// branch runs. If neither is set, only the general forward and the event-store check below
		// run.
		if (res_gift.res_char != null)
		{
			GameNetRecvWrapperManager.Get.RecvBuyCharacter (res_gift.res_char);
			// These bonuses are added on the client, on top of whatever the wrapper calls applied.
			// Example: 1,000 gold and 10 crystals become 51,000 and 298.
			Global.PlayerInfo.UserInfoData.Gold    += 50000;
			Global.PlayerInfo.UserInfoData.Crystal += 288;
			
			// Refreshes the top display after the local changes so it shows the added amounts.
			GameManager.Get.UpdateTopInfo();
			ADBrixManager.GetInstance().FirstExperience("OneTimeBuyCharacter",string.Empty);
		}
		else if (res_gift.res_pet != null)
		{
			GameNetRecvWrapperManager.Get.RecvBuyPet (res_gift.res_pet);
			// Pet gifts add 5 to each of the three item counts, plus the same gold and crystal
			// bonus as character gifts.
			Global.PlayerInfo.UserInfoData.ItemCount_Magnetic += 5;
			Global.PlayerInfo.UserInfoData.ItemCount_Atk += 5;
			Global.PlayerInfo.UserInfoData.ItemCount_HP += 5;

			Global.PlayerInfo.UserInfoData.Gold    += 50000;
			Global.PlayerInfo.UserInfoData.Crystal += 288;
			
			GameManager.Get.UpdateTopInfo();
			ADBrixManager.GetInstance().FirstExperience("OneTimeBuyPet",string.Empty );
		}
			
		// Runs for every gift response, whichever branch was taken. It dereferences the lobby
		// scene and its panel, so both must exist when a gift response arrives.
		Global.GetLobbyScene().CharacterStatePanelScript.checkEventStore();
	}
	
	public void Recv_CashBuy(Protocol.RES_CashBuy data)
	{
		WaitNetworkManager.Get.Hide();
		// Cash purchases through this path send no analytics, unlike Recv_BuyCrystal.
		GameNetRecvWrapperManager.Get.RecvCashBuy(data);
	}

	public void Recv_TaskGet( Protocol.RES_ActivityAwardGet res_task)
	{
		WaitNetworkManager.Get.Hide();
		GameNetRecvWrapperManager.Get.RecvTaskGet ( res_task );
	}


	public void Recv_RankReward( Protocol.RES_RankReward res_rankreward)
	{
		WaitNetworkManager.Get.Hide();
		GameNetRecvWrapperManager.Get.RecvRankReward ( res_rankreward );
	}

	public void Recv_Review( Protocol.RES_Review res_review)
	{
		WaitNetworkManager.Get.Hide();
		GameNetRecvWrapperManager.Get.RecvReview ( res_review );
	}

	public void Recv_Check( Protocol.RES_Check res_check)
	{
		// Check responses are forwarded without hiding the waiting indicator, like Recv_Tick.
		GameNetRecvWrapperManager.Get.RecvCheck ( res_check );
	}

	public void Recv_Request( Protocol.RES_Request res_request)
	{
		WaitNetworkManager.Get.Hide();
		GameNetRecvWrapperManager.Get.RecvRequest ( res_request );
	}

	public void Recv_Recommend(Protocol.RES_Recommend res_recommend)
	{
		WaitNetworkManager.Get.Hide();
		GameNetRecvWrapperManager.Get.RecvRecommend (res_recommend);
	}

	public void Recv_ShockReward(Protocol.RES_ShockReward res_reward)
	{
		WaitNetworkManager.Get.Hide();
		GameNetRecvWrapperManager.Get.RecvShockReward (res_reward);
	}

	public void Recv_Maintenance(Protocol.RES_Maintenance res_msg)
	{
		WaitNetworkManager.Get.Hide();
		GameNetRecvWrapperManager.Get.RecvMaintenance (res_msg);
	}

	public void Recv_Crystal(Protocol.RES_ChargePower res_crystal)
	{
		WaitNetworkManager.Get.Hide();
		GameNetRecvWrapperManager.Get.RecvCrystal (res_crystal);
	}

	public void Recv_DailySign(Protocol.RES_DailySign res_daily)
	{
		WaitNetworkManager.Get.Hide();
		GameNetRecvWrapperManager.Get.RecvDaily (res_daily);
	}
}
