/*
 * Checks the run scene: start options, course building, jumping, enemies, pick-ups, stamina,
 * falls, revives and pause. BootRun boots straight into the run and waits out the countdown. Ahead
 * places map objects under RoadManager's container relative to the runner. FallIntoAGap forces a
 * fall below the road, which these tests use to end a run or to use up a revive.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Host;

namespace Tests
{
	public class RunTests
	{
		static Player Runner { get { return Player.Instance; } }

		// ReadyGoのあと、最初の平らな道を走っている
		static void BootRun(System.Action ready = null)
		{
			Boot("PlayScene", ready: ready);
			// Three seconds covers the ready-go countdown; at two seconds the runner is still at
			// speed zero.
			Do("wait 3");
			Assert.Equal(GameState.PLAYGAME_MAIN, PlaySceneManager.Instance.GameState);
		}

		// ランナーの前(dx)にマップオブジェクトを置く
		static Vector3 Ahead(float dx, float dy = 0f) { return new Vector3(Runner.transform.localPosition.x + dx, dy, 0f); }

		static Transform Container { get { return RoadManager.Instance.MapObjContainer; } }

		[Fact]
		public void J19_StartOptionsUseOneHeldItemEach()
		{
			Boot("PlayScene", ready: () => {
				DataManager.SetItemNum(DataManager.ItemName.Hachimaki, 2);
				DataManager.SetItemNum(DataManager.ItemName.Drink, 1);
			});
			// The second StartDash click uses no second headband, and ScoreUp is refused because
			// none is held.
			Do("click StartDashButton", "click StartDashButton", "click ReviveButton", "click ScoreUpButton");
			Assert.Equal(1, DataManager.GetItemNum(DataManager.ItemName.Hachimaki));
			Assert.Equal(0, DataManager.GetItemNum(DataManager.ItemName.Drink));
			Assert.Equal(1, (int)PlaySceneManager.Instance.ReviveCount);
			Assert.False(PlaySceneManager.Instance.ScoreUpFlg);
			Assert.Contains("image StartDashIcon: icon_startdash", Screen());
			Assert.Contains("image ReviveIcon: icon_revive", Screen());
			Assert.DoesNotContain("ScoreUpIcon", Screen());
			Do("wait 3");
			Assert.True(Runner.InStartDash);
			Assert.DoesNotContain("StartDashButton", Screen());
		}

		[Fact]
		public void J20_CourseScrollsFromThePatternsAndTheAreaChanges()
		{
			Boot("PlayScene");
			Do("wait 2");
			Assert.True(Printed("♪ se_run_go"));
			Assert.Equal(0f, (float)Runner.Speed);
			Do("wait 1");
			Assert.True(Runner.Speed > 0f);
			Assert.Contains(RoadManager.Instance.OnMapRoads, r => r.MapId == 1);
			Assert.Contains("sprite BG: bg1_1", Screen());
			Runner.RunDist = 480.0;
			MapManager.Instance.addMapData(2);
			Assert.Contains("sprite board_5(Clone): board_5", Screen());
			// The 500 board is built from two zeros, one five and one meter sign.
			Assert.Equal(new[] { 2, 1, 1 }, new[] { DisBoardManager.DisBoardType.Zero, DisBoardManager.DisBoardType.Five, DisBoardManager.DisBoardType.Meter }.Select(t => DisBoardManager.Instance.Curretns[t].Count));
			// 2000 reaches the next area, so the backdrop, the road type and the drink pattern
			// change together.
			Runner.RunDist = 2000.0;
			Do("wait 0.1");
			Assert.True(Printed("♪ se_run_bg_change"));
			Assert.Contains(RoadManager.Instance.OnMapRoads, r => r.MapId == 85);
			Assert.Contains("sprite BG: bg1_2", Screen());
			Assert.All(RoadManager.Instance.OnMapRoads, r => Assert.Equal(2, r.CurrentRoadType));
		}

		[Fact]
		public void J21_JumpTwiceAndEnemiesHurtOrGetStomped()
		{
			BootRun();
			Do("tap");
			Assert.Equal(Player.State.JumpUp, Runner.CurrentState);
			// Three taps leave a jump count of two.
			Do("wait 0.1", "tap", "wait 0.1", "tap");
			Assert.Equal(2, (int)Runner.JumpCount);
			Do("wait 1");
			Assert.Equal(Player.State.Run, Runner.CurrentState);

			float before = StaminaManager.Instance.Stamina;
			GameObject hit = EnemyManager.Instance.EmitEnemy(1, Ahead(1f), Container);
			while (Runner.HitEnemyCount == 0 && Engine.Frame < 1000) Do("wait 0.02");
			Assert.True(StaminaManager.Instance.Stamina < before - 900f);
			Assert.Contains("anim DamageEffect: effect_damagescreen", Screen());
			// 弾かれた敵は右上へ飛んでいくのが見える
			Vector3 at = hit.transform.position;
			Do("wait 0.05");
			Assert.Contains("sprite " + hit.name + ": enemy_01 at " + (Vector2)hit.transform.position, Screen());
			Assert.True(hit.transform.position.x > at.x && hit.transform.position.y > at.y);

			// After half a second the runner is falling, so the next enemy is met from above.
			Do("tap", "wait 0.5");
			Assert.Equal(Player.State.JumpDown, Runner.CurrentState);
			EnemyManager.Instance.EmitEnemy(2, Ahead(1.5f), Container);
			Do("wait 0.3");
			Assert.True(Printed("♪ se_run_hit"));
			// The stomp bounces the runner up and leaves the hit count at one.
			Assert.Equal(1, (int)Runner.HitEnemyCount);
			Assert.Equal(Player.State.JumpUp, Runner.CurrentState);
		}

		[Fact]
		public void J22_PickUpsScoreRefillDashAndCoins()
		{
			BootRun();
			ItemManager.Instance.EmitItem(3, Ahead(0.5f, 0.5f), Container);
			CoinManager.Instance.EmitCoin(1, Ahead(0.5f, 0.5f), Container);
			Do("wait 0.2");
			// A candy is worth 100 points.
			Assert.Equal(100L, (long)ScoreManager.Instance.Score);
			Assert.Contains("image ScoreNumbers: 100", Screen());
			Assert.Contains("image CoinCountNumbers: 1", Screen());

			// Stamina is lowered first so the refill is not cut off at the maximum.
			StaminaManager.Instance.DecStamina(5000f);
			float before = StaminaManager.Instance.Stamina;
			ItemManager.Instance.EmitItem(1, Ahead(0.5f, 0.5f), Container);
			Do("wait 0.2");
			// The range allows about 2000 refilled, minus the drain over 0.2 seconds.
			Assert.InRange(StaminaManager.Instance.Stamina, before + 1900f, before + 2000f);

			ItemManager.Instance.EmitItem(2, Ahead(0.5f, 0.5f), Container);
			Do("wait 0.2");
			Assert.True(Runner.InSuperDash);
			Assert.Contains("sprite FireFront", Screen());
			Assert.Matches("image DistanceNumbers: [1-9]", Screen());

			// 桁が増えても距離とスコアのカンマは1つ
			Runner.RunDist = 1000.0;
			Do("wait 0.1");
			Runner.RunDist = 10000.0;
			Do("wait 0.1");
			Assert.Single(DistanceManager.Instance.Curretns[DistanceManager.NumType.Comma]);
			ScoreManager.Instance.Score = 1000;
			Do("wait 0.1");
			ScoreManager.Instance.Score = 10000;
			Do("wait 0.1");
			Assert.Single(ScoreManager.Instance.Curretns[ScoreManager.NumType.Comma]);
		}

		[Fact]
		public void ScoreUpMakesCandyWorthOneAndAHalf()
		{
			BootRun(() => PlaySceneManager.Instance.ScoreUpFlg = true);
			ItemManager.Instance.EmitItem(3, Ahead(0.5f, 0.5f), Container);
			Do("wait 0.2");
			// ScoreUp makes the candy's 100 points worth 150.
			Assert.Equal(150L, (long)ScoreManager.Instance.Score);
		}

		[Fact]
		public void StaminaStaysBetweenZeroAndMax()
		{
			BootRun();
			StaminaManager.Instance.AddStamina(5000f);
			Assert.Equal(StaminaManager.Instance.MaxStamina, StaminaManager.Instance.Stamina);
			StaminaManager.Instance.DecStamina(20000f);
			Assert.Equal(0f, StaminaManager.Instance.Stamina);
		}

		[Fact]
		public void J23_EmptyStaminaDownsTheRunnerAndEndsTheRun()
		{
			BootRun();
			float before = StaminaManager.Instance.Stamina;
			Do("wait 1");
			// Stamina drains by roughly 230 to 250 each second while running.
			Assert.InRange(StaminaManager.Instance.Stamina, before - 250f, before - 230f);
			// 10 runs out within the next 0.2 seconds.
			StaminaManager.Instance.Stamina = 10f;
			Do("wait 0.2");
			Assert.Equal(Player.State.Down, Runner.CurrentState);
			Assert.Equal(0f, (float)Runner.Speed);
			Do("wait 4");
			Assert.True(Printed("♪ se_run_die"));
			Assert.Equal(GameState.PLAYGAME_END, PlaySceneManager.Instance.GameState);
			Do("wait 2.5");
			Assert.Equal("ResultScene", Engine.SceneName);
		}

		[Fact]
		public void ReviveRefillsStaminaInsteadOfEnding()
		{
			BootRun(() => PlaySceneManager.Instance.ReviveCount = 1);
			StaminaManager.Instance.Stamina = 10f;
			// With a revive held, running out of stamina uses up the revive, refills stamina and
			// keeps the run going.
			Do("wait 2");
			Assert.Equal(GameState.PLAYGAME_MAIN, PlaySceneManager.Instance.GameState);
			Assert.Equal(0, (int)PlaySceneManager.Instance.ReviveCount);
			Assert.True(StaminaManager.Instance.Stamina > 9000f);
			Assert.Equal(Player.State.Run, Runner.CurrentState);
			Assert.True(Runner.Speed > 0f);
		}

		// 穴に落ちる: 道より下にいて落ちている
		static void FallIntoAGap()
		{
			Runner.CurrentState = Player.State.JumpDown;
			// The runner keeps its x and is moved to -3, below the road.
			Runner.transform.localPosition = new Vector3(Runner.transform.localPosition.x, -3f, 0f);
		}

		[Fact]
		public void FallingIntoAGapEndsTheRunOrRevivesWithAJump()
		{
			BootRun(() => PlaySceneManager.Instance.ReviveCount = 1);
			FallIntoAGap();
			Do("wait 0.5");
			Assert.True(Runner.FallFlag);
			Assert.True(Printed("♪ VOICE_fall_"));
			Assert.True(Printed("♪ se_run_hitstop"));
			Do("wait 0.5");
			Assert.Equal(GameState.PLAYGAME_MAIN, PlaySceneManager.Instance.GameState);
			// The first fall uses the revive and sends the runner back up with a jump; the second,
			// with none left, ends in game over.
			Assert.Equal(Player.State.JumpUp, Runner.CurrentState);
			FallIntoAGap();
			Do("wait 1.5");
			Assert.Contains("anim GameOver: gameover", Screen());
		}

		[Fact]
		public void J24_PauseResumesAfterTheCountdownAndRetireEnds()
		{
			BootRun();
			Do("click PauseButton");
			Assert.Equal(0f, Time.timeScale);
			Assert.Contains("button PauseResumeButton", Screen());
			double dist = Runner.RunDist;
			Do("wait 1");
			// With the time scale at zero, one second of waiting adds no distance.
			Assert.Equal(dist, (double)Runner.RunDist);
			Do("click PauseSoundButton", "click PauseSEButton", "click PauseBGMButton");
			Assert.False(DataManager.GetSEOn());
			Assert.Contains("bgm: bgm_run (volume 0.00)", Screen());
			// The first Escape closes the sound panel and the second resumes, starting the
			// countdown.
			Do("key Escape", "wait 0.5", "key Escape", "wait 0.5");
			Assert.Contains("anim CountDown: countdown", Screen());
			Do("wait 3");
			Assert.Equal(1f, Time.timeScale);
			Assert.True(Runner.RunDist > dist);
			Do("click PauseButton", "click PauseRetireButton", "wait 4");
			Assert.True(PlaySceneManager.Instance.Retired);
			Assert.Equal(GameState.PLAYGAME_END, PlaySceneManager.Instance.GameState);
		}

		[Fact]
		public void J25_GameOverLoadsTheResultsWithTheRun()
		{
			BootRun();
			// One jump, landed within a second, makes the run's jump count 1.
			Do("tap", "wait 1");
			CoinManager.Instance.EmitCoin(1, Ahead(0.5f, 0.5f), Container);
			ItemManager.Instance.EmitItem(3, Ahead(0.5f, 0.5f), Container);
			EnemyManager.Instance.EmitEnemy(1, Ahead(1f), Container);
			Do("wait 0.5");
			FallIntoAGap();
			Do("wait 6");
			Assert.Equal("ResultScene", Engine.SceneName);
			GameManager.ResultParameter r = GameManager.GetSetResultParameter();
			Assert.Equal(new long[] { 100, 1, 1, 1, 1 }, new long[] { r.RunScore, r.RunCoin, r.RunJumpCnt, r.RunHitEnemyCnt, r.IsRunFall ? 1 : 0 });
			Assert.InRange((long)r.RunDistance, 10, 100);
			// A short run reaches neither the top speed nor the maximum jump count.
			Assert.Equal(0, (int)r.RunMaxSpeedCnt + r.RunMaxJumpCnt);
		}

		[Fact]
		public void PatternsBecomeRoadChipsAndDistanceTables()
		{
			// Only the loaded data is checked, so no countdown wait is needed.
			Boot("PlayScene");
			MapData map = MapManager.Instance.MapData;
			LOADPATTERNDATA p = map.GetPatternData(2).patternData;
			Assert.Equal(new[] { 3, 1, 3, 2, 1 }, p.oneLoadData.Take(p.useNum).Select(d => d.partId));
			// The third chip of pattern 2 starts 15 tiles along, at the road's offset height.
			Assert.Equal(15 * MapData.MAP_TIP_SIZE, p.oneLoadData[2].pos.x, 3);
			Assert.Equal(MapData.MAP_LOAD_DIFFY, p.oneLoadData[2].pos.y, 3);
			// Two distance tables, starting at 0 and at 500.
			Assert.Equal(new[] { 0, 500 }, map.m_pMapDataList.Select(d => d.distance));
			Assert.Equal(new[] { 85 }, map.m_pMapDataList[0].drinkPatternList);
			Assert.Equal(new[] { 6, 7 }, map.m_pMapDataList[1].defaultPatternList);
		}

		[Fact]
		public void RandomPatternsComeFromTheDistanceReached()
		{
			BootRun();
			// At 600 the table from 500 applies, so a default pattern, 6 or 7, is added.
			MapManager.Instance.addRandMapData(600, 0);
			Assert.Contains(RoadManager.Instance.OnMapRoads.Last().MapId, new[] { 6, 7 });
			// Kind 2 takes the drink pattern from the table at 0.
			MapManager.Instance.addRandMapData(100, 2);
			Assert.Equal(85, RoadManager.Instance.OnMapRoads.Last().MapId);
			// フィーバーのパターンはないので何も置かない
			MapManager.Instance.addRandMapData(100, 1);
			Assert.Equal(85, RoadManager.Instance.OnMapRoads.Last().MapId);
		}
	}
}
