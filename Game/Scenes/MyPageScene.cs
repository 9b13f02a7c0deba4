/*
 * Builds the my-page scene. The kept managers come first, then a MyPageManager whose hearts, timer
 * and coin texts are created and assigned to its fields. After that come a two-page scroll view of
 * feature buttons, an animated info panel, and the bag, shop, option and shared popup objects
 * built by the helpers below. Each helper creates a manager object first and then its panel and
 * children, storing the created components in that manager's public fields. Panels that begin
 * hidden are created inactive, so their children stay hidden with them.
 */
using UnityEngine;
using UnityEngine.UI;
using static Game.Kit;

namespace Game
{
	public static partial class Scenes
	{
		static void MyPage()
		{
			Kept();
			var my = Obj<MyPageManager>("MyPageManager");
			Transform t = my.transform;
			my.Icon_Hart_On = Sprite("heart_on");
			my.Icon_Hart_Off = Sprite("heart_off");
			// There are exactly five heart slots, Heart1 to Heart5, and all start with the
			// heart_on sprite.
			my.HPHart = new GameObject[5];
			for (int i = 0; i < 5; i++) my.HPHart[i] = Image("Heart" + (i + 1), t, "heart_on").gameObject;
			my.Text_HartTimeMinute = Text("HeartTimeMinute", t);
			my.Text_HartTimeSecond = Text("HeartTimeSecond", t);
			my.Text_UserCoin = Text("UserCoin", t);

			// 左右2ページのスクロール
			var scroll = Obj<ScrollRect>("ScrollView");
			scroll.content = (RectTransform)Obj("Content", scroll.transform).transform;
			// ScrollController and MyPageManager are given the same ScrollRect.
			scroll.gameObject.AddComponent<ScrollController>().ScrollRect = scroll;
			my.ScrollRect = scroll;
			// Children take their sibling order from creation order, so Page1 precedes Page2 under
			// Content.
			Transform page1 = Obj("Page1", scroll.content).transform, page2 = Obj("Page2", scroll.content).transform;
			Image("Chara", page1, "chara");
			Button<CharaButton>("CharaButton", page1);
			Button<RunButton>("RunButton", page1);
			Button<RadioButton>("RadioButton", page1);
			Button<TwitterButton>("TwitterButton", page1);
			Button<BagButton>("BagButton", page2);
			Button<ShopButton>("ShopButton", page2);
			Button<OptionButton>("OptionButton", page2);
			Button<RankButton>("RankButton", page2);
			Button<AchievementButton>("AchievementButton", page2);
			// The arrows have no parent, so they sit outside the scroll view and do not move with
			// the pages.
			my.Arrow1 = Button<ScrollArrowLeftButton>("ArrowLeft", null).gameObject;
			my.Arrow2 = Button<ScrollArrowRightButton>("ArrowRight", null).gameObject;

			var info = Obj("InfoPanel");
			// The info panel's open and close states last 0.3 seconds, longer than the 0.25 that
			// Popup uses.
			Anim<MyPagePanelStateContoller>(info, "open", 0.3f).SetLength("close", 0.3f);
			info.AddComponent<InfoPanelManager>();
			Button<InfoButton>("InfoButton", info.transform);
			my.Text_Info_BestScore = Text("BestScore", info.transform);
			my.Text_Info_BestDistance = Text("BestDistance", info.transform);
			my.Text_Info_NextMission1 = Text("NextMission1", info.transform);
			my.Text_Info_NextMission2 = Text("NextMission2", info.transform);

			// Each of these adds its own root objects to the scene; Options also builds the
			// inquiry popup.
			BagAndShop();
			Options();
			Popups();

			var tutorial = Obj<TutorialManager>("TutorialManager");
			// Scroll view, text and buttons are children of this inactive panel, so all of them
			// start hidden.
			tutorial.Panel = Obj("TutorialPanel", tutorial.transform, false);
			tutorial.ScrollRect = Obj<ScrollRect>("TutorialScroll", tutorial.Panel.transform);
			Text("TutorialText", tutorial.ScrollRect.transform, "タップでジャンプ、空中でもう一度タップで二段ジャンプ！");
			Button<TutorialOKButton>("TutorialOKButton", tutorial.Panel.transform);
			Button<TutorialMyPageButton>("TutorialMyPageButton", tutorial.Panel.transform);
		}

		static void BagAndShop()
		{
			// Bag and shop share the ItemPanel layout. Each then gets a button leading to the
			// other, and the shop also gets one back to my page.
			var bag = ItemPanel<BagManager, BagItem>("Bag");
			Button<BagShopButton>("BagShopButton", bag.Panel.transform);
			var shop = ItemPanel<ShopManager, ShopItem>("Shop");
			Button<ShopBagButton>("ShopBagButton", shop.Panel.transform);
			Button<ShopMyPageButton>("ShopMyPageButton", shop.Panel.transform);

			GameObject mask, panel;
			// Popup returns the manager object, so BagPopupManager ends up on the object that
			// holds the Animator, Mask and Panel.
			var popup = Popup<InquiryStateContoller>(Obj("BagPopupManager"), out mask, out panel).AddComponent<BagPopupManager>();
			popup.Mask = mask;
			popup.Panel = panel;
			popup.Icon = Image("PopupIcon", panel.transform);
			popup.Icon_Text = Image("PopupIconText", panel.transform);
			// The price text sits under an extra PriceGroup object instead of directly on the
			// panel.
			popup.Text = Text("PopupPrice", Obj("PriceGroup", panel.transform).transform);
			popup.Text_complete = Text("PopupComplete", panel.transform);
			popup.ExchangeButton = Button<BagPopupExchangeButton>("BagPopupExchangeButton", panel.transform).gameObject;
			popup.CancelButton = Button<BagPopupNOButton>("BagPopupNOButton", panel.transform).gameObject;
			popup.OKButton = Button<BagPopupOKButton>("BagPopupOKButton", panel.transform).gameObject;
		}

		// バッグとショップのパネル: アイテム一覧と所持コイン
		static M ItemPanel<M, I>(string name) where M : BagManagerBase<M> where I : BagItem
		{
			// M must derive from BagManagerBase<M>, which provides the fields set here. For
			// example, the name Bag yields BagManager, an inactive BagPanel, BagContent and
			// BagCoin, and the item prefab is named after I, such as BagItem.
			var manager = Obj<M>(name + "Manager");
			manager.Panel = Obj(name + "Panel", manager.transform, false);
			manager.Content = Obj(name + "Content", manager.Panel.transform);
			manager.CoinCnt = Text(name + "Coin", manager.Panel.transform);
			manager.ItemDataList = Icons();
			manager.Prefab_BagItem = ItemPrefab<I>(typeof(I).Name);
			return manager;
		}

		static IconItemData[] Icons()
		{
			// Makes one entry per ItemName value in enum order; for a value n the sprites are
			// item_n and item_n_text.
			return System.Array.ConvertAll(Values<DataManager.ItemName>(), n => new IconItemData { Name = n, ItemImage = Sprite("item_" + n), TextImage = Sprite("item_" + n + "_text") });
		}

		// バッグとショップのアイテム1件のプレハブ
		static GameObject ItemPrefab<T>(string name) where T : BagItem
		{
			// The object from Engine.Prefab gets the item component T plus Icon, IconText, Text1,
			// Text2 and UseButton children, in that order.
			GameObject prefab = Engine.Prefab(name);
			var item = prefab.AddComponent<T>();
			item.Icon = Image("Icon", prefab.transform);
			item.Icon_text = Image("IconText", prefab.transform);
			item.Text1 = Text("Text1", prefab.transform);
			item.Text2 = Text("Text2", prefab.transform);
			// UseButton's click goes straight to this item's OnClickUse through a persistent
			// listener.
			item.BtnUse = Button("UseButton", prefab.transform, item.OnClickUse);
			// The test uses the runtime type. Shop items get a ShopItemExchange button that runs
			// its own OnClick, while any other BagItem wires ExchangeButton to OnClickExchange.
			if (item is ShopItem) Button<ShopItemExchange>("ShopExchangeButton", prefab.transform);
			else Button("ExchangeButton", prefab.transform, item.OnClickExchange);
			return prefab;
		}

		static void Options()
		{
			var option = Obj<OptionPageManager>("OptionPageManager");
			// The option panel starts inactive; only some of its buttons are stored on the
			// manager.
			GameObject panel = option.Panel = Obj("OptionPanel", option.transform, false);
			Button<OptionSoundButton>("OptionSoundButton", panel.transform);
			option.btnHelp = Button<OptionHelpButton>("OptionHelpButton", panel.transform).gameObject;
			Button<OptionInquiryButton>("OptionInquiryButton", panel.transform);
			option.btnGameCenter = Obj("GameCenterButton", panel.transform);
			option.btnGooglePlay = Button<OptionGameServiceButton>("OptionGameServiceButton", panel.transform).gameObject;
			Button<OptionCopyrightButton>("OptionCopyrightButton", panel.transform);
			Button<OptionPolicyButton>("OptionPolicyButton", panel.transform);
			option.btnDortedor = Button<OptionLogoButton>("OptionLogoButton", panel.transform).gameObject;
			option.btnGarvevik = Button<OptionGarvevikButton>("OptionGarvevikButton", panel.transform).gameObject;
			Button<OptionMyPageButton>("OptionMyPageButton", panel.transform);

			var sound = Obj<SoundSettingManager>("SoundSettingManager");
			sound.Panel = Obj("SoundSettingPanel", sound.transform, false);
			sound.BGM_ON = Sprite("bgm_on");
			sound.BGM_OFF = Sprite("bgm_off");
			sound.SE_ON = Sprite("se_on");
			sound.SE_OFF = Sprite("se_off");
			// An Image is added to each sound button object, so BtnBGM and BtnSE hold Images that
			// sit alongside the on/off sprites set above.
			sound.BtnBGM = Button<SoundSettingsBgmButton>("SoundSettingsBgmButton", sound.Panel.transform).gameObject.AddComponent<Image>();
			sound.BtnSE = Button<SoundSettingsSeButton>("SoundSettingsSeButton", sound.Panel.transform).gameObject.AddComponent<Image>();
			Button<SoundSettingsBackButton>("SoundSettingsBackButton", sound.Panel.transform);
			Button<SoundSettingsMyPageButton>("SoundSettingsMyPageButton", sound.Panel.transform);

			var help = Obj<HelpManager>("HelpManager");
			help.Panel = Obj("HelpPanel", help.transform, false);
			help.ScrollRect = Obj<ScrollRect>("HelpScroll", help.Panel.transform);
			Text("HelpText", help.ScrollRect.transform, "タップでジャンプ。敵は上から踏むと倒せます。");
			Button<HelpBackButton>("HelpBackButton", help.Panel.transform);
			Button<HelpMyPageButton>("HelpMyPageButton", help.Panel.transform);
			// The title scene calls Inquiry too, so each of the two scenes gets its own inquiry
			// popup.
			Inquiry();
		}

		static void Popups()
		{
			// This popup is built without Popup. Its Animator gets lengths but no state machine
			// behaviour, and its Mask and Panel sit under an inactive MessagePanel2 rather than
			// directly under the manager.
			var canvas = Obj("MessageCanvasManager");
			Animator anim = canvas.AddComponent<Animator>();
			anim.SetLength("open", 0.25f);
			anim.SetLength("close", 0.25f);
			var message = canvas.AddComponent<MessageCanvasManager>();
			message.PanelAnimator = anim;
			message.Panel2 = Obj("MessagePanel2", canvas.transform, false);
			message.Mask = Obj("Mask", message.Panel2.transform);
			message.Panel = Obj("Panel", message.Panel2.transform);
			message.Text_Message = Text("MessageText", message.Panel.transform);
			Button<MessageCanvasYesButton>("MessageCanvasYesButton", message.Panel.transform);

			GameObject mask, panel;
			// mask and panel are reused as out variables; each Popup call overwrites them before
			// they are copied into that popup's manager.
			var yesNo = Popup<InquiryStateContoller>(Obj("MessageYesNoManager"), out mask, out panel).AddComponent<MessageYesNoManager>();
			yesNo.Mask = mask;
			yesNo.Panel = panel;
			yesNo.Text = Text("YesNoText", panel.transform);
			yesNo.YesButton = Button<MessageYesButton>("MessageYesButton", panel.transform).gameObject;
			yesNo.NoButton = Button<MessageNoButton>("MessageNoButton", panel.transform).gameObject;

			var stamina = Popup<InquiryStateContoller>(Obj("StaminaEmptyPopupManager"), out mask, out panel).AddComponent<StaminaEmptyPopupManager>();
			stamina.Mask = mask;
			stamina.Panel = panel;
			Text("StaminaEmptyText", panel.transform, (string)Constant.TEXT_NO_HEART_ALERT);
			stamina.CookieCnt = Text("CookieCnt", panel.transform);
			stamina.CookieBoxCnt = Text("CookieBoxCnt", panel.transform);
			// Buy and use controls for the cookie and the cookie box sit under separate group
			// objects stored on the manager, and both exchange buttons share the
			// StaminaEmptyExchangeButton type.
			stamina.CookieBuyGroupe = Obj("CookieBuyGroupe", panel.transform);
			stamina.CookiePrice = Text("CookiePrice", stamina.CookieBuyGroupe.transform);
			Button<StaminaEmptyExchangeButton>("StaminaEmptyCookieExchangeButton", stamina.CookieBuyGroupe.transform);
			stamina.CookieUseGroupe = Obj("CookieUseGroupe", panel.transform);
			Button<StaminaEmptyCookieUseButton>("StaminaEmptyCookieUseButton", stamina.CookieUseGroupe.transform);
			stamina.CookieBoxBuyGroupe = Obj("CookieBoxBuyGroupe", panel.transform);
			stamina.CookieBoxPrice = Text("CookieBoxPrice", stamina.CookieBoxBuyGroupe.transform);
			Button<StaminaEmptyExchangeButton>("StaminaEmptyCookieBoxExchangeButton", stamina.CookieBoxBuyGroupe.transform);
			stamina.CookieBoxUseGroupe = Obj("CookieBoxUseGroupe", panel.transform);
			Button<StaminaEmptyCookieBoxUseButton>("StaminaEmptyCookieBoxUseButton", stamina.CookieBoxUseGroupe.transform);
			// One group holds the share button and the other a text shown instead; both are stored
			// so the manager can pick between them.
			stamina.TwitterEnableGroupe = Obj("TwitterEnableGroupe", panel.transform);
			Button<StaminaEmptyTwitterButton>("StaminaEmptyTwitterButton", stamina.TwitterEnableGroupe.transform);
			stamina.TwitterDisableGroupe = Obj("TwitterDisableGroupe", panel.transform);
			Text("TwitterDisabledText", stamina.TwitterDisableGroupe.transform, "ツイートでの回復は1日1回です");
			Button<StaminaEmptyBackButton>("StaminaEmptyBackButton", panel.transform);

			var itemUse = Popup<InquiryStateContoller>(Obj("ItemUsePopUp"), out mask, out panel).AddComponent<ItemUsePopUp>();
			itemUse.Mask = mask;
			itemUse.Panel = panel;
			itemUse.Icon = Image("ItemUseIcon", panel.transform);
			itemUse.Icon_Text = Image("ItemUseIconText", panel.transform);
			// These names follow the item_<name> and item_<name>_text pattern used by Icons, so
			// the cache returns the same Sprite objects as the bag and shop data.
			itemUse.CookieSprite = Sprite("item_Cookie");
			itemUse.CookieTextSprite = Sprite("item_Cookie_text");
			itemUse.CookieBoxSprite = Sprite("item_CookieBox");
			itemUse.CookieBoxTextSprite = Sprite("item_CookieBox_text");
			Button<ItemUseBackButton>("ItemUseBackButton", panel.transform);
		}
	}
}
