/*
 * Checks the my-page scene against saved data through the same path a player takes: boot the
 * title, click start, wait for the transition. Tests change saved values through DataManager,
 * either in the before hook so the page loads with them or afterwards so the next frame redraws
 * them. They then assert on screen lines, printed output, opened URLs and manager state. Heart
 * refill is driven by a full-recovery time, with 300 seconds per missing heart.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Host;

namespace Tests
{
	public class MyPageTests
	{
		// タイトルから遷移する(起動と同じ道)
		static void BootMyPage(Action before = null)
		{
			// The before hook runs after the title has booted but before the start click, so the
			// my-page scene reads the values it saves when it loads.
			Boot("TitleScene");
			if (before != null) before();
			// 2.5 seconds covers the whole transition; at 1.5 seconds the title is still loaded.
			Do("click StartButton", "wait 2.5");
			Assert.Equal("MyPageScene", Engine.SceneName);
		}

		/// <summary>
		/// Counts the lit heart images on screen, one per line that starts with "image Heart" and
		/// ends with "heart_on".
		/// </summary>
		static int HeartsOn() { return Screen().Split('\n').Count(l => l.StartsWith("image Heart") && l.EndsWith("heart_on")); }

		[Fact]
		public void J6_HeartsRefillAndTheClockShowsTheTimeToFull()
		{
			BootMyPage();
			Assert.Equal(5, HeartsOn());
			Assert.Contains("text UserCoin: 1000", Screen());
			// 311 seconds to full at 300 per heart means two hearts are still refilling, so three
			// are lit.
			DataManager.SetHartTime(DateTime.Now.AddSeconds(311));
			Do("wait 0.1");
			Assert.Equal(3, HeartsOn());
			Assert.Contains("text HeartTimeMinute: 05", Screen());
			// After the wait the remaining time truncates to 5 minutes and 10 seconds, or 9 if a
			// further second has passed.
			Assert.Matches("text HeartTimeSecond: (09|10)", Screen());
			DataManager.SetHartTime(DateTime.Now.AddSeconds(-1));
			Do("wait 0.1");
			Assert.Equal(5, HeartsOn());
			DataManager.SetHartTime(DateTime.Now.AddSeconds(-700));
			// A full time 700 seconds in the past still counts 5, so the heart count never goes
			// above the maximum.
			Assert.Equal(5, GameManager.Instance.GetHeartNum());

			// 保存のあとで端末の言語が変わっても回復時刻が読める
			var full = new DateTime(2030, 1, 25, 15, 30, 0);
			// Saving under one culture and reading under another shows that the stored time does
			// not depend on the current culture.
			InCulture("en-US", () => DataManager.SetHartTime(full));
			InCulture("de-DE", () => Assert.Equal(full, DataManager.GetHartTime()));
		}

		[Fact]
		public void SpentHeartsQueueUpFiveMinutesEach()
		{
			BootMyPage();
			MyPageManager.Instance.UseHeart();
			MyPageManager.Instance.UseHeart();
			Do("wait 0.1");
			Assert.Equal(3, HeartsOn());
			// Two spent hearts at 300 seconds each give 600 seconds to full; the range allows for
			// the frames already run.
			Assert.InRange(GameManager.Instance.GetHeartRemainSec(), 598, 600);
		}

		[Fact]
		public void J7_InfoPanelShowsRecordsAndNextMissions()
		{
			BootMyPage(() => {
				DataManager.SetRunBestScore(12000);
				DataManager.SetRunBestDistance(600);
				// Sending the missions in the before hook means the page's next-mission texts
				// reflect the 12000 score and the 600 distance as soon as it loads.
				MissionManager.Instance.SendAllMissions();
			});
			Assert.Contains("text BestScore: 12000", Screen());
			Assert.Contains("text BestDistance: 600M", Screen());
			Assert.Contains("text NextMission1: 1000M走る", Screen());
			Assert.Contains("text NextMission2: スコア50000達成", Screen());
			// The same button toggles the info panel, open and then closed.
			Do("click InfoButton", "wait 0.1");
			Assert.Contains("anim InfoPanel: open", Screen());
			Do("click InfoButton", "wait 0.1");
			Assert.Contains("anim InfoPanel: close", Screen());
		}

		[Fact]
		public void NextMissionIsAllDoneOnceEveryRecordIsReached()
		{
			// This test only needs the managers, so it stays on the title scene.
			Boot("TitleScene");
			DataManager.SetRunBestScore(100000);
			DataManager.SetRunBestDistance(3000);
			MissionManager.Instance.SendAllMissions();
			Assert.Equal("全て達成済!", MissionManager.Instance.GetNextMissionTitleDistance());
			Assert.Equal("全て達成済!", MissionManager.Instance.GetNextMissionTitleScore());
			// With a 100000 score and a 3000 distance every mission is cleared; the expected total
			// is 6.
			Assert.Equal(6, MissionManager.Instance.GetMissionClearCnt());
		}

		[Fact]
		public void J8_FirstRunOpensTheTutorialThenSpendsAHeart()
		{
			BootMyPage();
			// Fresh data has no plays yet, so the first run shows the tutorial; the heart is spent
			// only after OK.
			Do("click RunButton", "wait 0.1");
			Assert.Contains("button TutorialOKButton", Screen());
			Do("click TutorialOKButton", "wait 0.5");
			Assert.Equal(4, GameManager.Instance.GetHeartNum());
			Assert.Contains("bgm: bgm_menu (volume 0.6", Screen());
			Do("wait 3");
			Assert.Equal("PlayScene", Engine.SceneName);
		}

		[Fact]
		public void RunWithoutHeartsOpensStaminaEmptyAndLaterRunsSkipTheTutorial()
		{
			// One recorded play in the before hook makes this run count as a later one, so the
			// tutorial is skipped.
			BootMyPage(() => DataManager.SetPlayCntUp(1));
			// 1500 seconds is five hearts of 300, so no hearts are left.
			DataManager.SetHartTime(DateTime.Now.AddSeconds(1500));
			Do("click RunButton", "wait 0.5");
			Assert.Contains("text StaminaEmptyText", Screen());
			Do("click StaminaEmptyBackButton", "wait 0.5");
			// A full time of now means every heart is back, so the run goes ahead and spends one,
			// leaving 4.
			DataManager.SetHartTime(DateTime.Now);
			Do("click RunButton", "wait 0.5");
			Assert.DoesNotContain("TutorialOKButton", Screen());
			Assert.Equal(4, GameManager.Instance.GetHeartNum());
		}

		[Fact]
		public void J9_StaminaEmptyUsesACookieAndTheTweetRefills()
		{
			BootMyPage();
			DataManager.SetItemNum(DataManager.ItemName.Cookie, 1);
			DataManager.SetHartTime(DateTime.Now.AddSeconds(1500));
			Do("click RunButton", "wait 0.5");
			Assert.Contains("text CookieCnt: 1個", Screen());
			Assert.Contains("text CookieBoxCnt: 0個", Screen());
			Assert.Contains("text CookieBoxPrice: 400枚", Screen());
			// Using the one cookie from zero hearts gives exactly one.
			Do("click StaminaEmptyCookieUseButton", "wait 0.5");
			Assert.Equal(1, GameManager.Instance.GetHeartNum());
			Assert.Contains("image ItemUseIcon: item_Cookie", Screen());
			Do("click ItemUseBackButton", "wait 0.5");

			DataManager.SetHartTime(DateTime.Now.AddSeconds(1500));
			Do("click RunButton", "wait 0.5", "click StaminaEmptyTwitterButton", "wait 0.5");
			Assert.Contains("text YesNoText: 体力が不足しています。", Screen());
			Do("click MessageYesButton", "wait 1.5");
			Assert.Contains("text MessageText: 体力が回復しました！", Screen());
			Assert.Equal(5, GameManager.Instance.GetHeartNum());
			// Single holds because the cookie path opened no URL, so the tweet is the only one.
			Assert.StartsWith("http://twitter.com/intent/tweet?text=", Engine.OpenedUrls.Single());
		}

		[Fact]
		public void TweetRefillIsOnceADayAndExchangeOpensTheShop()
		{
			// Recording a tweet time of now makes today's tweet refill already used, so the panel
			// shows the disabled text instead of the button.
			BootMyPage(() => DataManager.SetTWTimeNow());
			DataManager.SetHartTime(DateTime.Now.AddSeconds(1500));
			Do("click RunButton", "wait 0.5");
			Assert.DoesNotContain("StaminaEmptyTwitterButton", Screen());
			Assert.Contains("text TwitterDisabledText", Screen());
			Do("click StaminaEmptyCookieExchangeButton", "wait 0.5");
			Assert.Contains("button ShopExchangeButton", Screen());
		}

		[Fact]
		public void J10_BagUsesCookiesAndExplainsTheOthers()
		{
			BootMyPage();
			DataManager.SetItemNum(DataManager.ItemName.Cookie, 2);
			DataManager.SetItemNum(DataManager.ItemName.Drink, 1);
			Do("click BagButton", "wait 0.1");
			// The bag lists one count per item slot in order; the cookie is in the first slot and
			// the drink in the third.
			Assert.Equal(new[] { "text Text2: 2個", "text Text2: 0個", "text Text2: 1個", "text Text2: 0個", "text Text2: 0個" }, Screen().Split('\n').Where(l => l.StartsWith("text Text2")));
			// The hearts are full, so the message appears and no cookie is used.
			Do("click UseButton", "wait 0.5");
			Assert.Contains("text MessageText: 既に体力が\\n全回復しています。", Screen());
			Do("click MessageCanvasYesButton", "wait 0.5");
			// Spending a heart first gives the cookie something to refill: 4 becomes 5 and the
			// cookies go from 2 to 1.
			MyPageManager.Instance.UseHeart();
			Do("click UseButton", "wait 0.5");
			Assert.Contains("text MessageText: 体力を一つ回復しました。", Screen());
			Assert.Equal(5, GameManager.Instance.GetHeartNum());
			Assert.Equal(1, DataManager.GetItemNum(DataManager.ItemName.Cookie));
			// The trailing number passed to Engine.Click picks the second UseButton, whose item
			// can only be used at the start of a play.
			Do("click MessageCanvasYesButton", "wait 0.5", "click UseButton 2", "wait 0.5");
			Assert.Contains("text MessageText: プレイ開始時に使えます。", Screen());
			Do("click MessageCanvasYesButton", "wait 0.5", "click ExchangeButton 3", "wait 0.5");
			Assert.Contains("text PopupPrice: 300枚", Screen());
		}

		[Fact]
		public void CookieBoxRecoversEveryHeart()
		{
			BootMyPage();
			DataManager.SetItemNum(DataManager.ItemName.CookieBox, 1);
			// 1000 seconds rounds up to four missing hearts, so one is lit before the box is used.
			DataManager.SetHartTime(DateTime.Now.AddSeconds(1000));
			Do("click BagButton", "wait 0.1", "click UseButton", "wait 0.5");
			Assert.Contains("text MessageText: 体力を全回復しました。", Screen());
			Assert.Equal(5, GameManager.Instance.GetHeartNum());
			// The box was the only item held, so no UseButton is left in the bag.
			Assert.DoesNotContain("button UseButton", Screen());
		}

		[Fact]
		public void J11_ShopBuysWithCoinsOrRefuses()
		{
			BootMyPage(() => DataManager.SetUserCoin(500));
			// The second shop item costs 400, which takes 500 coins down to 100 and adds one
			// cookie box.
			Do("click ShopButton", "wait 0.1", "click ShopExchangeButton 2", "wait 0.5", "click BagPopupExchangeButton", "wait 0.5");
			Assert.Contains("text PopupComplete: 購入しました。", Screen());
			Assert.Equal(100, DataManager.GetUserCoin());
			Assert.Equal(1, DataManager.GetItemNum(DataManager.ItemName.CookieBox));
			// The third item costs more than the 100 coins left, so the purchase is refused and
			// neither the coins nor the drink count change.
			Do("click BagPopupOKButton", "wait 0.5", "click ShopExchangeButton 3", "wait 0.5", "click BagPopupExchangeButton", "wait 0.5");
			Assert.Contains("text MessageText: コインが不足しています。", Screen());
			Assert.Equal(100, DataManager.GetUserCoin());
			Assert.Equal(0, DataManager.GetItemNum(DataManager.ItemName.Drink));
			Do("click MessageCanvasYesButton", "wait 0.5", "click ShopBagButton", "wait 0.1");
			Assert.Contains("text BagCoin: 100", Screen());
			// These clicks run without waits, so each panel change has to take effect at once.
			Do("click BagShopButton", "click ShopMyPageButton", "wait 0.1");
			Assert.DoesNotContain("ShopCoin", Screen());
		}

		[Fact]
		public void J12_OptionsSetSoundOpenPagesAndSignIn()
		{
			BootMyPage();
			// Turning both BGM and SE off sets the BGM volume to zero and saves the SE setting.
			Do("click OptionButton", "click OptionSoundButton", "click SoundSettingsBgmButton", "click SoundSettingsSeButton", "wait 0.1");
			Assert.Contains("image SoundSettingsBgmButton: bgm_off", Screen());
			Assert.Contains("bgm: bgm_menu (volume 0.00)", Screen());
			Assert.False(DataManager.GetSEOn());
			Do("click SoundSettingsBackButton", "click OptionHelpButton");
			Assert.Contains("text HelpText", Screen());
			// The 0.6 second waits let each page open before the next click. The four URLs must be
			// opened in the order clicked, and opening the logo pages also clears the two matching
			// missions.
			Do("click HelpBackButton", "click OptionCopyrightButton", "wait 0.6", "click OptionPolicyButton", "wait 0.6", "click OptionLogoButton", "wait 0.6", "click OptionGarvevikButton", "wait 0.6");
			Assert.Equal(new[] { "https://otome.portal.example/api/copyright", "https://otome.portal.example/api/kiyaku", "http://www.studio.example/", "http://portal.example/" }, Engine.OpenedUrls);
			Assert.True(MissionManager.Instance.GetMissionState("jp_co_dortedor_otome_dortedor"));
			Assert.True(MissionManager.Instance.GetMissionState("jp_co_dortedor_otome_garvevik"));
			Do("click OptionGameServiceButton");
			Assert.True(Garvevik.SocialManager.Instance.isLogin);
			Assert.DoesNotContain("OptionGameServiceButton", Screen());
			bool signedIn = false;
			// The assertion runs straight after Login, so the callback has to run before Login
			// returns.
			Garvevik.SocialManager.Instance.Login(ok => signedIn = ok);
			Assert.True(signedIn);
		}

		[Fact]
		public void J13_RankingSignsInShowsAndSendsMissions()
		{
			BootMyPage(() => DataManager.SetRunBestScore(20000));
			// Each opening signs in and reports the best score at that moment, along with the
			// achievement for 10000.
			Do("click RankButton", "wait 0.6");
			Assert.True(Printed("Social: leaderboard"));
			Assert.True(Printed("Social: score 20000 reported to CgkIotome_best_score"));
			Assert.True(Printed("Social: achievement CgkIotome_score_10000 at 100%"));
			DataManager.SetRunBestScore(60000);
			// The achievement view also reports the best score saved since the last report.
			Do("click AchievementButton", "wait 0.6");
			Assert.True(Printed("Social:   CgkIotome_score_10000 100%"));
			Assert.True(Printed("Social: score 60000 reported to CgkIotome_best_score"));
			DataManager.SetRunBestScore(70000);
			Do("click RankButton", "wait 0.6");
			Assert.True(Printed("Social: score 70000 reported to CgkIotome_best_score"));
		}

		[Fact]
		public void J14_CharacterSpeaksAndRadioSwitchesTheBgm()
		{
			BootMyPage();
			Do("click CharaButton");
			Assert.True(Printed("♪ VOICE_normal_"));
			Do("click RadioButton");
			Assert.Contains("bgm: bgm_title", Screen());
			Do("click RadioButton");
			Assert.Contains("bgm: bgm_menu", Screen());

			// 同じ声は同時にMaxSameSE(5)まで
			for (int i = 0; i < 7; i++) {
				SoundManager.Instance.runSe(SoundManager.VOICE_ID.VOICE_Ljump_01);
				Do("wait 0.15");
			}
			Assert.Equal(5, Engine.Lines.Count(l => l.Contains("♪ VOICE_Ljump_01")));
		}

		[Fact]
		public void J15_ArrowsScrollAndThePageSettles()
		{
			BootMyPage();
			Assert.DoesNotContain("ArrowLeft", Screen());
			// The right arrow scrolls to the far end and hides itself there, just as the left
			// arrow is hidden at the start.
			Do("click ArrowRight", "wait 1");
			Assert.Equal(1f, MyPageManager.Instance.ScrollRect.horizontalNormalizedPosition);
			Assert.DoesNotContain("ArrowRight", Screen());
			// 0.3 is nearer 0 than 1, so when the drag is let go the page settles back to 0.
			MyPageManager.Instance.ScrollRect.horizontalNormalizedPosition = 0.3f;
			Do("wait 1");
			Assert.Equal(0f, MyPageManager.Instance.ScrollRect.horizontalNormalizedPosition);
			Assert.DoesNotContain("ArrowLeft", Screen());
		}

		[Fact]
		public void J16_BackKeyClosesTheTopPanelThenReturnsToTitle()
		{
			BootMyPage();
			// Escape closes only the topmost panel: help goes and the option panel stays.
			Do("click OptionButton", "click OptionHelpButton", "key Escape");
			Assert.DoesNotContain("HelpText", Screen());
			Assert.Contains("OptionMyPageButton", Screen());
			// Escape closes the shop in the same way.
			Do("key Escape", "click ShopButton", "key Escape");
			Assert.DoesNotContain("ShopMyPageButton", Screen());
			// With no panel open, Escape leaves for the title.
			Do("key Escape", "wait 2.5");
			Assert.Equal("TitleScene", Engine.SceneName);
		}

		[Fact]
		public void J17_TweetSharesTheGameTextWithUrlAndTags()
		{
			BootMyPage();
			Do("click TwitterButton", "wait 0.1");
			// '+' is turned into a space before unescaping, because UnescapeDataString leaves '+'
			// as it is.
			string url = Uri.UnescapeDataString(Engine.OpenedUrls.Single().Replace('+', ' '));
			Assert.Contains("乙女と一緒に坂道を駆け抜けよう！", url);
			Assert.Contains("https://studio.example/product/otome/ #乙女ダッシュ #サンプルスタジオ", url);
		}

		[Fact]
		public void J18_FocusSchedulesTheFullHeartsNotificationAndPanelsHideTheBanner()
		{
			BootMyPage();
			MyPageManager.Instance.UseHeart();
			// A spent heart leaves the hearts short of full, so losing focus schedules the
			// full-hearts notification.
			Do("focus off");
			Assert.True(Printed("scheduleLocalNotification(\"体力が全回復しました！さあ、走りに行こう！\""));
			Do("focus on");
			Assert.True(Printed("cancelAllLocalNotification()"));
			// Clearing the printed lines makes Printed see only the ad calls made by the panel
			// clicks.
			Engine.Lines.Clear();
			Do("click OptionButton", "click OptionHelpButton");
			Assert.True(Printed("removeAdAll()"));
			Do("click HelpBackButton");
			Assert.True(Printed("showAdAutoSize(null, \"BANNER\""));
		}
	}
}
