/*
 * Each setting is read once, when the class is first used. A missing key becomes an empty string,
 * so callers can Trim it without a null check.
 */
using System.Configuration;

namespace CAWSAnyWhereServer
{
	/// <summary>
	/// 数据库服务器参数,取自程序的配置文件(CAWSAnyWhere.exe.config 的 appSettings)。
	/// </summary>
	public class XServerParam
	{
		public static string DBServer=GetSetting("DBServer");
		public static string DBPort=GetSetting("DBPort");
		public static string DBUserName=GetSetting("DBUserName");
		public static string DBPassword=GetSetting("DBPassword");
		public static string DBName=GetSetting("DBName");
		public static string DBTableName=GetSetting("DBTableName");

		private static string GetSetting(string strKey)
		{
			string strValue=ConfigurationManager.AppSettings[strKey];
			if (strValue==null)
				strValue="";
			return strValue;
		}
	}
}
