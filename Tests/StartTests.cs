/*
 * Checks the start of the game: the splash fade and its tap skip, title sounds and ads, the
 * transition to my page, the back-key quit question, the inquiry form URL, and saved data
 * surviving a second boot. Tests boot a scene, issue commands, and assert on the screen, printed
 * lines, opened URLs and the engine's quit flag.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Host;

namespace Tests
{
	public class StartTests
	{
		[Fact]
		public void J1_SplashFadesInAndOutThenLoadsTitle()
		{
			Boot("SplashScene");
			Do("wait 1");
			// One second in, the logo is about halfway through its fade-in, at an alpha of 0.4 or
			// 0.5.
			Assert.Matches("sprite SplashLogo: splash_logo at .* alpha 0.[45]", Screen());
			Do("wait 5");
			Assert.Equal("TitleScene", Engine.SceneName);
		}

		[Fact]
		public void SplashTapSkipsOnlyAfterFadeIn()
		{
			Boot("SplashScene");
			// A tap during the fade-in is ignored.
			Do("tap", "wait 0.1");
			Assert.Equal("SplashScene", Engine.SceneName);
			Do("wait 2", "tap", "wait 0.1");
			Assert.Equal("TitleScene", Engine.SceneName);

			// 小数点がカンマの言語でも座標は小数点で読む
			InCulture("de-DE", () => Do("tap 100.5 200.25"));
			Assert.Equal(new Vector3(100.5f, 200.25f, 0f), Input.mousePosition);
		}

		[Fact]
		public void J2_TitlePlaysAndStartGoesToMyPageThroughTransition()
		{
			Boot("TitleScene");
			Assert.Contains("bgm: bgm_title", Screen());
			Assert.True(Printed("♪ VOICE_play_0008"));
			Assert.True(Printed("showAdAutoSize(null, \"POPUP\""));
			Do("click StartButton", "wait 1.5");
			// At 1.5 seconds the transition panel is up but the title is still loaded; the my-page
			// scene has loaded by 2.5 seconds.
			Assert.Contains("image TransitionPanel", Screen());
			Assert.Equal("TitleScene", Engine.SceneName);
			Do("wait 1");
			Assert.Equal("MyPageScene", Engine.SceneName);
		}

		[Fact]
		public void J3_BackKeyAsksToQuit()
		{
			Boot("TitleScene");
			Do("key Escape", "wait 0.5");
			Assert.Contains("text MessageText: ゲームを終了しますか？", Screen());
			Do("click MessagePopUpNoButton", "wait 0.5");
			Assert.DoesNotContain("MessageText", Screen());
			// Choosing Yes sets the quit flag, which ends the Main loop.
			Do("key Escape", "wait 0.5", "click MessagePopUpYesButton");
			Assert.True(Engine.QuitRequested);
		}

		[Fact]
		public void BackKeyClosesTheOpenQuestionFirst()
		{
			Boot("TitleScene");
			// Escape closes the inquiry question without asking to quit.
			Do("click InquiryButton", "wait 0.5", "key Escape", "wait 0.5");
			Assert.DoesNotContain("InquiryText", Screen());
			Assert.DoesNotContain("MessageText", Screen());
			// The next Escape opens the quit question and the one after closes it, so nothing
			// quits.
			Do("key Escape", "wait 0.5", "key Escape", "wait 0.5");
			Assert.DoesNotContain("MessageText", Screen());
			Assert.False(Engine.QuitRequested);
		}

		[Fact]
		public void J4_TitleLogosOpenTheirPages()
		{
			Boot("TitleScene");
			Do("click DortedorLogoButton", "click GarvevikLogoButton");
			// URLs are opened in the order the logos are clicked.
			Assert.Equal(new[] { "http://www.studio.example/", "http://project.example/" }, Engine.OpenedUrls);
		}

		[Fact]
		public void J5_InquiryOpensTheFormWithTheDeviceEscaped()
		{
			Boot("TitleScene");
			Do("click InquiryButton", "wait 0.5");
			Assert.Contains("text InquiryText", Screen());
			Do("click InquiryYesButton", "wait 0.6");
			// The device fields are URL-encoded, with spaces as '+' and the slash as %2F.
			Assert.Equal("https://portal.example/inquiry/game/form.php?game_id=garvevik003&entry_id=&entry_model=StandIn+Phone&entry_os=Android+OS+9+%2F+API-28&entry_appli=1.0.0", Engine.OpenedUrls.Single());
			Do("click InquiryNoButton", "wait 0.5");
			Assert.DoesNotContain("InquiryText", Screen());
		}

		[Fact]
		public void J27_CoinsAndSettingsSurviveARestart()
		{
			Boot("TitleScene");
			Assert.Equal(1000, DataManager.GetUserCoin());
			// 3,000,000,000 is more than int can hold, so this also checks that the coin count is
			// saved as a long.
			DataManager.SetUserCoin(3000000000L);
			DataManager.SetBGMOn(false);
			// newData false boots again on the same folder, so the coins and the BGM setting are
			// read back from disk.
			Boot("TitleScene", newData: false);
			Assert.Equal(3000000000L, DataManager.GetUserCoin());
			Assert.Contains("bgm: bgm_title (volume 0.00)", Screen());
		}
	}
}
