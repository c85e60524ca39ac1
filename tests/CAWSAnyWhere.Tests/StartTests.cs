/*
 * Runs Program.Main once without arguments, which returns 1, then once per window name. Each named
 * run must open a form of the matching type holding the two database groups in order.
 */
using System;
using System.Windows.Forms;
using CAWSAnyWhereServer;
using Xunit;

namespace CAWSAnyWhere.Tests
{
	/// <summary>
	/// 程序的启动:按参数打开窗体,窗体带着数据库里的测站分组。
	/// </summary>
	[Collection("db")]
	public class StartTests
	{
		private TestDatabase db;

		public StartTests(TestDatabase database)
		{
			db = database;
		}

		[Fact]
		public void EachNamedWindowOpensWithTheStationGroups()
		{
			db.Load(TestDatabase.Station("60331", "城关站", "城区", 108.90, 34.20),
				TestDatabase.Station("60401", "东山站", "山区", 109.12, 34.20));
			Assert.Equal(1, Program.Main(new string[0]));
			string[] names = { "AllHumidity", "AllTemperature", "AllRain", "SingleWind" };
			Type[] types = { typeof(FormAllHumidity), typeof(FormAllTemperature), typeof(FormAllRain), typeof(FormSingleWind) };
			for (int i = 0; i < names.Length; i++)
			{
				Form opened = null;
				XClientsListGroups groups = null;
				EventHandler idle = null;
				// Runs when the message loop first goes idle. It unhooks itself first so it fires
				// once, then closes the form, which lets Main return 0.
				idle = delegate
				{
					Application.Idle -= idle;
					opened = Application.OpenForms[0];
					groups = Ui.Field<XClientsListGroups>(opened, "clg");
					opened.Close();
				};
				Application.Idle += idle;
				Assert.Equal(0, Program.Main(new string[] { names[i] }));
				Assert.IsType(types[i], opened);
				Assert.Equal(2, groups.Count);
				Assert.Equal("山区", groups[1].Name);
				Assert.Equal("东山站", groups[1][0].ccpProperty.Name);
			}
		}
	}
}
