/*
 * Passes one sprite set number to every BackGroundScroller in Layers so all scroll layers switch
 * together.
 */
using UnityEngine;

public class BackGroundManager : SingletonMonoBehaviour<BackGroundManager> 
{

    //BGスクロール用
    public enum Layer
	{
        Layer1,
        Layer2,
        Layer3
	}
    public BackGroundScroller[] Layers;

    public void SetBGSprites(int Num)
	{
        foreach(var bg in Layers)
		{
            bg.SetSprites(Num);
		}
	}
}
