/*
 * Keeps one persistent instance that maps each Name enum value to a TextAsset set in the
 * serialized Texts array. GetTextData finds an entry by scanning that array.
 */
using System;
using UnityEngine;

public class TextAssetManager : SingletonMonoBehaviour<TextAssetManager>
{
    public enum Name
    {
        data_costume = 0,
        data_enemy,
        data_map,
        data_map_part,
        data_map_pattern,
        data_mission,
        data_obstacle,
        data_player
    }

    [Serializable]
    public class TextData
    {
        public Name Name;
        public TextAsset TextAsset;
    }
    public TextData[] Texts;

	//=============================
    public TextAsset GetTextData(Name name)
    {
        TextData textData = null;

        // The scan never stops early, so with duplicate names the last match wins. With no match,
        // textData stays null and reading its TextAsset throws.
        foreach (TextData text_i in this.Texts)
        {
            if (text_i.Name == name)
            {
                textData = text_i;
            }
        }
        return textData.TextAsset;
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
    }
}
