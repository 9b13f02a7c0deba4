/*
 * Stores on/off flags as a Unity ScriptableObject asset; nothing in this code reads or sets them.
 */
using UnityEngine;
using System.Xml.Serialization;


public class GameSetting : ScriptableObject {

	public bool UseServerAPI;
	public bool UseSoundManager;
	public bool UseGamecenterAndGoogleplayManager;
	public bool UseScreenDebugLog;
	public bool UseBatteryListener;
	public bool UseKamcord;
	public bool UseLobi;
}
