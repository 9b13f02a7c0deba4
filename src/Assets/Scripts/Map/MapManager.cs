using UnityEngine;

public class MapManager : SingletonMonoBehaviour<MapManager>
{
	public MapData MapData;

	public void addLoopMap ()
	{
	}

	public void addMapData (int patternId)
	{
	}

	public void addRandMapData (double dist, int type)
	{
	}
}
