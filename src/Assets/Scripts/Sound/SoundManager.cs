/*
 * Plays all game audio from one singleton that survives scene loads. Background music uses a
 * single looping AudioSource, while sound effects and voices share a pool of AudioSources that
 * grows on demand up to MaxSE. Clips are found by enum id in inspector-filled arrays, and each
 * voice type picks a random id from a fixed static list. Every time a sound starts, its volume is
 * set to 1 or 0 from the on/off flags stored in DataManager. Awake must run before any playback
 * because it creates both the music source and the pool list, and Update drives the music
 * fade-out.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class SoundManager : SingletonMonoBehaviour<SoundManager>
{
    //===================================
    // 定義
    //===================================
    # region BGM定義
    public enum BGM_ID
    {
        none = 0,
        menu,					// ゲーム全体（ メニュー系）
        quest_select_01,		// エリア選択
        run,					// プレイBGM
        title,					//タイトル
        //---
        MAX
    }
    #endregion

    #region SE定義
    public enum SE_ID
    {
        none = 0,
        se_result_cut_in,			// リザルト：カットイン
        se_result_gameover,			// リザルト：ゲームオーバー
        se_result_goal,				// リザルト：ゴール
        se_result_jingle,			// リザルト：報酬
        se_result_stamp,			// リザルト：スタンプ
        se_result_window_open,		// リザルト：報酬登場
        se_run_bg_change,			// プレイ：背景変更
        se_run_break,				// プレイ：障害物破壊
        se_run_candy,				// プレイ：アイテム取得
        se_run_catch,				// プレイ：キャッチャー音
        se_run_coin,				// プレイ：コイン取得
        se_run_damage,				// プレイ：ダメージ
        se_run_dash,				// プレイ：ダッシュ音
        se_run_die,					// プレイ：ゲームオーバー
        se_run_flick,				// プレイ：フリック
        se_run_go,					// プレイ：ゴー音
        se_run_heal,				// プレイ：HP回復
        se_run_hit,					// プレイ：敵と衝突
        se_run_hitstop,				// プレイ：衝撃―ダメージ等演出
        se_run_homerun,				// プレイ：鎖鎌
        se_run_invincible,			// プレイ：コスチューム効果発動
        se_run_jump,				// プレイ：ジャンプ
        se_run_jump_land,			// プレイ：着地
        se_run_mission,				// プレイ：案内完了
        se_run_revive,				// プレイ：復活
        se_run_time_alarm,			// プレイ：時間警告
        // Common
        se_sys_area_select,			// 共通：エリア開放
        se_sys_cancell,				// 共通：キャンセル
        se_sys_heal,				// 共通：HP回復
        se_sys_ok,					// 共通：ＯＫ
        se_sys_start,				// 共通：開始
        //---
        MAX
    }
    #endregion

    #region VOICE定義
    public enum VOICE_ID
    {
        none = 0,
        VOICE_Ljump_01,
        VOICE_Ljump_02,
        VOICE_Ljump_03,
        VOICE_Ljump_04,
        VOICE_Ljump_05,
        VOICE_Ljump_06,
        VOICE_damage_01,
        VOICE_damage_02,
        VOICE_damage_03,
        VOICE_damage_04,
        VOICE_damage_05,
        VOICE_damage_06,
        VOICE_fall_01,
        VOICE_fall_02,
        VOICE_fall_03,
        VOICE_fall_04,
        VOICE_jump1_01,
        VOICE_jump1_02,
        VOICE_jump1_03,
        VOICE_jump1_04,
        VOICE_jump1_05,
        VOICE_jump1_06,
        VOICE_jump1_07,
        VOICE_jump1_08,
        VOICE_jump2_01,
        VOICE_jump2_02,
        VOICE_jump2_03,
        VOICE_jump2_04,
        VOICE_jump2_05,
        VOICE_jump2_06,
        VOICE_jump2_07,
        VOICE_jump2_08,
        VOICE_normal_0001,
        VOICE_normal_0002,
        VOICE_normal_0003,
        VOICE_normal_0004,
        VOICE_normal_0005,
        VOICE_normal_0006,
        VOICE_normal_0007,
        VOICE_normal_0008,
        VOICE_normal_0009,
        VOICE_normal_0010,
        VOICE_play_0001,
        VOICE_play_0002,
        VOICE_play_0003,
        VOICE_play_0004,
        VOICE_play_0006,
        VOICE_play_0007,
        VOICE_play_0008,
        VOICE_play_0009,
        VOICE_play_0010,
        VOICE_start_01,
        VOICE_start_02,
        VOICE_start_03,
        VOICE_start_04,
        VOICE_start_05,
        VOICE_start_06,
        VOICE_start_07,
        MAX
    }
    #endregion

    #region VoiceType
    /// <summary>
    /// GetRandomVoiceClip has a voice list for Start through MyPage; None and Total have no list
    /// and give a null clip.
    /// </summary>
    public enum VoiceType
    {
        None   = 0,
        Start  = 1,
        Jump1  = 2,
        Jump2  = 3,
        BigJump= 4,
        Damage = 5,
        Fall   = 6,
        MyPage = 7,
        Total  = 8,
    }
    #endregion

    //===================================

    [Serializable]
    public class BGM
    {
        public BGM_ID BgmId;
        public AudioClip Clip;
    }
    /// <summary>
    /// Filled in the inspector; each entry pairs an id with its clip, and GetBGMClip scans it on
    /// every lookup.
    /// </summary>
    public BGM[] Bgms;

    [Serializable]
    public class SE
    {
        public SE_ID SeId;
        public AudioClip Clip;
    }
    [Serializable]
    public class VOICE
    {
        public VOICE_ID VoiceId;
        public AudioClip Clip;
    }
    public SE[] Ses;
    public VOICE[] Voices;

	// BGM用のAudioSource
	private AudioSource bgmSource;
    // 再生中のBGMTYPE
	public BGM_ID playingBGM;

    /// <summary>
    /// Fade state set by fadeOutBGM and consumed by Update; PlayBGM clears the flag so a new track
    /// is not faded.
    /// </summary>
    private bool isFadeouting;
    private float fadeTime;

    public Dictionary<string, AudioClip> SEClips;
    private List<AudioSource> seSources;
    /// <summary>
    /// MaxSE caps the total number of pooled SE sources, and MaxSameSE caps how many sources may
    /// play the same clip at once.
    /// </summary>
    public int MaxSE = 50;
    public int MaxSameSE = 5;

    //=============================

    private static VOICE_ID[] startVoiceList = new VOICE_ID[]{
            VOICE_ID.VOICE_start_01,
            VOICE_ID.VOICE_start_02,
            VOICE_ID.VOICE_start_03,
            VOICE_ID.VOICE_start_04,
            VOICE_ID.VOICE_start_05,
            VOICE_ID.VOICE_start_06,
            VOICE_ID.VOICE_start_07
    };
    /// <summary>
    /// Each voice list is one pool for random selection, and its length is the upper bound for the
    /// random index.
    /// </summary>
    private static VOICE_ID[] jump1VoiceList = new VOICE_ID[]{
            VOICE_ID.VOICE_jump1_01,
            VOICE_ID.VOICE_jump1_02,
            VOICE_ID.VOICE_jump1_03,
            VOICE_ID.VOICE_jump1_04,
            VOICE_ID.VOICE_jump1_05,
            VOICE_ID.VOICE_jump1_06,
            VOICE_ID.VOICE_jump1_07,
            VOICE_ID.VOICE_jump1_08
    };
    private static VOICE_ID[] jump2VoiceList = new VOICE_ID[]{
            VOICE_ID.VOICE_jump2_01,
            VOICE_ID.VOICE_jump2_02,
            VOICE_ID.VOICE_jump2_03,
            VOICE_ID.VOICE_jump2_04,
            VOICE_ID.VOICE_jump2_05,
            VOICE_ID.VOICE_jump2_06,
            VOICE_ID.VOICE_jump2_07,
            VOICE_ID.VOICE_jump2_08
    };
    private static VOICE_ID[] bigJumpVoiceList = new VOICE_ID[]{
            VOICE_ID.VOICE_Ljump_01,
            VOICE_ID.VOICE_Ljump_02,
            VOICE_ID.VOICE_Ljump_03,
            VOICE_ID.VOICE_Ljump_04,
            VOICE_ID.VOICE_Ljump_05,
            VOICE_ID.VOICE_Ljump_06
    };
    private static VOICE_ID[] damageVoiceList = new VOICE_ID[]{
            VOICE_ID.VOICE_damage_01,
            VOICE_ID.VOICE_damage_02,
            VOICE_ID.VOICE_damage_03,
            VOICE_ID.VOICE_damage_04,
            VOICE_ID.VOICE_damage_05,
            VOICE_ID.VOICE_damage_06
    };
    private static VOICE_ID[] fallVoiceList = new VOICE_ID[]{
            VOICE_ID.VOICE_fall_01,
            VOICE_ID.VOICE_fall_02,
            VOICE_ID.VOICE_fall_03,
            VOICE_ID.VOICE_fall_04
    };
    private static VOICE_ID[] myPageVoiceList = new VOICE_ID[]{
            VOICE_ID.VOICE_normal_0001,
            VOICE_ID.VOICE_normal_0002,
            VOICE_ID.VOICE_normal_0003,
            VOICE_ID.VOICE_normal_0004,
            VOICE_ID.VOICE_normal_0005,
            VOICE_ID.VOICE_normal_0006,
            VOICE_ID.VOICE_normal_0007,
            VOICE_ID.VOICE_normal_0008,
            VOICE_ID.VOICE_normal_0009,
            VOICE_ID.VOICE_normal_0010
    };

    //=============================
    public AudioClip GetBGMClip(BGM_ID bgmId)
    {
        // Scans every entry without stopping early, so when two entries share an id the last one
        // wins; an id with no entry gives null.
        AudioClip clip = null;

        foreach (BGM bgm_i in this.Bgms)
        {
            if (bgm_i.BgmId == bgmId)
            {
                clip = bgm_i.Clip;
            }
        }

        return clip;
    }

    public AudioClip GetSeClip(SE_ID seId)
    {
        // Same full scan as GetBGMClip, last match wins, null when not found.
        AudioClip clip = null;

        foreach (SE se_i in this.Ses)
        {
            if (se_i.SeId == seId)
            {
                clip = se_i.Clip;
            }
        }

        return clip;
    }

    public AudioClip GetVoiceClip(VOICE_ID voiceId)
    {
        // Same full scan over Voices, last match wins, null when not found.
        AudioClip clip = null;

        foreach (VOICE voice_i in this.Voices)
        {
            if (voice_i.VoiceId == voiceId)
            {
                clip = voice_i.Clip;
            }
        }

        return clip;
    }

    /// <summary>
    /// Random.Range with int arguments excludes the maximum, so the index always falls inside the
    /// list: the four-entry fall list yields 0 to 3.
    /// </summary>
    public AudioClip GetRandomVoiceClip(VoiceType voiceType)
    {
        VOICE_ID voiceID = VOICE_ID.none;
        AudioClip clip = null;
        switch (voiceType)
        {
            case VoiceType.Start:
                voiceID = startVoiceList[UnityEngine.Random.Range(0, startVoiceList.Length)];
                clip = GetVoiceClip(voiceID);
                break;
            case VoiceType.Jump1:
                voiceID = jump1VoiceList[UnityEngine.Random.Range(0, jump1VoiceList.Length)];
                clip = GetVoiceClip(voiceID);
                break;
            case VoiceType.Jump2:
                voiceID = jump2VoiceList[UnityEngine.Random.Range(0, jump2VoiceList.Length)];
                clip = GetVoiceClip(voiceID);
                break;
            case VoiceType.BigJump:
                voiceID = bigJumpVoiceList[UnityEngine.Random.Range(0, bigJumpVoiceList.Length)];
                clip = GetVoiceClip(voiceID);
                break;
            case VoiceType.Damage:
                voiceID = damageVoiceList[UnityEngine.Random.Range(0, damageVoiceList.Length)];
                clip = GetVoiceClip(voiceID);
                break;
            case VoiceType.Fall:
                voiceID = fallVoiceList[UnityEngine.Random.Range(0, fallVoiceList.Length)];
                clip = GetVoiceClip(voiceID);
                break;
            case VoiceType.MyPage:
                voiceID = myPageVoiceList[UnityEngine.Random.Range(0, myPageVoiceList.Length)];
                clip = GetVoiceClip(voiceID);
                break;
            // None, Total and any other value leave clip null, which is then passed on to runSe.
            default:
                break;
        }
        return clip;
    }

    /// <summary>
    /// Static helper using the singleton's instance field; true plays the OK sound and false plays
    /// the cancel sound.
    /// </summary>
    public static void RunButtonSE(bool ok = true)
    {
        if (ok)
        {
            instance.runSe(SoundManager.SE_ID.se_sys_ok);
        }
        else
        {
            instance.runSe(SoundManager.SE_ID.se_sys_cancell);
        }
    }

    public void Awake()
    {
        // 自分以外のインスタンスが存在したらすぐに破棄する
        if (this != Instance)
        {
            Destroy(this.gameObject);
            return;
        }

        // シーンを跨いでも破棄されないようにする
        DontDestroyOnLoad(this.gameObject);

        // BGM 再生用の AudioSource を用意しておく
        bgmSource = this.gameObject.AddComponent<AudioSource>();

        // SE 再生用の AudioSource を複数用意しておくためのリストを作る
        seSources = new List<AudioSource>();
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (this.isFadeouting)
        {
            // Volume drops by deltaTime / fadeTime each frame, so starting from 1.0 with a
            // fadeTime of 2 the music reaches 0 after about two seconds; a fadeTime of zero makes
            // the step infinite and stops on the first frame.
            this.bgmSource.volume -= Time.deltaTime / this.fadeTime;
            if (this.bgmSource.volume <= 0)
            {
                // StopBGM also clears the clip, so a later PlayBGM of the same id is not blocked
                // by the clip check.
                this.StopBGM();
                this.isFadeouting = false;
            }
        }
    }


    #region PAUSE
    // フォーカスが外れたらポーズ
    void OnApplicationPause(bool pauseStatus)
    {
    }
    #endregion
    //============================

    /// <summary>
    /// BGMを再生する
    /// </summary>
    /// <param name="bgmId">再生するBGM</param>
    public void PlayBGM(BGM_ID bgmId)
    {
        // Skips restarting a track that is already playing under the same id.
        if (isPlayingBGM(bgmId)) return;

        // ロードしたAudioClipを取りだして、AudioSourceに設定。
        AudioClip clip = GetBGMClip(bgmId);
        // Also returns when the requested id maps to the clip already loaded, or when the id has
        // no clip and the source's clip is already null.
        if (bgmSource.clip == clip) return;

        bgmSource.Stop();
        // 再生
        bgmSource.clip = clip;
        bgmSource.loop = true;
        bgmSource.time = 0;
        bgmSource.Play();

        // 再生中のBGMを保保持しておく
        this.playingBGM = bgmId;
        
        // Cancels any running fade and restores volume, since a fade may have lowered it before
        // this track began.
        isFadeouting = false;
        // 保存されてる音量を再セットする
        if (DataManager.GetBGMOn())
        {
            bgmSource.volume = 1.0f;
        }else
        {
            bgmSource.volume = 0.0f;
        }
    }

    /// <summary>
    /// BGMを停止する
    /// </summary>
    public void StopBGM()
    {
        bgmSource.Stop();
		bgmSource.clip = null;
    }

    public bool isPlayingBGM(BGM_ID bgmId)
    {
		// StopBGM does not reset playingBGM, but isPlaying turns false, so a stopped track reports
		// false.
		if (bgmSource.isPlaying && this.playingBGM == bgmId)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// BGMをフェードアウトさせる
    /// </summary>
    public void fadeOutBGM(float time)
    {
        // Only sets the state; Update does the fading.
        isFadeouting = true;
        fadeTime = time;
    }


    //============================
    #region SE
    public void runSe(SE_ID seId)
    {
        runSe(GetSeClip(seId));
    }

    public void runSe(VOICE_ID seId)
    {
        runSe(GetVoiceClip(seId));
    }

    public void runRandomVoice(VoiceType type)
    {
        runSe(GetRandomVoiceClip(type));
    }

    /// <summary>
    /// First counts pooled sources already playing this clip; if one of them started less than 0.1
    /// s ago the call is dropped, which stops the same sound stacking within one burst. With
    /// MaxSameSE 5, a sixth overlapping coin sound is dropped. Otherwise an idle source is reused,
    /// or a new one is added if the pool is below MaxSE.
    /// </summary>
    public void runSe(AudioClip ac)
    {
        int count = 0;
        foreach (AudioSource source_i in seSources)
        {
            if (source_i.isPlaying && source_i.clip == ac)
            {
                if (source_i.time < 0.1f)
                {
                    return;
                }
                count += 1;
            }
        }

        if (count >= MaxSameSE)
        {
            return;
        }

        // FirstOrDefault returns null when the pool is empty or every source is busy.
        AudioSource source = seSources.FirstOrDefault(s => !s.isPlaying);

        if (source == null)
        {
            if (seSources.Count >= MaxSE)
            {
                return;
            }
            source = this.gameObject.AddComponent<AudioSource>();
            seSources.Add(source);
        }

        source.clip = ac;
        source.loop = false;
        source.Play();

        // With SE turned off the clip still plays at volume 0 and still occupies a pooled source.
        if (DataManager.GetSEOn())
        {
            source.volume = 1.0f;
        }else
        {
            source.volume = 0.0f;
        }
    }

    public void StopSE()
    {
        // Stops every pooled source but keeps them in the pool for reuse.
        seSources.ForEach(s => s.Stop());
    }
    #endregion


	//=============================================
	// 音量ON/OFF状態の保存・取得
	//=============================================
	#region On/OFF
	public static void SetBGMOn(bool flg)
	{
		// Saves the flag and applies it at once to the music source, so toggling mutes or restores
		// the current track without restarting it.
		DataManager.SetBGMOn (flg);
		if (flg) {
			instance.bgmSource.volume =1.0f;
		}else{
			instance.bgmSource.volume =0.0f;
		}
	}

	//SE状態を保存する
	public static void SetSEOn(bool flg)
	{
        // Only saves the flag; sources already playing keep their volume and the new value applies
        // from the next runSe.
        DataManager.SetSEOn(flg);
	}

	//ONならtrue
	public static bool GetBGMOn()
	{
        return DataManager.GetBGMOn();
	}

	public static bool GetSEOn()
	{
        return DataManager.GetSEOn();
    }
	#endregion

}
