/*
 * Pairs a part placement, allocated at construction, with an image name.
 */
using UnityEngine;

// パーツデータ構成データ
public class PART_DATA
{
	public LOADPARTDATA partData;	// 構成データ
	public string imgName;
	
	public PART_DATA(){
		partData = new LOADPARTDATA ();
	}
}
