/*
 * Builds the map tables once, at construction. Pattern columns are read from the data_map_pattern
 * text asset and parsed into MAP_PATTERN_DATA. They are then turned into two views: MAP_DATA,
 * grouped by distance and split into default, drink and fever pattern ids; and PATTERN_DATA,
 * holding placed road tips plus the enemy, obstacle, item and coin lists. Init must build the part
 * list and the patterns before createSetupData, because that method reads part names and pattern
 * 1. A two-slot stage index, starting as {1, 2}, is kept alongside and its first slot picks the
 * image suffix for the setup data.
 */
using UnityEngine;
using System.Collections.Generic;

// マップデータ
public class MapData
{
	public List<MAP_DATA> m_pMapDataList;
	
	public List<PART_DATA> m_pPartList; // パーツのリスト.
	public List<PATTERN_DATA> m_pPatternList; // パターンのリスト.
	public SETUP_DATA m_SetupData;

	/// <summary>
	/// Two stage slots; the get, set and add methods below accept only indices 0 and 1.
	/// </summary>
	private int[] m_anStageIdx = null; 
	private TextAsset data_map_pattern = null;
	
	public List<CoinInfo> CoinList;
	public List<ItemInfo> ItemList;
	
	/// <summary>
	/// Width of one road tip in world units; pattern x offsets are counted in these tips.
	/// </summary>
	public static float MAP_TIP_SIZE = 0.216f;	// 地面の数
	/// <summary>
	/// Vertical step per level, 0.216 * 1.5 = 0.324; a pattern level of 2 gives y = 0.648.
	/// </summary>
	public static float MAP_LOAD_DIFFY = MAP_TIP_SIZE*1.5f;	// ずれ量
	/// <summary>
	/// Pattern ids of 100 and up go to the fever list, ids from 85 to 99 go to the drink list, and
	/// lower ids are default.
	/// </summary>
	public static int MAP_FEVER_ID = 100;	// フィーバーパターン番号
	public static int MAP_DRINK_ID = 85;	// ボーナスパターン番号
	public static int MAP_DISBORD_OFSX = 70;	// 終了判定のオフセット

	public static int MAP_CHANGE_DIST = 2000; // ステージ切り替わりの距離
	
	public static int MAP_AREA_NUM = 4; // エリアの数

	public MapData()
	{
		Init();
	}
	
	// ステージIdの取得
	public int GetStageIndex(int nIndex)
	{
		// An out-of-range index yields 0 instead of throwing; SetStageIndex and AddStageIndex
		// ignore such an index.
		if (nIndex < 0 || 2 <= nIndex)
		{
			return 0;
		}; // 範囲外の場合は入らない
		return m_anStageIdx[nIndex];
	}
	
	// ステージIdの取得
	public void SetStageIndex(int nIndex, int nValue)
	{
		if (nIndex < 0 || 2 <= nIndex)
		{
			return;
		}; // 範囲外の場合は入らない
		m_anStageIdx[nIndex] = nValue;
	}
	
	public void AddStageIndex(int nIndex, int nAddValue)
	{
		if (nIndex < 0 || 2 <= nIndex)
		{
			return;
		}; // 範囲外の場合は入らない
		m_anStageIdx[nIndex] += nAddValue;
	}
	
	//----------------------------------------------------------------------
	void Init()
	{
		// 変数の初期化.
		m_pPartList = new List<PART_DATA>();
		m_pPatternList = new List<PATTERN_DATA>();
		m_pMapDataList = new List<MAP_DATA>();
		
		// パーツとパターンをどのような形にするか作っていく.
		createLoadPartData();
		createLoadPatternData();
		
		// マップIDを取得
		m_anStageIdx = new int[]{1, 2};
		
		// セットアップデータの作成
		m_SetupData = createSetupData(m_anStageIdx[0]);
	}
	
	//----------------------------------------------------------------------
	// パーツデータを取得.
	public PART_DATA GetPartData(int pid)
	{
		// Indexes by list position, not by partId, so partId 1 ("Road1") is at pid 0.
		return m_pPartList[pid];
	}
	
	//----------------------------------------------------------------------
	// パターンデータを取得.
	public PATTERN_DATA GetPatternData(int pid)
	{
		// Scans every pattern without stopping, so if ids repeat the last match wins; returns null
		// when none matches.
		PATTERN_DATA res = null;
		for (int i = 0; i < m_pPatternList.Count; i++)
		{
			PATTERN_DATA tmp = m_pPatternList[i];
			if (tmp.patternId == pid)
			{
				res = tmp;
			}
		}
		return res;
	}
	
	//----------------------------------------------------------------------
	// マップデータを取得
	public MAP_DATA GetMapData(int mid)
	{
		// Indexes by position in the distance-sorted list, so mid 0 is the group with the shortest
		// distance.
		return m_pMapDataList[mid];
	}
	
	//----------------------------------------------------------------------
	// LoadPartデータ(パーツナンバー,角度)を作っていく.
	private void createLoadPartData()
	{
		// LoadPartの名前を持っていく.
		List<string> lpAry= new List<string>();
		lpAry.Add("Road1");
		lpAry.Add("Road2");
		lpAry.Add("Road3");
		
		// パーツのリストの作成.
		for (int i = 0; i < lpAry.Count; i++)
		{
			string tmp = lpAry[i];
			PART_DATA pd = new PART_DATA();
			pd.partData.partId = i + 1; // 添字。0を使わず1から使っていく
			pd.partData.angle = 0;
			pd.imgName = tmp;
			// リストに追加.
			m_pPartList.Add(pd);
		}
	}
	
	//----------------------------------------------------------------------
	// パターンの作成.
	private void createLoadPatternData()
	{
		// マップパターンデータを作る(spreadsheetから)
		List<MAP_PATTERN_DATA> mps = createMapPatternData();
		
		// マップのデータを作る
		List<int> distanceList = new List<int>();
		// Collects each distinct pattern distance once; for example, distances 30, 10, 30 give
		// {30, 10}.
		for(int i = 0; i < mps.Count; i++)
		{
			MAP_PATTERN_DATA tmp = mps[i];
			int dis = tmp.distance;
			// 配列に同じマップdisがあるかチェック
			bool bDis = true;
			for(int n = 0; n < distanceList.Count; n++)
			{
				int tmpDis = distanceList[n];
				if(tmpDis == dis)
				{
					bDis = false;
					break;
				}
			}
			if(bDis)
			{
				distanceList.Add(dis);
			}
		}
		
		// 昇順に叩き直す
		for(int i = 0; i < distanceList.Count-1; i++)
		{
			// Bubble sort into ascending order, so {30, 10} becomes {10, 30} and m_pMapDataList is
			// built in that order.
			for(int n = 0; n < distanceList.Count-1; n++)
			{
				int num = distanceList[n];
				int num2 = distanceList[n+1];
				if(num > num2)
				{
					distanceList[n] = num2;
					distanceList[n+1] = num;
				}
			}
		}
		
		for(int i = 0; i < distanceList.Count; i++)
		{
			int dis = distanceList[i];
			// マップのパターン見つけて格納していく
			List<int> defList = new List<int>();
			List<int> feverList = new List<int>();
			List<int> drinkList = new List<int>();
			
			for(int n = 0; n < mps.Count; n++)
			{
				MAP_PATTERN_DATA tmp = mps[n];
				int pid = tmp.patternId;
				int patternDis = tmp.distance;
				if(dis == patternDis)
				{
					// Fever is tested first because its range lies above the drink threshold:
					// pattern 120 goes only to feverList, 90 to drinkList and 40 to defList.
					if(pid >= MAP_FEVER_ID)
					{
						feverList.Add(pid);
					}
					else if(pid >= MAP_DRINK_ID)
					{
						drinkList.Add(pid);
					}
					else
					{
						defList.Add(pid);
					}
				}
			}
			
			MAP_DATA mapD = new MAP_DATA();
			mapD.distance = dis;
			mapD.defaultPatternList = defList;
			mapD.feverPatternList = feverList;
			mapD.drinkPatternList = drinkList;
			m_pMapDataList.Add(mapD);
		}
		
		for(int i = 0; i < mps.Count; i ++)
		{
			MAP_PATTERN_DATA mData = mps[i];
			PATTERN_DATA patternD = new PATTERN_DATA();
			float disTip;
			disTip = 0;
			int nLpnum = 0;
			
			for(int n = 0; n < mData.pertIdList.Count; n++)
			{
				// Each relief entry is {tip distance, wave number, level}; the wave number and
				// level are taken as floats for the position math.
				int[] prd = mData.pertIdList[n];
				int dis = prd[0];
				float waveNum = prd[1];
				float lv = prd[2];
				List<int> tipList = getMapTipIdList(dis);
				
				// ここだけほかと違うので分割したりしない
				for(int m = 0; m < tipList.Count; m++)
				{
					int tipId = tipList[m];
					patternD.patternData.oneLoadData[nLpnum].partId = tipId;
					if(m == 0)
					{
						// Only the first tip of an entry gets an x gap: the wave number minus
						// where the previous entry ended, in tip widths. For example, after
						// {15:0:0} disTip is 15, so a next entry {30:20:1} starts at (20 - 15) *
						// 0.216 = 1.08, with y 0.324.
						patternD.patternData.oneLoadData[nLpnum].pos.x = (waveNum-disTip)*MAP_TIP_SIZE; // 高さは最後のパーツに合わせる。
					}
					else
					{
						patternD.patternData.oneLoadData[nLpnum].pos.x = 0; // 高さは最後のパーツに合わせる。
					}
					patternD.patternData.oneLoadData[nLpnum].pos.y = lv*MAP_LOAD_DIFFY;
					patternD.patternData.oneLoadData[nLpnum].angle = 0;
					nLpnum ++;
				}
				// The next entry's gap is measured from this entry's distance plus its wave
				// number.
				disTip = dis+waveNum;
			}
			// 数を使う.
			patternD.patternData.useNum = nLpnum;
			patternD.patternId = mData.patternId;
			patternD.enemyList = mData.enemyList;   // 敵の登場情報
			patternD.obstacleList = mData.obstacleList;   // 障害物の登場情報
			patternD.itemList = mData.itemList;       // アイテムの登場情報
			patternD.coinList = mData.coinList;       // コインの登場情報
			m_pPatternList.Add(patternD); // パターンリストに追加.
		}
	}
	
	
	//----------------------------------------------------------------------
	// セットアップデータの作成
	public SETUP_DATA createSetupData(int stage)
	{
		SETUP_DATA setData = new SETUP_DATA();
		setData.loadPlist = new List<string>();
		setData.imgNameList = new List<string>();
		
		// セットアップデータはData_01とする
		PATTERN_DATA pattern = GetPatternData(1);
		// Pattern id 1 must be among the loaded patterns, because the lookup result is
		// dereferenced directly.
		setData.patternData = pattern.patternData;
		
		//　パーツの数分ループ
		for(int i = 0; i < m_pPartList.Count; i ++)
		{
			PART_DATA pData = GetPartData(i);
			// Parts are walked by list position, so stage 1 yields Road1_1, Road2_1 and Road3_1.
			string imgName = pData.imgName + "_" + stage;
			setData.imgNameList.Add(imgName);
		}
		
		return setData;
	}
	
	//　csvからマップパターンデータを取り出してパターン配列にする
	private List<MAP_PATTERN_DATA> createMapPatternData()
	{
		List<MAP_PATTERN_DATA> mp = new List<MAP_PATTERN_DATA>();
		
		// Cleared as soon as any parsed pattern has an id from 85 to 99, so the fallback below is
		// added only when no drink pattern was loaded.
		bool bAddDefPat = true;
		List<List<string>> data = LoadCSV();
		for(int i = 0; i < data.Count; i ++)
		{
			MAP_PATTERN_DATA mps = setMapPatternData(data[i]);
			mp.Add(mps);
			
			if(mps.patternId >= MAP_DRINK_ID && mps.patternId < MAP_FEVER_ID)
			{
				bAddDefPat = false;
			}
		}
		
		// テストで作った規定値のパターンがなかったら勝手に格納する！！
		if(bAddDefPat)
		{
			// Fallback drink pattern: id 85, distance 1, one relief entry {15:0:0}, one item entry
			// {4:10:22:100}, and single all-zero entries for enemy, obstacle and coin.
			List<string> dato = new List<string>();
			dato.Add("{85:1}");	// 格納するstr：：マップID
			dato.Add("{15:0:0}");
			dato.Add("{0:0:0}");
			dato.Add("{0:0:0}");
			dato.Add("{4:10:22:100}");
			dato.Add("{0:0:0}");
			
			MAP_PATTERN_DATA mps = setMapPatternData(dato);
			
			mp.Add(mps);
		}
		
		return mp;
	}
	
	// 起伏の距離をもらって、マップチップのIDの配列を返す
	private List<int> getMapTipIdList(int dis)
	{
		List<int> tenIdList = new List<int>();
		int[] tenIdHosei = {1,3,5};	// .15.15.15 .45.45.45 .75.75.75
		
		// Works in units of 15 and greedily takes the largest of 5, 3 and 1 that still fits,
		// emitting tip ids 3, 2 and 1 respectively. For example, dis 135 gives 9, then 5 (id 3), 3
		// (id 2) and 1 (id 1), so the result is {3, 2, 1}. Distances under 15 give an empty list,
		// and remainders below 15 are dropped by the integer division.
		int nTip_dis_half = dis / 15;
		while(nTip_dis_half > 0)
		{
			for(int i = 0; i < tenIdHosei.Length; i ++)
			{
				// Walks tenIdHosei from the end, so larger steps are tried first.
				int num = tenIdHosei.Length-(i+1);
				// 半分の状態で判定する。
				if(nTip_dis_half >= tenIdHosei[num])
				{
					// 0タイプを1. 1タイプを2。にしている。理由は0のリソースがないから。あと0のタイプはもう使わない予定だし別にいいケド
					tenIdList.Add(num+1);
					// 使ったとこまでは引いておく
					nTip_dis_half -= tenIdHosei[num];
					break;
				}
			}
		}
		return tenIdList;
	}

	// マップデータの格納
	private MAP_PATTERN_DATA setMapPatternData(List<string> list)
	{
		// パターン番号と距離(ID:dis)
		string patD = list[0];
		// The first field is {id:distance}; braces and line breaks are stripped before splitting,
		// so "{85:1}" gives id 85 and distance 1.
		patD = patD.Replace("{", string.Empty); 
		patD = patD.Replace("}", string.Empty);
		patD = patD.Replace("\n", string.Empty);
		patD = patD.Replace("\r", string.Empty);
		string[] tmp = patD.Split(':');
		
		// 起伏の距離(起伏dis:角度)
		string lengD = list[1];
		List<int[]> idListToint = separateString(lengD);
		// 敵,x,y
		string enemyD = list[2];
		List<int[]> eList = separateString(enemyD);
		// 障害物,オフセット距離
		string obstD = list[3];
		List<int[]> obsList = separateString(obstD);
		// アイテム,オフセット距離
		string itemD = list[4];
		List<int[]> itemList = separateString(itemD);
		// コイン,オフセット距離
		string coinD = list[5];
		List<int[]> coinList = separateString(coinD);
		
		// The list needs at least six fields, and int.Parse throws on any non-numeric piece.
		return new MAP_PATTERN_DATA{patternId = int.Parse(tmp[0]), distance = int.Parse(tmp[1]), pertIdList = idListToint, 
			enemyList = eList, obstacleList = obsList, itemList = itemList, coinList = coinList};
	}
	
	//csv情報読み込み
	private List<List<string>> LoadCSV()
	{
		List<List<string>> res = new List<List<string>>();

		TextAsset csvFile = TextAssetManager.Instance.GetTextData(TextAssetManager.Name.data_map_pattern);

		//改行区切りで配列に読み込み
		string[] colum = csvFile.text.Split('\n');
		
		//行ごとにカンマ区切りの配列を生成
		List<string[]> CSVData = new List<string[]>();
		for (int i = 0; i < colum.Length; i++)
		{
			// Lines are split on '\n' and cells on ','; a trailing '\r' stays in the last cell and
			// is removed later by the parsers.
			string[] rose = colum[i].Split(',');
			CSVData.Add (rose);
			
		}
		
		//マップデータの列分ループ
		for(int i = 0; i < CSVData[0].Length; i ++)
		{
			// 列を行に変換する.
			List<string> dataList = new List<string>();
			// Transposes the sheet: column i becomes one pattern's field list, top row first. Rows
			// with fewer than i+1 cells are skipped, so the later fields shift up in that column.
			for(int n = 0; n < CSVData.Count; n ++)
			{
				string[] datas = CSVData[n];
				if(datas.Length > i)
				{
					dataList.Add(datas[i]);
				}
			}
			// 行をリストに格納してあげる.
			res.Add(dataList);	
		}
		
		return res;
	}
	
	// 文字列を切り刻んで{}部分を配列にして返す
	// マップチップパターン、アイテムパターンのフォーマット
	// {距離:オフセット距離:オフセットｙ:スケール}
	private List<int[]> separateString(string str)
	{
		List<int[]> dataList = new List<int[]>();
		
		string temp = str;
		// Only opening braces are removed here, so the closing ones can act as separators:
		// "{15:0:0}{30:20:1}" becomes [15,0,0] and [30,20,1].
		temp = temp.Replace("{", string.Empty); 
		temp = temp.Replace("\n", string.Empty);
		temp = temp.Replace("\r", string.Empty);
		
		// ｛距離:タイプID}の構成になってから、また分割
		string[] words_bif = temp.Split('}');
		// words_bif は配列 「距離:タイプID」が入ってるのを抜き出す
		foreach (string word in words_bif)
		{
			// Empty pieces, such as the one after the final closing brace, are skipped.
			if (!string.IsNullOrEmpty(word))
			{
				string[] words = word.Split(':');
				int[] intAry = System.Array.ConvertAll(words, int.Parse);
				dataList.Add(intAry);
			}
		}
		
		return dataList;
	}
}
