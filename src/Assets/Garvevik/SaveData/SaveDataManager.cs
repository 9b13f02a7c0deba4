using CodeStage.AntiCheat.ObscuredTypes;

namespace Garvevik
{
    /// <summary>
    /// ObscuredTypes.ObscuredPrefsのラッパークラス
    /// </summary>
	public class SaveDataManager  {

        
        //最後にbuild & runした際に取得したUUID保存用
        private static readonly string SYSTEM_UUID_KEY = "SYSTEM_UUID_KEY";

        //最後にbuild & runした際にログインしたユーザID保存用
        private static readonly string SYSTEM_USERID_KEY = "SYSTEM_USERID_KEY";
        

        /// <summary>
        /// UUID
        /// </summary>
        public static ObscuredString uuid
        {
            set
            {
                SetString(SYSTEM_UUID_KEY, value);
            }
            get
            {
                // The first read creates a random GUID and stores it, so later reads return the
                // same value until DeleteUUID is called.
                string uuid = GetString(SYSTEM_UUID_KEY, string.Empty);
                // An empty stored value counts as unset, so assigning an empty string also makes
                // the next read generate a new GUID.
                if (string.IsNullOrEmpty(uuid))
                {
                    // A GUID string has 36 characters in 8-4-4-4-12 hex groups.
                    uuid = System.Guid.NewGuid().ToString();
                    SetString(SYSTEM_UUID_KEY, uuid);
                }

                return uuid;
            }
        }

        /// <summary>
        /// ユーザID
        /// </summary>
        public static ObscuredString user_id
        {
            set
            {
                SetString(SYSTEM_USERID_KEY, value);
            }
            get
            {
                // Unlike uuid, nothing is generated here: an unset user id reads as an empty
                // string.
                return GetString(SYSTEM_USERID_KEY, string.Empty);
            }
        }
        
        /// <summary>
        /// UUIDを削除
        /// </summary>
        public static void DeleteUUID()
        {
            // After this, the next uuid read yields a fresh GUID.
            DeleteKey(SYSTEM_UUID_KEY);
        }

        /// <summary>
        /// ユーザID削除
        /// </summary>
        public static void DeleteUserId()
        {
            DeleteKey(SYSTEM_USERID_KEY);
        }

        /// <summary>
        /// 文字列を保存
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void SetString(string key, string value)
        {
            // Every method here forwards to ObscuredPrefs with no key prefix, so keys share one
            // namespace with direct ObscuredPrefs callers.
            ObscuredPrefs.SetString(key, value);
        }

        /// <summary>
        /// 文字列を取得
        /// </summary>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static string GetString(string key, string defaultValue)
        {
            // defaultValue is returned when the key has no stored value.
            return ObscuredPrefs.GetString(key, defaultValue);
        }

        /// <summary>
        /// Int型の値を保存
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void SetInt(string key, int value)
        {
            ObscuredPrefs.SetInt(key, value);
        }

        /// <summary>
        /// Int型の値を取得
        /// </summary>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        public static int GetInt(string key, int defaultValue)
        {
            return ObscuredPrefs.GetInt(key, defaultValue);
        }

        /// <summary>
        /// Long型の値を保存
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void SetLong(string key, long value)
        {
            ObscuredPrefs.SetLong(key, value);
        }

        /// <summary>
        /// Long型の値を取得
        /// </summary>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        public static long GetLong(string key, long defaultValue)
        {
            return ObscuredPrefs.GetLong(key, defaultValue);
        }

        /// <summary>
        /// Float型の値を保存
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void SetFloat(string key, float value)
        {
            ObscuredPrefs.SetFloat(key, value);
        }

        /// <summary>
        /// Float型の値を取得
        /// </summary>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        public static float GetFloat(string key, float defaultValue)
        {
            return ObscuredPrefs.GetFloat(key, defaultValue);
        }

        /// <summary>
        /// Bool型の値を保存
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void SetBool(string key, bool value)
        {
            ObscuredPrefs.SetBool(key, value);
        }
        
        /// <summary>
        /// Bool型の値を取得
        /// </summary>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        public static bool GetBool(string key, bool defaultValue)
        {
            return ObscuredPrefs.GetBool(key, defaultValue);
        }

        /// <summary>
        /// 指定キーのデータを削除
        /// </summary>
        /// <param name="key"></param>
        public static void DeleteKey(string key)
        {
            ObscuredPrefs.DeleteKey(key);
        }

        /// <summary>
        /// 現在のキー保存データを保存する 
        /// </summary>
        public static void Save()
        {
            // None of the setters here call this. Call it after a batch of writes to persist them.
            ObscuredPrefs.Save();
        }

        /// <summary>
        /// 全データを削除
        /// </summary>
        [System.Obsolete("Not working on Android. Use DeleteKey.")]
        public static void DeleteAll()
        {
            // This also removes the uuid and user id keys.
            ObscuredPrefs.DeleteAll();
        }

    }
}
