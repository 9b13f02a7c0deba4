/*
 * Plays one real run and checks what the result scene shows, saves and shares, and where it leads
 * next. PlayOneRun goes from the title to a run, places a coin and a candy in front of the runner,
 * then drops the runner into a gap so the run ends at the results. One test instead sets the
 * result parameter before the first frame and watches the score roll up.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Host;

namespace Tests
{
	public class ResultTests
	{
		// タイトル → マイページ → プレイ(コインとキャンディを取って穴に落ちる) → リザルト
		static void PlayOneRun()
		{
			// The six-second wait covers the title transition, the tutorial and the ready-go
			// countdown before the runner is moving.
			Do("click StartButton", "wait 2.5", "click RunButton", "click TutorialOKButton", "wait 6");
			Assert.Equal(GameState.PLAYGAME_MAIN, PlaySceneManager.Instance.GameState);
			Transform container = RoadManager.Instance.MapObjContainer;
			Vector3 ahead = Player.Instance.transform.localPosition + new Vector3(0.5f, 0.5f, 0f);
			CoinManager.Instance.EmitCoin(1, ahead, container);
			ItemManager.Instance.EmitItem(3, ahead, container);
			Do("wait 0.3");
			// A falling state below the road counts as falling into a gap, so the run ends with no
			// revive.
			Player.Instance.CurrentState = Player.State.JumpDown;
			Player.Instance.transform.localPosition = new Vector3(-5f, -3f, 0f);
			Do("wait 6");
			Assert.Equal("ResultScene", Engine.SceneName);
		}

		[Fact]
		public void J26_ResultsAreSavedShownSharedAndLeadBackToMyPage()
		{
			Boot("TitleScene");
			PlayOneRun();
			long distance = GameManager.GetSetResultParameter().RunDistance;
			Do("wait 2");
			Assert.Contains("text ResultScore: 100", Screen());
			Assert.Contains("text ResultCoin: 1", Screen());
			Assert.Contains("text ResultDistance: " + distance + "M", Screen());
			// 1000 coins in fresh data plus the one coin picked up gives 1001.
			Assert.Equal(1001, DataManager.GetUserCoin());
			Assert.Equal(new long[] { 100, 100, distance, 1, 1 }, new long[] { DataManager.GetRunBestScore(), DataManager.GetRunTotalScore(), DataManager.GetRunBestDistance(), DataManager.GetPlayCnt(), DataManager.GetRunTotalFallCnt() });

			Do("click ResultTwitterButton");
			Assert.Contains("スコア100獲得！", Uri.UnescapeDataString(Engine.OpenedUrls.Last()));
			Do("click ResultMyPageButton", "wait 2.5");
			Assert.Equal("MyPageScene", Engine.SceneName);
			Assert.Contains("text UserCoin: 1001", Screen());
			Assert.Contains("text BestScore: 100", Screen());
			Assert.Contains("text BestDistance: " + distance + "M", Screen());
			Do("click RunButton");
			Assert.DoesNotContain("TutorialOKButton", Screen());
			// Five hearts, less one for each of the two runs, leaves 3.
			Assert.Equal(3, GameManager.Instance.GetHeartNum());
		}

		[Fact]
		public void ScoreRollsEveryDigitAndKeepsTheSettledTail()
		{
			const long score = 12345678901;
			// Setting the result in ready makes the scene read it before the first frame.
			Boot("ResultScene", ready: () => GameManager.SetResultParameter(new GameManager.ResultParameter(score, 0, 0, 0, 0, 0, 0, false)));
			var shown = new System.Collections.Generic.List<string>();
			for (int i = 0; i < 600; i++) {
				shown.Add(ResultSceneManager.Instance.Text_Score.text);
				Engine.Step();
			}
			Assert.Equal(score.ToString(), shown.Last());
			// Every frame before the end shows one rolling digit followed by a settled tail of the
			// score. For example, "92345678901" has the tail "2345678901", which the score ends
			// with. Single-character frames are left out.
			Assert.All(shown.Where(t => t.Length > 1 && t != score.ToString()), t => Assert.EndsWith(t.Substring(1), score.ToString()));
			// The rolling digit passes through 9 on at least one frame.
			Assert.Contains(shown, t => t.StartsWith("9"));
		}

		[Fact]
		public void BackKeyLeavesTheResultsAndAWorseRunKeepsTheBest()
		{
			Boot("TitleScene", ready: () => DataManager.SetRunBestScore(500));
			PlayOneRun();
			// The run scores 100, which does not replace the saved best of 500.
			Assert.Equal(500, DataManager.GetRunBestScore());
			Do("key Escape", "wait 2.5");
			Assert.Equal("MyPageScene", Engine.SceneName);
		}
	}
}
