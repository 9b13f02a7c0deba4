/*
 * Registers the five scene builders with Engine under their scene names and holds the helpers they
 * share. Every builder first calls Kept, which adds the shared managers and returns a new main
 * camera, then adds its own objects. The title and option builders both use Inquiry for the same
 * confirmation popup.
 */
using Garvevik;
using UnityEngine;
using UnityEngine.UI;
using static Game.Kit;

namespace Game
{
	public static partial class Scenes
	{
		public static void Register()
		{
			Engine.RegisterScene("SplashScene", Splash);
			Engine.RegisterScene("TitleScene", Title);
			Engine.RegisterScene("MyPageScene", MyPage);
			Engine.RegisterScene("PlayScene", Play);
			Engine.RegisterScene("ResultScene", Result);
		}

		// シーンをまたいで残るマネージャー。どのシーンにも置き、2つ目以降は自身のAwakeで消える
		static GameObject Kept()
		{
			Obj<GameManager>("GameManager");

			var sound = Obj<SoundManager>("SoundManager");
			// One clip per enum value. BGM clips are named bgm_<id> and last 60 seconds; sound
			// effects last 0.5 seconds and voices 1.5 seconds, each named by its id.
			sound.Bgms = System.Array.ConvertAll(Values<SoundManager.BGM_ID>(), id => new SoundManager.BGM { BgmId = id, Clip = Clip("bgm_" + id, 60f) });
			sound.Ses = System.Array.ConvertAll(Values<SoundManager.SE_ID>(), id => new SoundManager.SE { SeId = id, Clip = Clip(id.ToString(), 0.5f) });
			sound.Voices = System.Array.ConvertAll(Values<SoundManager.VOICE_ID>(), id => new SoundManager.VOICE { VoiceId = id, Clip = Clip(id.ToString(), 1.5f) });

			// Resources.Load gives null when no TextAsset with that name exists in a Resources
			// folder.
			Obj<TextAssetManager>("TextAssetManager").Texts = new[] {
				new TextAssetManager.TextData { Name = TextAssetManager.Name.data_map_pattern, TextAsset = Resources.Load<TextAsset>("data_map_pattern") }
			};

			var trans = Obj<SceneTrasitionManager>("SceneTrasitionManager");
			trans.Panel = Image("TransitionPanel", trans.transform, "transition_panel").gameObject;
			trans.Tip = Image("Tip", trans.Panel.transform).gameObject;
			trans.Tips = new[] { Sprite("tips_1"), Sprite("tips_2"), Sprite("tips_3"), Sprite("tips_4") };
			// The panel is deactivated after its tip child is made, so both start hidden.
			trans.Panel.SetActive(false);

			var tap = Obj<TapParticleManager>("TapParticleManager");
			tap.TapParticle = Obj("TapParticle", tap.transform, false);
			tap.ps = tap.TapParticle.AddComponent<ParticleSystem>();
			tap.TapParticle.AddComponent<Renderer>();
			tap.SotringLayerName = "Effect";

			Obj<OmotenashiManager>("OmotenashiManager");
			var push = Obj<CyPush>("CyPushManager");
			push.country = "JP";
			push.gameObject.AddComponent<CyPushManager>();
			Obj<SocialManager>("SocialManager");
			Obj<MissionManager>("MissionManager");
			Obj<GarvevikSystem>("GarvevikSystem");
			// The camera is made last and returned. Play attaches its controller to it, and the
			// other builders ignore it.
			return Camera();
		}

		static void Splash()
		{
			Kept();
			var logo = Obj("SplashLogo");
			logo.AddComponent<SpriteRenderer>().sprite = Sprite("splash_logo");
			logo.AddComponent<SplashManager>();
		}

		static void Title()
		{
			Kept();
			var manager = Obj<TitleSceneManager>("TitleSceneManager");
			Image("TitleBackground", null, "title_background");
			// The start button calls the title manager's ToMyPageScene through a persistent
			// listener.
			Button("StartButton", null, manager.ToMyPageScene);

			var logos = Obj<TitleLogoObjectManager>("TitleLogoObject");
			Button("DortedorLogoButton", logos.transform, logos.ButtonDortedorAct);
			Button("GarvevikLogoButton", logos.transform, logos.ButtonGarvevikAct);
			// The title's inquiry button reuses the OptionInquiryButton type from the option page.
			Button<OptionInquiryButton>("InquiryButton", null);
			Inquiry();

			GameObject mask, panel;
			var message = Popup<PopUpStateContoller>(Obj("MessagePopUpManager"), out mask, out panel).AddComponent<MessagePopUpManager>();
			message.Mask = mask;
			message.Panel = panel;
			message.Text = Text("MessageText", panel.transform);
			Button<MessagePopUpYesButton>("MessagePopUpYesButton", panel.transform);
			Button<MessagePopUpNoButton>("MessagePopUpNoButton", panel.transform);
		}

		// お問い合わせのポップアップ(タイトルとオプション)
		static void Inquiry()
		{
			GameObject mask, panel;
			var inquiry = Popup<InquiryStateContoller>(Obj("InquiryManager"), out mask, out panel).AddComponent<InquiryManager>();
			inquiry.Mask = mask;
			inquiry.Panel = panel;
			Text("InquiryText", panel.transform, "お問い合わせページを開きますか？");
			Button<InquiryYesButton>("InquiryYesButton", panel.transform);
			Button<InquiryNoButton>("InquiryNoButton", panel.transform);
		}

		static void Result()
		{
			Kept();
			var result = Obj<ResultSceneManager>("ResultSceneManager");
			Image("ResultBackground", result.transform, "result_background");
			result.Text_Score = Text("ResultScore", result.transform);
			result.Text_Coin = Text("ResultCoin", result.transform);
			result.Text_Distance = Text("ResultDistance", result.transform);
			Button<ResultTwitterButton>("ResultTwitterButton", null);
			Button<ResultMyPageButton>("ResultMyPageButton", null);
		}
	}
}
