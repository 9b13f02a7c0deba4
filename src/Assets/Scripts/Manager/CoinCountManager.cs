/*
 * Draws the coin count as a row of pooled digit and comma objects under ShowPos. Update compares
 * Count with the last drawn value and redraws only when they differ. Each redraw first moves every
 * shown object back to its pool, then splits the value into digits and places one pooled object
 * per digit, with commas between groups of three. Objects are never destroyed; a pooled object
 * stays under ShowPos and is hidden by moving it to PoolPos's position. The pools and the Curretns
 * lists, keyed by NumType, together hold every object made.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CoinCountManager : SingletonMonoBehaviour<CoinCountManager>{

    public CodeStage.AntiCheat.ObscuredTypes.ObscuredLong Count = 0;

	public NumData[] Nums;
	public RectTransform PoolPos;
	public RectTransform ShowPos;

	/// <summary>
	/// Starts at -1, so the first Update after Start sees a difference whenever Start's draw was
	/// skipped.
	/// </summary>
	private long showCount = -1;

	[System.Serializable]
	public class NumData
	{
		public NumType Type;
		public GameObject Prefab;
	}

	public enum NumType
	{
		Zero,
		One,
		Two,
		Three,
		Four,
		Five,
		Six,
		Seven,
		Eight,
		Nine,
		Comma,
	}
	public GameObject GetNumPrefab(NumType type)
	{
		NumData data = null;

		// No break, so if several entries share a type the last one wins.
		foreach (NumData d in Nums)
		{
			if (d.Type == type)
			{
				data = d;
			}
		}
		return data.Prefab;
	}

	public int InitialPoolCount = 5;
    //量産されても困るのでプールする
    public Dictionary<NumType, List<GameObject>> Pools = new Dictionary<NumType, List<GameObject>>();
    public Dictionary<NumType, List<GameObject>> Curretns = new Dictionary<NumType, List<GameObject>>();

	// Use this for initialization
	void Start () {
		//有限アイテムを確保してInvisible->Visibleの度に移動での管理に切り替える
		StartCoroutine(InitialPoolItems());

		ShowCoinCount();
	}
	
	// Update is called once per frame
	void Update () {
		if(Count != showCount){
			ShowCoinCount();	
		}
	}

	public void AddCoin(int plus = 1){
		Count += plus;
	}

	//SCOREの演出
	private void ShowCoinCount()
	{
		DeleteCoinCount();
		showCount = Count;
        var showNum = showCount;
		long nowChar = 1;
		
        List<long> chars = new List<long>();
        // Zero needs its own case because the digit loop would add nothing for it; a negative
        // count also yields no digits and draws nothing.
        if(showNum == 0){
            chars.Add(0);
        } else {
    		// Collects digits least significant first: 305 gives 5, 0, 3.
    		while (nowChar <= showNum )
    		{
    			var beaIsNum = nowChar;
    			var charNum = (showNum / beaIsNum) % 10;
    			chars.Add(charNum);
    			nowChar *= 10;
    		}
        }
        var sizeChar = chars.Count ;
        nowChar = 0;

		var defStartX = 35f;
		var startX = 0f;
		var startY = -2f;
		var plusX = 30f;
		var plusCommaX = 10f;

		var retX = 0f;
        for (var i = 0; i < sizeChar; i++)
        {

            // Reads the list backwards so digits are placed left to right.
            var num = chars[(sizeChar-(i+1))];
			var posX = defStartX+retX;
			// startX is zero here, so every character sits at y = -2.
			var posY = startY+startX;
            EmitNum(num, new Vector3(posX, posY, 0f));    
			retX += plusX;
			// A comma follows digit i when the digits left after it are a nonzero multiple of
			// three. For 1234567 (7 digits, 7 % 3 = 1) this fires at i = 0 and i = 3, giving
			// 1,234,567.
			if((i+1) % 3 == sizeChar%3 &&  sizeChar > 3 && i <= sizeChar - 3){
				//カンマの場合
				var posCommaX = defStartX+retX;
				var posCommaY = startY+startX;
				EmitNum(10, new Vector3(posCommaX, posCommaY, 0f));    
				retX += plusCommaX;
			}
        }
	}

	public GameObject EmitNum(long num, Vector3 pos = default (Vector3))
	{
		NumType type;
		switch (num)
		{
		case 0:
			type = NumType.Zero;
			break;
		case 1:
			type = NumType.One;
			break;
		case 2:
			type = NumType.Two;
			break;
		case 3:
			type = NumType.Three;
			break;
		case 4:
			type = NumType.Four;
			break;
		case 5:
			type = NumType.Five;
			break;
		case 6:
			type = NumType.Six;
			break;
		case 7:
			type = NumType.Seven;
			break;
		case 8:
			type = NumType.Eight;
			break;
		case 9:
			type = NumType.Nine;
			break;
		case 10:
			type = NumType.Comma;
			break;
		// Any value other than 0 through 10 also becomes a comma.
		default:
			type = NumType.Comma;
			break;
		}

		GameObject numObj = GetPooledItem(type);

		RectTransform numTr = numObj.GetComponent<RectTransform>();

		numTr.SetParent(ShowPos);
		numTr.localScale = new Vector3(1f, 1f, 1f);

		numTr.localPosition = pos;

		return numObj;
	}

    // 表示しているScoreを空に戻す
	private void DeleteCoinCount()
	{
        var keys = new List<NumType>(Curretns.Keys);

		foreach (var key in keys)
		{
            var idList = Curretns[key];

            // Walks backwards because each step removes the item from the list being read.
            for(var i = idList.Count-1; i >= 0; i--){

                var numObj = idList[i];

                RectTransform numTr = numObj.GetComponent<RectTransform>();
                numTr.position = PoolPos.position;
                Pools[key].Add(numObj);
                Curretns[key].Remove(numObj);
            }
		}
	}

    //initialPoolSizeの回数プールすることにより、ヌルヌル表示にする
	
    private IEnumerator InitialPoolItems()
    {
        // Both dictionaries are filled with one empty list per NumType before any object is pooled
        // or taken.
        foreach (NumType type in System.Enum.GetValues(typeof(NumType)))
        {
            Pools.Add(type, new List<GameObject>());
            Curretns.Add(type, new List<GameObject>());
        }

		//１フレームは処理時間が長くなりすぎて重くなる可能性があるのでコルーチンで呼び出す
        for (int i = 0; i < InitialPoolCount; i++)
        {
            foreach (NumType type in System.Enum.GetValues(typeof(NumType)))
            {
                PoolItem(type);
            }
	        yield return new WaitForEndOfFrame();
        }

    }

    public void PoolItem(NumType type)
    {
        //プールするアイテムを取得
        var prefab = GetNumPrefab(type);
        //プールするときに回転するのでRotationをもとに戻すずで退避させておく
        var poolQua = prefab.transform.localRotation;
        // プールするアイテムを生成
        var poolObj = Instantiate(prefab) ;
          
        // 画面外座標へ移動
        RectTransform numTr = poolObj.GetComponent<RectTransform>();
        // Parented to ShowPos at once, so showing an object later only changes its position.
        numTr.SetParent(ShowPos);
		numTr.localRotation = poolQua;
		numTr.position = PoolPos.position;
		numTr.localScale = new Vector3(1f, 1f, 1f);

        //プールにアイテム追加
        Pools[type].Add(poolObj);
    }

    //プールを利用した生成器
    public GameObject GetPooledItem(NumType type)
    {
        //プールが足りないときは、増やしていく
        if (Pools[type].Count == 0) 
        {
            PoolItem(type);
        }

        GameObject poolObj = Pools[type][0];

        Curretns[type].Add(poolObj);
        Pools[type].Remove(poolObj);

        return poolObj;
    }

    public void OnInVisible(GameObject go)
    {
        var keys = new List<NumType>(Curretns.Keys);

        // Stops at the first list holding the object; an object not in any list is left alone.
        foreach (var key in keys)
        {
    		var Curret = Curretns[key];
    		if(Curret.Contains(go)){
    			backToPool(key, go);
    			break;
    		}
        }
    }
    private void backToPool(NumType type, GameObject go){
        // 再利用する為に初期位置に戻す
        RectTransform numTr = go.GetComponent<RectTransform>();

        numTr.position = PoolPos.position;
        Pools[type].Add(go);
		Curretns[type].Remove(go);
    }

}
