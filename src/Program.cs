/*
 * Opens one analysis form, chosen by the first command-line argument, after loading the station
 * groups from the database once and handing them to that form.
 */
using System;
using System.Windows.Forms;

namespace CAWSAnyWhereServer
{
	/// <summary>
	/// 程序入口:按参数打开一个分析窗体。
	/// </summary>
	public class Program
	{
		[STAThread]
		public static int Main(string[] args)
		{
			string strName=args.Length>0 ? args[0] : "";
			// A missing or unknown argument prints the usage line and exits with code 1. A normal
			// run returns 0 once the form closes.
			if (strName!="AllHumidity" && strName!="AllTemperature" && strName!="AllRain" && strName!="SingleWind")
			{
				Console.WriteLine("用法: CAWSAnyWhere.exe AllHumidity | AllTemperature | AllRain | SingleWind");
				return 1;
			}
			XClientsListGroups groups=XClientsListGroups.LoadFromDatabase();
			Form form;
			if (strName=="AllHumidity")
				form=new FormAllHumidity(groups,null);
			else if (strName=="AllTemperature")
				form=new FormAllTemperature(groups,null);
			else if (strName=="AllRain")
				form=new FormAllRain(groups,null);
			else
				form=new FormSingleWind(groups,null,null);
			Application.Run(form);
			return 0;
		}
	}
}
