/*
 * Displays one key and value pair in two assigned UI Text labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class DebugRecordObject : MonoBehaviour {

	public Text Key;
	public Text Value;

	public void Init(string key, string value)
	{
		Key.text = key;
		Value.text = value;
	}
}
