/*
 * Holds stamina clamped to the range 0 to MaxStamina and draws it as a gauge by scaling GaugeRect
 * horizontally. Update redraws only when Stamina differs from showStamina, the last value drawn.
 * OnGameOver and OnRevive set both values and the scale directly, and swap between the red and
 * blue sprites.
 */
using UnityEngine;
using UnityEngine.UI;

public class StaminaManager : SingletonMonoBehaviour<StaminaManager>
{
	public Image Gauge;
	public RectTransform GaugeRect;
	public Image Back;
	public Image Front;

	public Sprite GaugeBlue;
	public Sprite GaugeRed;
	public Sprite BackBlue;
	public Sprite BackRed;
	public Sprite FrontBlue;
	public Sprite FrontRed;

	public float MaxStamina = 10000f; // 最大スタミナ
	public float Stamina = 10000f; // スタミナ
	private float showStamina = 10000f;

	public float RunStaminaRate = 240f; // 時間経過でのスタミナ減少量 times 0.1f 秒
	public float ObstacleStaminaDamage = 300f; // 障害物衝突ダメージ

	void Awake(){
		setBlueImages ();
	}

	// Use this for initialization
	void Start ()
	{

	}

	// Update is called once per frame
	void Update ()
	{
		if (Stamina != showStamina) {
			showStamina = Stamina;
			// The width runs from about 0.09 to 1, not from 0 to 1: (s/Max + 0.1) × 0.9090909
			// gives 1.1 × 0.909 ≈ 1 when full and about 0.09 when empty. Only OnGameOver sets 0.
			GaugeRect.localScale = new Vector3 ((showStamina / MaxStamina + 0.1f)*0.9090909f, 1, 1);
		}
	}

	void setBlueImages() {
		Gauge.sprite = GaugeBlue;
		Back.sprite = BackBlue;
		Front.sprite = FrontBlue;
	}
	void setRedImages() {
		Gauge.sprite = GaugeRed;
		Back.sprite = BackRed;
		Front.sprite = FrontRed;
	}

	// スタミナを追加
	public void AddStamina (float val)
	{
		Stamina += val;
		if (Stamina > MaxStamina) {
			Stamina = MaxStamina;
		}
		if (Stamina < 0) {
			Stamina = 0;
		}
	}

	// スタミナを減らす
	public void DecStamina (float val)
	{
		Stamina -= val;
		if (Stamina > MaxStamina) {
			Stamina = MaxStamina;
		}
		if (Stamina < 0) {
			Stamina = 0;
		}
	}

	#region ゲームオーバー
	public void OnGameOver() {
		// 0にする
		Stamina = showStamina = 0;
		// 赤色にする
		setRedImages();

		GaugeRect.localScale = new Vector3 (0, 1, 1);
	}
	#endregion

	public void OnRevive() {
		// ブルーにする
		setBlueImages();
		// 満タンにする
		Stamina = showStamina = MaxStamina;

		GaugeRect.localScale = new Vector3 (1, 1, 1);
	}
}
