// Stand-in for Anti-Cheat Toolkit (CodeStage.AntiCheat.ObscuredTypes): values kept XOR-ed with a random
// key in memory, and ObscuredPrefs, typed values stored encrypted in one file under persistentDataPath.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	static class Keys
	{
		static readonly System.Random random = new System.Random();

		public static long Next() { lock (random) return random.NextInt64(); }
	}

	[Serializable]
	public struct ObscuredInt
	{
		long key;
		long hidden;

		public ObscuredInt(int value) { key = Keys.Next(); hidden = value ^ key; }

		public static implicit operator ObscuredInt(int value) { return new ObscuredInt(value); }
		public static implicit operator int(ObscuredInt o) { return (int)(o.hidden ^ o.key); }
		public static ObscuredInt operator ++(ObscuredInt o) { return (int)o + 1; }
		public static ObscuredInt operator --(ObscuredInt o) { return (int)o - 1; }
		public override string ToString() { return ((int)this).ToString(); }
	}

	[Serializable]
	public struct ObscuredLong
	{
		long key;
		long hidden;

		public ObscuredLong(long value) { key = Keys.Next(); hidden = value ^ key; }

		public static implicit operator ObscuredLong(long value) { return new ObscuredLong(value); }
		public static implicit operator long(ObscuredLong o) { return o.hidden ^ o.key; }
		public static ObscuredLong operator ++(ObscuredLong o) { return (long)o + 1; }
		public static ObscuredLong operator --(ObscuredLong o) { return (long)o - 1; }
		public override string ToString() { return ((long)this).ToString(); }
	}

	[Serializable]
	public struct ObscuredFloat
	{
		long key;
		long hidden;

		public ObscuredFloat(float value) { key = Keys.Next(); hidden = BitConverter.DoubleToInt64Bits(value) ^ key; }

		public static implicit operator ObscuredFloat(float value) { return new ObscuredFloat(value); }
		public static implicit operator float(ObscuredFloat o) { return (float)BitConverter.Int64BitsToDouble(o.hidden ^ o.key); }
		public override string ToString() { return ((float)this).ToString(); }
	}

	[Serializable]
	public struct ObscuredDouble
	{
		long key;
		long hidden;

		public ObscuredDouble(double value) { key = Keys.Next(); hidden = BitConverter.DoubleToInt64Bits(value) ^ key; }

		public static implicit operator ObscuredDouble(double value) { return new ObscuredDouble(value); }
		public static implicit operator double(ObscuredDouble o) { return BitConverter.Int64BitsToDouble(o.hidden ^ o.key); }
		public override string ToString() { return ((double)this).ToString(); }
	}

	[Serializable]
	public struct ObscuredBool
	{
		long key;
		long hidden;

		public ObscuredBool(bool value) { key = Keys.Next(); hidden = (value ? 1 : 0) ^ key; }

		public static implicit operator ObscuredBool(bool value) { return new ObscuredBool(value); }
		public static implicit operator bool(ObscuredBool o) { return ((o.hidden ^ o.key) & 1) == 1; }
		public override string ToString() { return ((bool)this).ToString(); }
	}

	[Serializable]
	public sealed class ObscuredString
	{
		char key;
		char[] hidden;

		public ObscuredString(string value)
		{
			key = (char)(Keys.Next() & 0x7fff);
			hidden = Xor(value, key);
		}

		static char[] Xor(string s, char k)
		{
			char[] chars = s.ToCharArray();
			for (int i = 0; i < chars.Length; i++) chars[i] ^= k;
			return chars;
		}

		public static implicit operator ObscuredString(string value) { return value == null ? null : new ObscuredString(value); }
		public static implicit operator string(ObscuredString o) { return o == null ? null : new string(Xor(new string(o.hidden), o.key)); }
		public override string ToString() { return this; }
	}

	// 値は "型:値" を鍵でXORしてBase64で保存する
	public static class ObscuredPrefs
	{
		const string FileName = "ObscuredPrefs.txt";
		static string cryptoKey = "ObscuredPrefs";
		static string loadedPath;
		static Dictionary<string, string> data = new Dictionary<string, string>();

		static ObscuredPrefs()
		{
			UnityEngine.Engine.OnReset += () => loadedPath = null;
		}

		static string FilePath { get { return Path.Combine(UnityEngine.Application.persistentDataPath, FileName); } }

		static Dictionary<string, string> Data
		{
			get
			{
				string path = FilePath;
				if (loadedPath != path) {
					loadedPath = path;
					data = new Dictionary<string, string>();
					if (File.Exists(path)) {
						foreach (string line in File.ReadAllLines(path)) {
							int tab = line.IndexOf('\t');
							if (tab > 0) data[line.Substring(0, tab)] = line.Substring(tab + 1);
						}
					}
				}
				return data;
			}
		}

		public static void SetNewCryptoKey(string newKey) { cryptoKey = newKey; }

		static byte[] Crypt(byte[] bytes)
		{
			byte[] k = Encoding.UTF8.GetBytes(cryptoKey);
			for (int i = 0; i < bytes.Length; i++) bytes[i] ^= k[i % k.Length];
			return bytes;
		}

		/// <summary>
		/// Rewrites the whole file on every set. The library instead writes to PlayerPrefs, which
		/// reaches disk when PlayerPrefs saves.
		/// </summary>
		static void Set(string key, string type, string value)
		{
			Data[key] = Convert.ToBase64String(Crypt(Encoding.UTF8.GetBytes(type + ":" + value)));
			Save();
		}

		// 別の鍵や別の型で書かれた値は読めないので、既定値を返す
		static string Get(string key, string type)
		{
			string stored;
			if (!Data.TryGetValue(key, out stored)) return null;
			string plain = Encoding.UTF8.GetString(Crypt(Convert.FromBase64String(stored)));
			return plain.StartsWith(type + ":") ? plain.Substring(type.Length + 1) : null;
		}

		public static void SetString(string key, string value) { Set(key, "s", value); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, "s") ?? defaultValue; }

		public static void SetInt(string key, int value) { Set(key, "i", value.ToString()); }
		public static int GetInt(string key, int defaultValue = 0) { int v; return int.TryParse(Get(key, "i"), out v) ? v : defaultValue; }

		public static void SetLong(string key, long value) { Set(key, "l", value.ToString()); }
		public static long GetLong(string key, long defaultValue = 0) { long v; return long.TryParse(Get(key, "l"), out v) ? v : defaultValue; }

		public static void SetFloat(string key, float value) { Set(key, "f", value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }
		public static float GetFloat(string key, float defaultValue = 0f)
		{
			float v;
			return float.TryParse(Get(key, "f"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v) ? v : defaultValue;
		}

		public static void SetBool(string key, bool value) { Set(key, "b", value ? "1" : "0"); }
		public static bool GetBool(string key, bool defaultValue = false) { string v = Get(key, "b"); return v == null ? defaultValue : v == "1"; }

		public static void DeleteKey(string key)
		{
			Data.Remove(key);
			Save();
		}

		public static void DeleteAll()
		{
			Data.Clear();
			Save();
		}

		public static void Save()
		{
			var lines = new List<string>();
			foreach (var kv in Data) lines.Add(kv.Key + "\t" + kv.Value);
			File.WriteAllLines(FilePath, lines);
		}
	}
}
