/*
 * Drives the network-wide humidity, temperature and rain forms through their private controls and
 * checks the drawn surface, tower chart, extremes and rain levels. Each test loads the three
 * grouped stations plus hourly rows, then opens a form with the groups read from the database. It
 * sets the hour to T and presses the draw button through Ui. At a 10 km step the stations give a
 * 3×3 grid, so the surface holds 9 values and A's node is index 6. Each form is closed in finally,
 * so a failed assert leaves no window open.
 */
using System;
using System.IO;
using System.Windows.Forms;
using CAWSAnyWhereServer;
using Steema.TeeChart.Styles;
using Xunit;

namespace CAWSAnyWhere.Tests
{
	/// <summary>
	/// 三个全站分析窗体:绘图、开始统计、km同化数据。
	/// </summary>
	[Collection("db")]
	public class NetworkWindowTests
	{
		private TestDatabase db;
		private static DateTime T = new DateTime(2026, 12, 10, 14, 0, 0);

		public NetworkWindowTests(TestDatabase database)
		{
			db = database;
			// Each test starts at a 10 km step, because the grid-step test stores 20 into this
			// shared static array.
			ElementsField.DZXParams.nResolution = new int[] { 10, 10, 10, 10 };
		}

		/// <summary>
		/// Pumping lets the form's load handlers run before dtp_sd is set to T, the hour every test
		/// draws.
		/// </summary>
		private static TForm Open<TForm>(TForm form) where TForm : Form
		{
			form.Show();
			Ui.Pump(200);
			Ui.Field<DateTimePicker>(form, "dtp_sd").Value = T;
			return form;
		}

		[Fact]
		public void TemperatureDrawingShowsHighestAndLowestWithStations()
		{
			string[] s = TestDatabase.Stations();
			// 60999 has no tabstation row; if it were counted, its 200 and 30 would win both the
			// maximum and the minimum.
			db.Load(s[0], s[1], s[2],
				TestDatabase.Hour("60331", "2026-12-10 14:00:00", "空气温度,最高气温,最低气温", "150,160,140"),
				TestDatabase.Hour("60332", "2026-12-10 14:00:00", "空气温度,最高气温,最低气温", "120,130,110"),
				TestDatabase.Hour("60401", "2026-12-10 14:00:00", "空气温度,最高气温,最低气温", "90,95,85"),
				TestDatabase.Hour("60999", "2026-12-10 14:00:00", "空气温度,最高气温,最低气温", "40,200,30"));   // 不在分组里的站不计
			FormAllTemperature form = Open(new FormAllTemperature(XClientsListGroups.LoadFromDatabase(), null));
			try
			{
				Ui.Draw(form);
				Surface surface = Ui.Field<Surface>(form, "surface1");
				Assert.Equal(9, surface.YValues.Count);
				// A's 150 tenths shows as 15. The maximum 16 is A's 160 and the minimum 8.5 is C's
				// 85, each with the station name from tabstation.
				Assert.Equal(15, surface.YValues[6]);
				Assert.Equal("16", Ui.Field<TextBox>(form, "txtMaxTemperature").Text);
				Assert.Equal("60331", Ui.Field<ComboBox>(form, "cbMaxTemperatureStations").Text);
				Assert.Equal("城关站", Ui.Field<TextBox>(form, "textStaName1").Text);
				Assert.Equal("8.5", Ui.Field<TextBox>(form, "txtMinTemperature").Text);
				Assert.Equal("60401", Ui.Field<ComboBox>(form, "cbMinTemperatureStations").Text);
				Assert.Equal("东山站", Ui.Field<TextBox>(form, "textStaName2").Text);
			}
			finally
			{
				form.Close();
			}
		}

		// 雨量:A 24小时累计 42,B 为 0,C 为 500;13:30 的非整点记录与前一天的记录不计
		private void LoadRain()
		{
			string[] s = TestDatabase.Stations();
			db.Load(s[0], s[1], s[2],
				TestDatabase.Hour("60331", "2026-12-10 13:00:00", "一小时雨量", "30"),
				TestDatabase.Hour("60331", "2026-12-10 14:00:00", "一小时雨量", "12"),
				TestDatabase.Hour("60331", "2026-12-10 13:30:00", "一小时雨量", "5000"),
				TestDatabase.Hour("60332", "2026-12-10 14:00:00", "一小时雨量", "0"),
				TestDatabase.Hour("60401", "2026-12-09 14:00:00", "一小时雨量", "700"),
				TestDatabase.Hour("60401", "2026-12-10 10:00:00", "一小时雨量", "200"),
				TestDatabase.Hour("60401", "2026-12-10 14:00:00", "一小时雨量", "300"));
		}

		[Fact]
		public void RainDrawingShowsSurfaceMeasuredChartAndLevels()
		{
			LoadRain();
			FormAllRain form = Open(new FormAllRain(XClientsListGroups.LoadFromDatabase(), null));
			try
			{
				Ui.Draw(form);
				Surface surface = Ui.Field<Surface>(form, "surface1");
				Assert.Equal(9, surface.YValues.Count);
				// The first surface uses the one-hour rain at 14:00, which is A's 12 tenths.
				Assert.Equal(1.2, surface.YValues[6], 3);

				// In the measured view with 24-hour totals only station nodes get values: A's 42
				// at index 6 and C's 500 at index 8. Every other node stays 0.
				Ui.Field<ComboBox>(form, "comboBox_Sty").SelectedIndex = 2;
				Ui.Field<RadioButton>(form, "radio_24").Checked = true;
				Ui.Draw(form);
				Tower tower = Ui.Field<Tower>(form, "tower1");
				Assert.Equal(new double[] { 0, 0, 0, 0, 0, 0, 4.2, 0, 50 }, Values(tower.YValues));
				// A's 42 and B's 0 fall in level one and C's 500 in level four. Two of three is
				// shown as 66.7%, with one decimal.
				Assert.Equal("2/3,66.7%", Ui.Field<TextBox>(form, "txtRainOneLevel").Text);
				Assert.Equal("0/3,0%", Ui.Field<TextBox>(form, "txtRainTwoLevel").Text);
				Assert.Equal("0/3,0%", Ui.Field<TextBox>(form, "txtRainThreeLevel").Text);
				Assert.Equal("1/3,33.3%", Ui.Field<TextBox>(form, "txtRainFourLevel").Text);
				Assert.Equal("0/3,0%", Ui.Field<TextBox>(form, "txtRainFiveLevel").Text);
				Assert.Equal("0/3,0%", Ui.Field<TextBox>(form, "txtRainSixLevel").Text);
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void DrawingAnHourWithoutDataSaysSoAndLeavesDrawingEnabled()
		{
			LoadRain();
			FormAllHumidity humidity = Open(new FormAllHumidity(XClientsListGroups.LoadFromDatabase(), null));
			try
			{
				// There are no records at 15:00, so the form reports missing data instead of
				// drawing.
				Ui.Field<DateTimePicker>(humidity, "dtp_sd").Value = T.AddHours(1);
				Ui.Draw(humidity);
				Assert.Equal("您要统计的湿度数据不存在!", Ui.Field<Label>(humidity, "label_Status").Text);
				Ui.Field<RadioButton>(humidity, "radioButton_Ce").Checked = true;   // 没有曲面时切换视图与样式
				Ui.Field<ComboBox>(humidity, "comboBox_List").SelectedIndex = 2;
			}
			finally
			{
				humidity.Close();
			}
			FormAllRain rain = Open(new FormAllRain(XClientsListGroups.LoadFromDatabase(), null));
			try
			{
				Ui.Field<ComboBox>(rain, "comboBox_Sty").SelectedIndex = 2;   // 实测图,1小时
				Ui.Field<DateTimePicker>(rain, "dtp_sd").Value = T.AddHours(1);
				Ui.Draw(rain);
				Assert.Equal("您要统计的雨量数据不存在!", Ui.Field<Label>(rain, "label_Status").Text);
				// After the no-data message the draw button must still work. A second draw at
				// 14:00 shows the one-hour values, 1.2 for A and 30 for C.
				Assert.True(Ui.Field<Button>(rain, "button_Ok").Enabled);
				Ui.Field<DateTimePicker>(rain, "dtp_sd").Value = T;
				Ui.Draw(rain);
				Assert.Equal(new double[] { 0, 0, 0, 0, 0, 0, 1.2, 0, 30 }, Values(Ui.Field<Tower>(rain, "tower1").YValues));
			}
			finally
			{
				rain.Close();
			}
		}

		[Fact]
		public void ConditionStatisticListsEachStationOverWholeHours()
		{
			LoadRain();
			FormAllRain form = Open(new FormAllRain(XClientsListGroups.LoadFromDatabase(), null));
			try
			{
				Ui.Field<DateTimePicker>(form, "dateTimeEnd").Value = new DateTime(2026, 12, 10, 23, 0, 0);
				Ui.Field<DateTimePicker>(form, "dateTimeStart").Value = new DateTime(2026, 12, 10, 0, 0, 0);
				Ui.Click(form, "btnStartConditionStatistic");
				// Over the whole day each row gives station, largest hour and sum, in stored
				// units. 60401 has 300 and 200+300=500. 60331 has 30 and 30+12=42, with 13:30 left
				// out. Rows are ordered by station number, largest first.
				ListView list = Ui.Field<ListView>(form, "lstViewSixElementsResult");
				Assert.Equal(3, list.Items.Count);
				Assert.Equal(new string[] { "60401", "300", "500" }, Row(list.Items[0]));
				Assert.Equal(new string[] { "60332", "0", "0" }, Row(list.Items[1]));
				Assert.Equal(new string[] { "60331", "30", "42" }, Row(list.Items[2]));
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void GridStepIsSavedUsedAndReadBack()
		{
			string[] s = TestDatabase.Stations();
			db.Load(s[0], s[1], s[2],
				TestDatabase.Hour("60331", "2026-12-10 14:00:00", "相对湿度", "60"),
				TestDatabase.Hour("60332", "2026-12-10 14:00:00", "相对湿度", "70"),
				TestDatabase.Hour("60401", "2026-12-10 14:00:00", "相对湿度", "80"));
			FormAllHumidity form = Open(new FormAllHumidity(XClientsListGroups.LoadFromDatabase(), null));
			try
			{
				// Choosing 20 changes the shared step at index 2 and writes it out, since a fresh
				// DZXParam reads 20 back. At 20 km the 20 km span is one interval, so the grid is
				// 2×2 with 4 values.
				Ui.Field<ComboBox>(form, "comboBox_DataAssi").SelectedItem = "20";
				Assert.Equal(20, ElementsField.DZXParams.nResolution[2]);
				Assert.Equal(20, new DZXParam().nResolution[2]);
				Ui.Draw(form);
				Assert.Equal(4, Ui.Field<Surface>(form, "surface1").YValues.Count);
			}
			finally
			{
				form.Close();
				// Deleting the settings file keeps the saved 20 from reaching DZXParam objects
				// made by later tests.
				File.Delete(ElementsField.DZXParams.GetXMLFileName());
			}
		}

		[Fact]
		public void HourNavigationByPickerScrollbarAndDayButtons()
		{
			db.Load(TestDatabase.Stations());
			FormAllHumidity form = Open(new FormAllHumidity(XClientsListGroups.LoadFromDatabase(), null));
			try
			{
				DateTimePicker picker = Ui.Field<DateTimePicker>(form, "dtp_sd");
				Assert.Equal(T, Ui.Field<DateTime>(form, "dt"));
				// Scroll value 10 gives 07:00 of the same day. The day buttons then move a whole
				// day back or forward, keep the hour and update dt along with the picker.
				Ui.Field<HScrollBar>(form, "hsbDay").Value = 10;
				Assert.Equal(new DateTime(2026, 12, 10, 7, 0, 0), picker.Value);
				Ui.Click(form, "button_Before");
				Assert.Equal(new DateTime(2026, 12, 9, 7, 0, 0), picker.Value);
				Ui.Click(form, "button_Next");
				Ui.Click(form, "button_Next");
				Assert.Equal(new DateTime(2026, 12, 11, 7, 0, 0), Ui.Field<DateTime>(form, "dt"));
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void ChartViewControlsSetTheChart()
		{
			db.Load(TestDatabase.Stations());
			FormAllHumidity form = Open(new FormAllHumidity(XClientsListGroups.LoadFromDatabase(), null));
			try
			{
				Steema.TeeChart.TChart chart = Ui.Field<Steema.TeeChart.TChart>(form, "tChart1");
				Ui.Field<RadioButton>(form, "radioButton_Ce").Checked = true;     // 侧视图
				// Side view turns the rotate tool on and sets rotation 270 and elevation 360. Top
				// view swaps the two, and the normal view goes back to orthogonal.
				Assert.False(chart.Aspect.Orthogonal);
				Assert.True(Ui.Field<Steema.TeeChart.Tools.Rotate>(form, "rotate1").Active);
				Assert.Equal(270, chart.Aspect.Rotation);
				Assert.Equal(360, chart.Aspect.Elevation);
				Ui.Field<RadioButton>(form, "radioButton_Fu").Checked = true;     // 俯视图
				Assert.Equal(360, chart.Aspect.Rotation);
				Assert.Equal(270, chart.Aspect.Elevation);
				Ui.Field<RadioButton>(form, "radioButton_Ping").Checked = true;   // 平视图
				Assert.Equal(360, chart.Aspect.Elevation);
				Ui.Field<RadioButton>(form, "radioButton_Normal").Checked = true;     // 初始状态
				Assert.True(chart.Aspect.Orthogonal);
				// Checking this box hides the walls rather than showing them.
				Ui.Field<CheckBox>(form, "checkBox_Wall").Checked = true;         // 背景墙
				Assert.False(chart.Chart.Walls.Visible);
				Ui.Field<ComboBox>(form, "comboBox_List").SelectedIndex = 2;      // 曲线图
				Assert.True(Ui.Field<Surface>(form, "surface1").WireFrame);
			}
			finally
			{
				form.Close();
			}
		}

		/// <summary>
		/// Rounds to three places so computed values such as 4.2 compare equal with the literals.
		/// </summary>
		private static double[] Values(ValueList list)
		{
			double[] values = new double[list.Count];
			for (int i = 0; i < list.Count; i++)
				values[i] = Math.Round(list[i], 3);
			return values;
		}

		/// <summary>
		/// Copies every subitem text, the first column included, so the station number is element
		/// 0.
		/// </summary>
		private static string[] Row(ListViewItem item)
		{
			string[] row = new string[item.SubItems.Count];
			for (int i = 0; i < row.Length; i++)
				row[i] = item.SubItems[i].Text;
			return row;
		}

		[Fact]
		public void HumidityDrawingShowsSurfaceMinimumAndStationName()
		{
			string[] s = TestDatabase.Stations();
			db.Load(s[0], s[1], s[2],
				TestDatabase.Hour("60331", "2026-12-10 14:00:00", "相对湿度,最小湿度", "60,55"),
				TestDatabase.Hour("60332", "2026-12-10 14:00:00", "相对湿度,最小湿度", "70,65"),
				TestDatabase.Hour("60401", "2026-12-10 14:00:00", "相对湿度,最小湿度", "80,45"));
			FormAllHumidity form = Open(new FormAllHumidity(XClientsListGroups.LoadFromDatabase(), null));
			try
			{
				Ui.Draw(form);
				Surface surface = Ui.Field<Surface>(form, "surface1");
				Assert.Equal(9, surface.YValues.Count);
				Assert.Equal(60, surface.YValues[6]);   // 自南向北倒序加入:最后一行首点为 A
				Assert.Equal("绘制完成", Ui.Field<Label>(form, "label_Status").Text);
				// The minimum comes from 最小湿度, not the current humidity: C shows 45 even though
				// its 相对湿度 80 is the highest.
				Assert.Equal("45", Ui.Field<TextBox>(form, "txtMinHumidity").Text);
				Assert.Equal("60401", Ui.Field<ComboBox>(form, "cbMinHumidityStations").Text);
				Assert.Equal("东山站", Ui.Field<TextBox>(form, "textStaName1").Text);
			}
			finally
			{
				form.Close();
			}
		}
	}
}
