namespace BPM
{
	/// <summary>
	/// 常量。
	/// </summary>
	public static class Constants
	{
		/// <summary>
		/// 服务器标记的开头，文本含有它时为服务器代码块。
		/// </summary>
		public const string _BEGIN_WEB_TAG = "<%=";
	}

	/// <summary>
	/// 异常信息文本。
	/// </summary>
	public static class TextMessage
	{
		/// <summary>
		/// {0}：接收错误；{1}：已用毫秒数。
		/// </summary>
		public const string exInnerReceive = "{0} ({1} ms)";
	}

	/// <summary>
	/// 显示文本。
	/// </summary>
	public static class Strings
	{
		public const string _DefaultDataSource = "Local Data Source";
	}

	/// <summary>
	/// 服务器显示文本。
	/// </summary>
	public static class Rstrings
	{
		public const string _LOCAL_INFSERVER = "Local Server";
	}
}
