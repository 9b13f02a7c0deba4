/*
 * One line of the on-screen log: its severity level and message.
 */
namespace Garvevik
{
	public enum DebugLogType
	{
		Normal,
		Warning,
		Error,
	}

	// 画面ログの1行
	public class LogObj {
		public DebugLogType lv;
		public string msg;
	}
}
