/*
 * Shows an hourly temperature grid for all stations as a 3D surface chart, with the warmest and
 * coldest station readings, and runs a date-range statistic into a list view. The chosen hour is
 * held in dt, which the hour picker, the day buttons and the hour scroll bar all update. The draw
 * button shows a playback panel over the chart, then starts a worker thread that hands
 * DrawAllTemperature back to the form thread through Invoke. DrawAllTemperature parses the text
 * grid built by XGlobal.CreateGRDFile, fills the surface and axis labels, and fetches the extreme
 * station values from ElementStatistic. Database settings come from XServerParam once, when the
 * form is created.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using Steema.TeeChart;
using Microsoft.Win32;
using PlayFlash;

namespace CAWSAnyWhereServer
{
	/// <summary>
	/// FormAllTemperature 的摘要说明。
	/// </summary>
	public class FormAllTemperature : FormCAWSAWSBase
	{
		/// <summary>
		/// Connection settings are read and trimmed once, when the form is built, and are passed to
		/// every ElementStatistic query; later changes to XServerParam do not reach an open form.
		/// </summary>
		String strServerName = XServerParam.DBServer.Trim();
		String strtabname = XServerParam.DBTableName.Trim();
		String strPort = XServerParam.DBPort.Trim();
		String strUserName = XServerParam.DBUserName.Trim();
		String strPassword = XServerParam.DBPassword.Trim();
		String strDataBase = XServerParam.DBName.Trim();

		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.DateTimePicker dateTimeEnd;
		private System.Windows.Forms.Label labStart;
		private System.Windows.Forms.DateTimePicker dateTimeStart;
		private System.Windows.Forms.GroupBox groupBox1;
		private Steema.TeeChart.TChart tChart1;
		private Steema.TeeChart.Styles.Surface surface1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.HScrollBar hsbDay;
		private System.Windows.Forms.DateTimePicker dtp_sd;
		private System.Windows.Forms.Button button1_Temperature;
		private System.Windows.Forms.GroupBox groupBox3;
		private Steema.TeeChart.Tools.Rotate rotate1;
		private System.Timers.Timer timerDraw;

		/// <summary>
		/// Replaced by the array returned from GetAllStationsTemperatureStatistic. Slots 0 and 2
		/// hold the highest and lowest value text, and slots 1 and 3 hold comma-separated station
		/// IDs.
		/// </summary>
		AllStationElement[] m_AllElement = new AllStationElement[18]; 
		/// <summary>
		/// The hour being viewed. It is kept in step with dtp_sd both ways and is truncated to the
		/// whole hour by Go.
		/// </summary>
		private System.DateTime dt;
		private ElementStatistic es;
		private Thread threadStat;
		private OpernElement TempOpernElement;
		private System.Windows.Forms.RadioButton radioButton_Ping;
		private System.Windows.Forms.RadioButton radioButton_Fu;
		private System.Windows.Forms.RadioButton radioButton_Ce;
		private System.Windows.Forms.ComboBox comboBox_List;
		private System.Windows.Forms.CheckBox checkBox_Wall;
		/// <summary>
		/// Hour of dt after the last scroll-bar move. Go compares it with the scroll value to
		/// choose the day for positions 0 to 3.
		/// </summary>
		private int iHour;
		private System.Windows.Forms.Button button_Next;
		private System.Windows.Forms.Button button_Before;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Button button_Ok;
		private System.Windows.Forms.ComboBox comboBox_DataAssi;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtMinTemperature;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtMaxTemperature;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cbMaxTemperatureStations;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox cbMinTemperatureStations;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox textStaName2;
		private System.Windows.Forms.TextBox textStaName1;
		private System.Windows.Forms.RadioButton radioButton_Normal;
		private XClientsListGroups clg;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label_Status;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.ListView lstViewSixElementsResult;
		private System.Windows.Forms.ProgressBar progressBar2;
		private System.Windows.Forms.Button btnStartConditionStatistic;
		private PlayFlashCtrl flash;
		private ShowImageCtrl.ShowImageCtrl imageCtrl;

		private System.Windows.Forms.Panel panelShow;
		private System.ComponentModel.Container components = null;

		public FormAllTemperature(XClientsListGroups ClientsGroups,Control ctl)
		{
			// 该调用是 Windows 窗体设计器所必需的。
			InitializeComponent();
			try
			{
				// Removes this subtree under HKEY_CLASSES_ROOT before the form is used. Any
				// exception, such as a missing key or denied access, is swallowed.
				Registry.ClassesRoot.DeleteSubKeyTree("\\CLSID\\{ED6227D7-889F-483E-AEF4-C090D24BFEE1}");
			}
			catch
			{}
			XGlobal.SetAllBackground(this,this.BackgroundImage);
			clg = ClientsGroups;
			// Maps the host control's client origin to screen coordinates so the form covers that
			// control exactly. StartPosition is Manual, so these bounds are kept.
			if(ctl != null) this.Bounds = new Rectangle(ctl.PointToScreen(new Point(0,0)),ctl.Size);
			tChart1.Aspect.Orthogonal=true;
			rotate1.Active=false;
			surface1.Visible=false;
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAllTemperature));
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.progressBar2 = new System.Windows.Forms.ProgressBar();
			this.btnStartConditionStatistic = new System.Windows.Forms.Button();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.lstViewSixElementsResult = new System.Windows.Forms.ListView();
			this.label10 = new System.Windows.Forms.Label();
			this.dateTimeEnd = new System.Windows.Forms.DateTimePicker();
			this.labStart = new System.Windows.Forms.Label();
			this.dateTimeStart = new System.Windows.Forms.DateTimePicker();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.tChart1 = new Steema.TeeChart.TChart();
			this.surface1 = new Steema.TeeChart.Styles.Surface();
			this.rotate1 = new Steema.TeeChart.Tools.Rotate();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.comboBox_List = new System.Windows.Forms.ComboBox();
			this.checkBox_Wall = new System.Windows.Forms.CheckBox();
			this.radioButton_Ce = new System.Windows.Forms.RadioButton();
			this.radioButton_Fu = new System.Windows.Forms.RadioButton();
			this.radioButton_Ping = new System.Windows.Forms.RadioButton();
			this.radioButton_Normal = new System.Windows.Forms.RadioButton();
			this.label7 = new System.Windows.Forms.Label();
			this.comboBox_DataAssi = new System.Windows.Forms.ComboBox();
			this.button_Ok = new System.Windows.Forms.Button();
			this.hsbDay = new System.Windows.Forms.HScrollBar();
			this.dtp_sd = new System.Windows.Forms.DateTimePicker();
			this.button1_Temperature = new System.Windows.Forms.Button();
			this.button_Next = new System.Windows.Forms.Button();
			this.button_Before = new System.Windows.Forms.Button();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.label9 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.textStaName2 = new System.Windows.Forms.TextBox();
			this.textStaName1 = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.cbMaxTemperatureStations = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.cbMinTemperatureStations = new System.Windows.Forms.ComboBox();
			this.txtMinTemperature = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtMaxTemperature = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.timerDraw = new System.Timers.Timer();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label_Status = new System.Windows.Forms.Label();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.groupBox4.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.timerDraw)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox4
			// 
			this.groupBox4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox4.BackgroundImage")));
			this.groupBox4.Controls.Add(this.progressBar2);
			this.groupBox4.Controls.Add(this.btnStartConditionStatistic);
			this.groupBox4.Controls.Add(this.groupBox5);
			this.groupBox4.Controls.Add(this.label10);
			this.groupBox4.Controls.Add(this.dateTimeEnd);
			this.groupBox4.Controls.Add(this.labStart);
			this.groupBox4.Controls.Add(this.dateTimeStart);
			this.groupBox4.ForeColor = System.Drawing.Color.RoyalBlue;
			this.groupBox4.Location = new System.Drawing.Point(536, 440);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(468, 128);
			this.groupBox4.TabIndex = 24;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "全站数据条件统计";
			// 
			// progressBar2
			// 
			this.progressBar2.Location = new System.Drawing.Point(200, 12);
			this.progressBar2.Name = "progressBar2";
			this.progressBar2.Size = new System.Drawing.Size(264, 20);
			this.progressBar2.Step = 1;
			this.progressBar2.TabIndex = 23;
			// 
			// btnStartConditionStatistic
			// 
			this.btnStartConditionStatistic.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnStartConditionStatistic.Location = new System.Drawing.Point(128, 10);
			this.btnStartConditionStatistic.Name = "btnStartConditionStatistic";
			this.btnStartConditionStatistic.Size = new System.Drawing.Size(64, 24);
			this.btnStartConditionStatistic.TabIndex = 22;
			this.btnStartConditionStatistic.Text = "开始统计";
			this.btnStartConditionStatistic.Click += new System.EventHandler(this.btnStartConditionStatistic_Click);
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.lstViewSixElementsResult);
			this.groupBox5.Location = new System.Drawing.Point(128, 32);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(338, 94);
			this.groupBox5.TabIndex = 21;
			this.groupBox5.TabStop = false;
			// 
			// lstViewSixElementsResult
			// 
			this.lstViewSixElementsResult.Location = new System.Drawing.Point(3, 8);
			this.lstViewSixElementsResult.Name = "lstViewSixElementsResult";
			this.lstViewSixElementsResult.Size = new System.Drawing.Size(332, 82);
			this.lstViewSixElementsResult.TabIndex = 1;
			this.lstViewSixElementsResult.UseCompatibleStateImageBehavior = false;
			this.lstViewSixElementsResult.View = System.Windows.Forms.View.Details;
			// 
			// label10
			// 
			this.label10.ForeColor = System.Drawing.Color.Black;
			this.label10.Location = new System.Drawing.Point(8, 64);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(104, 24);
			this.label10.TabIndex = 20;
			this.label10.Text = "请选择结束时间:";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// dateTimeEnd
			// 
			this.dateTimeEnd.CustomFormat = "yyyy年M月d日";
			this.dateTimeEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimeEnd.Location = new System.Drawing.Point(16, 96);
			this.dateTimeEnd.Name = "dateTimeEnd";
			this.dateTimeEnd.ShowUpDown = true;
			this.dateTimeEnd.Size = new System.Drawing.Size(112, 21);
			this.dateTimeEnd.TabIndex = 19;
			this.dateTimeEnd.Value = new System.DateTime(2005, 4, 26, 0, 0, 0, 0);
			// 
			// labStart
			// 
			this.labStart.ForeColor = System.Drawing.Color.Black;
			this.labStart.Location = new System.Drawing.Point(8, 16);
			this.labStart.Name = "labStart";
			this.labStart.Size = new System.Drawing.Size(104, 24);
			this.labStart.TabIndex = 18;
			this.labStart.Text = "请选择开始时间:";
			this.labStart.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// dateTimeStart
			// 
			this.dateTimeStart.CustomFormat = "yyyy年M月d日";
			this.dateTimeStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimeStart.Location = new System.Drawing.Point(16, 40);
			this.dateTimeStart.Name = "dateTimeStart";
			this.dateTimeStart.ShowUpDown = true;
			this.dateTimeStart.Size = new System.Drawing.Size(112, 21);
			this.dateTimeStart.TabIndex = 17;
			this.dateTimeStart.Value = new System.DateTime(2005, 4, 26, 0, 0, 0, 0);
			// 
			// groupBox1
			// 
			this.groupBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox1.BackgroundImage")));
			this.groupBox1.Controls.Add(this.tChart1);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox1.ForeColor = System.Drawing.Color.RoyalBlue;
			this.groupBox1.Location = new System.Drawing.Point(0, 48);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(1028, 392);
			this.groupBox1.TabIndex = 23;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "全站温度曲面分析图";
			// 
			// tChart1
			// 
			this.tChart1.Aspect.Chart3DPercent = 50;
			this.tChart1.Aspect.ColorPaletteIndex = -1;
			this.tChart1.Aspect.Elevation = 317;
			this.tChart1.Aspect.Rotation = 360;
			this.tChart1.Aspect.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			this.tChart1.Aspect.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.tChart1.Aspect.ThemeIndex = 3;
			this.tChart1.Axes.Bottom.Grid.Color = System.Drawing.Color.Gray;
			this.tChart1.Axes.Bottom.Ticks.Length = 2;
			this.tChart1.Axes.Depth.Grid.Color = System.Drawing.Color.Gray;
			this.tChart1.Axes.Depth.Ticks.Length = 2;
			this.tChart1.Axes.Depth.Visible = true;
			this.tChart1.Axes.Left.Grid.Color = System.Drawing.Color.Gray;
			this.tChart1.Axes.Left.Ticks.Length = 2;
			this.tChart1.Axes.Right.Grid.Color = System.Drawing.Color.Gray;
			this.tChart1.Axes.Right.Ticks.Length = 2;
			this.tChart1.Axes.Right.Visible = false;
			this.tChart1.Axes.Top.Grid.Color = System.Drawing.Color.Gray;
			this.tChart1.Axes.Top.Ticks.Length = 2;
			this.tChart1.Axes.Top.Visible = false;
			this.tChart1.BackColor = System.Drawing.Color.Transparent;
			this.tChart1.Cursor = System.Windows.Forms.Cursors.Default;
			this.tChart1.Header.Lines = new string[] {
														 "TeeChart"};
			this.tChart1.Legend.Alignment = Steema.TeeChart.LegendAlignments.Bottom;
			this.tChart1.Legend.FontSeriesColor = true;
			this.tChart1.Legend.Gradient.EndColor = System.Drawing.Color.Yellow;
			this.tChart1.Legend.Gradient.MiddleColor = System.Drawing.Color.FromArgb(((System.Byte)(254)), ((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.tChart1.Legend.Gradient.StartColor = System.Drawing.Color.FromArgb(((System.Byte)(254)), ((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.tChart1.Legend.Gradient.UseMiddle = true;
			this.tChart1.Legend.Gradient.Visible = true;
			this.tChart1.Legend.LegendStyle = Steema.TeeChart.LegendStyles.Series;
			this.tChart1.Legend.Shadow.Brush.Color = System.Drawing.Color.FromArgb(((System.Byte)(127)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.tChart1.Legend.Symbol.DefaultPen = false;
			this.tChart1.Legend.Symbol.Visible = false;
			this.tChart1.Legend.Symbol.Width = 0;
			this.tChart1.Legend.Visible = false;
			this.tChart1.Location = new System.Drawing.Point(8, 16);
			this.tChart1.Name = "tChart1";
			this.tChart1.Panel.Bevel.Outer = Steema.TeeChart.Drawing.BevelStyles.None;
			this.tChart1.Panel.Brush.Color = System.Drawing.Color.FromArgb(((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.tChart1.Panel.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.BackwardDiagonal;
			this.tChart1.Panel.Gradient.EndColor = System.Drawing.Color.FromArgb(((System.Byte)(177)), ((System.Byte)(177)), ((System.Byte)(177)));
			this.tChart1.Panel.Gradient.MiddleColor = System.Drawing.Color.Empty;
			this.tChart1.Panel.Gradient.StartColor = System.Drawing.Color.White;
			this.tChart1.Panel.Gradient.Visible = true;
			this.tChart1.Panel.Pen.Color = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(122)), ((System.Byte)(41)));
			this.tChart1.Panel.Pen.Visible = true;
			this.tChart1.Panel.Pen.Width = 7;
			this.tChart1.Panel.Shadow.Brush.Color = System.Drawing.Color.Black;
			this.tChart1.Panel.Shadow.Height = 0;
			this.tChart1.Panel.Shadow.Visible = true;
			this.tChart1.Panel.Shadow.Width = 0;
			this.tChart1.Series.AddRange(new Steema.TeeChart.Styles.Series[] {
																				 this.surface1});
			this.tChart1.Size = new System.Drawing.Size(984, 368);
			this.tChart1.TabIndex = 0;
			this.tChart1.Tools.AddRange(new Steema.TeeChart.Tools.Tool[] {
																			 this.rotate1});
			this.tChart1.Walls.Back.Gradient.EndColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(122)), ((System.Byte)(41)));
			this.tChart1.Walls.Back.Gradient.MiddleColor = System.Drawing.Color.Empty;
			this.tChart1.Walls.Back.Gradient.StartColor = System.Drawing.Color.White;
			this.tChart1.Walls.Back.Gradient.Visible = true;
			this.tChart1.Walls.Back.Transparent = false;
			this.tChart1.Walls.Bottom.Gradient.EndColor = System.Drawing.Color.FromArgb(((System.Byte)(252)), ((System.Byte)(254)), ((System.Byte)(253)));
			this.tChart1.Walls.Bottom.Gradient.StartColor = System.Drawing.Color.FromArgb(((System.Byte)(47)), ((System.Byte)(133)), ((System.Byte)(253)));
			this.tChart1.Walls.Bottom.Gradient.Visible = true;
			this.tChart1.Walls.Left.Brush.Color = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.tChart1.Walls.Left.Gradient.EndColor = System.Drawing.Color.FromArgb(((System.Byte)(36)), ((System.Byte)(209)), ((System.Byte)(252)));
			this.tChart1.Walls.Left.Gradient.StartColor = System.Drawing.Color.FromArgb(((System.Byte)(13)), ((System.Byte)(188)), ((System.Byte)(124)));
			this.tChart1.Walls.Left.Gradient.Visible = true;
			this.tChart1.Walls.Right.Brush.Color = System.Drawing.Color.Silver;
			// 
			// surface1
			// 
			this.surface1.Brush.Color = System.Drawing.Color.Red;
			this.surface1.PaletteMin = 0;
			this.surface1.PaletteStep = 0;
			this.surface1.StartColor = System.Drawing.Color.FromArgb(((System.Byte)(254)), ((System.Byte)(192)), ((System.Byte)(64)), ((System.Byte)(0)));
			this.surface1.Title = "surface1";
			this.surface1.UseColorRange = false;
			this.surface1.UsePalette = true;
			this.surface1.XValues.DataMember = "X";
			this.surface1.YValues.DataMember = "Y";
			this.surface1.ZValues.DataMember = "Z";
			// 
			// groupBox2
			// 
			this.groupBox2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox2.BackgroundImage")));
			this.groupBox2.Controls.Add(this.comboBox_List);
			this.groupBox2.Controls.Add(this.checkBox_Wall);
			this.groupBox2.Controls.Add(this.radioButton_Ce);
			this.groupBox2.Controls.Add(this.radioButton_Fu);
			this.groupBox2.Controls.Add(this.radioButton_Ping);
			this.groupBox2.Controls.Add(this.radioButton_Normal);
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Controls.Add(this.comboBox_DataAssi);
			this.groupBox2.Controls.Add(this.button_Ok);
			this.groupBox2.Controls.Add(this.hsbDay);
			this.groupBox2.Controls.Add(this.dtp_sd);
			this.groupBox2.Controls.Add(this.button1_Temperature);
			this.groupBox2.Controls.Add(this.button_Next);
			this.groupBox2.Controls.Add(this.button_Before);
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox2.ForeColor = System.Drawing.Color.RoyalBlue;
			this.groupBox2.Location = new System.Drawing.Point(0, 0);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(1028, 48);
			this.groupBox2.TabIndex = 22;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "全站曲面分析条件";
			// 
			// comboBox_List
			// 
			this.comboBox_List.Items.AddRange(new object[] {
															   "曲面图",
															   "柔和曲面图",
															   "曲线图",
															   "点阵图"});
			this.comboBox_List.Location = new System.Drawing.Point(792, 16);
			this.comboBox_List.Name = "comboBox_List";
			this.comboBox_List.Size = new System.Drawing.Size(80, 20);
			this.comboBox_List.TabIndex = 26;
			this.comboBox_List.Text = "曲面图";
			this.comboBox_List.SelectedIndexChanged += new System.EventHandler(this.comboBox_List_SelectedIndexChanged);
			// 
			// checkBox_Wall
			// 
			this.checkBox_Wall.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkBox_Wall.ForeColor = System.Drawing.Color.Black;
			this.checkBox_Wall.Location = new System.Drawing.Point(736, 16);
			this.checkBox_Wall.Name = "checkBox_Wall";
			this.checkBox_Wall.Size = new System.Drawing.Size(64, 24);
			this.checkBox_Wall.TabIndex = 27;
			this.checkBox_Wall.Text = "背景墙";
			this.checkBox_Wall.CheckedChanged += new System.EventHandler(this.checkBox_Wall_CheckedChanged);
			// 
			// radioButton_Ce
			// 
			this.radioButton_Ce.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButton_Ce.ForeColor = System.Drawing.Color.Black;
			this.radioButton_Ce.Location = new System.Drawing.Point(680, 16);
			this.radioButton_Ce.Name = "radioButton_Ce";
			this.radioButton_Ce.Size = new System.Drawing.Size(64, 24);
			this.radioButton_Ce.TabIndex = 25;
			this.radioButton_Ce.Text = "侧视图";
			this.radioButton_Ce.CheckedChanged += new System.EventHandler(this.radioButton_Ce_CheckedChanged);
			// 
			// radioButton_Fu
			// 
			this.radioButton_Fu.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButton_Fu.ForeColor = System.Drawing.Color.Black;
			this.radioButton_Fu.Location = new System.Drawing.Point(624, 16);
			this.radioButton_Fu.Name = "radioButton_Fu";
			this.radioButton_Fu.Size = new System.Drawing.Size(64, 24);
			this.radioButton_Fu.TabIndex = 24;
			this.radioButton_Fu.Text = "俯视图";
			this.radioButton_Fu.CheckedChanged += new System.EventHandler(this.radioButton_Fu_CheckedChanged);
			// 
			// radioButton_Ping
			// 
			this.radioButton_Ping.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButton_Ping.ForeColor = System.Drawing.Color.Black;
			this.radioButton_Ping.Location = new System.Drawing.Point(568, 16);
			this.radioButton_Ping.Name = "radioButton_Ping";
			this.radioButton_Ping.Size = new System.Drawing.Size(64, 24);
			this.radioButton_Ping.TabIndex = 23;
			this.radioButton_Ping.Text = "平视图";
			this.radioButton_Ping.CheckedChanged += new System.EventHandler(this.radioButton_Ping_CheckedChanged);
			// 
			// radioButton_Normal
			// 
			this.radioButton_Normal.Checked = true;
			this.radioButton_Normal.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButton_Normal.ForeColor = System.Drawing.Color.Black;
			this.radioButton_Normal.Location = new System.Drawing.Point(464, 16);
			this.radioButton_Normal.Name = "radioButton_Normal";
			this.radioButton_Normal.Size = new System.Drawing.Size(112, 24);
			this.radioButton_Normal.TabIndex = 37;
			this.radioButton_Normal.TabStop = true;
			this.radioButton_Normal.Text = "定位到初始状态";
			this.radioButton_Normal.CheckedChanged += new System.EventHandler(this.radioButton_Normal_CheckedChanged);
			// 
			// label7
			// 
			this.label7.ForeColor = System.Drawing.Color.Black;
			this.label7.Location = new System.Drawing.Point(928, 19);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(72, 16);
			this.label7.TabIndex = 33;
			this.label7.Text = "km同化数据";
			// 
			// comboBox_DataAssi
			// 
			this.comboBox_DataAssi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_DataAssi.Items.AddRange(new object[] {
																   "5",
																   "10",
																   "15",
																   "20",
																   "25",
																   "30"});
			this.comboBox_DataAssi.Location = new System.Drawing.Point(880, 17);
			this.comboBox_DataAssi.Name = "comboBox_DataAssi";
			this.comboBox_DataAssi.Size = new System.Drawing.Size(48, 20);
			this.comboBox_DataAssi.TabIndex = 32;
			this.comboBox_DataAssi.SelectedIndexChanged += new System.EventHandler(this.comboBox_DataAssi_SelectedIndexChanged);
			// 
			// button_Ok
			// 
			this.button_Ok.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_Ok.Location = new System.Drawing.Point(392, 16);
			this.button_Ok.Name = "button_Ok";
			this.button_Ok.Size = new System.Drawing.Size(56, 24);
			this.button_Ok.TabIndex = 31;
			this.button_Ok.Text = "绘图";
			this.button_Ok.Click += new System.EventHandler(this.button_Ok_Click);
			// 
			// hsbDay
			// 
			this.hsbDay.LargeChange = 5;
			this.hsbDay.Location = new System.Drawing.Point(176, 19);
			this.hsbDay.Maximum = 28;
			this.hsbDay.Minimum = -1;
			this.hsbDay.Name = "hsbDay";
			this.hsbDay.Size = new System.Drawing.Size(184, 16);
			this.hsbDay.TabIndex = 20;
			this.hsbDay.Value = 1;
			this.hsbDay.ValueChanged += new System.EventHandler(this.hsbDateTime_ValueChanged);
			// 
			// dtp_sd
			// 
			this.dtp_sd.CustomFormat = "yyyy年MM月dd日 HH时";
			this.dtp_sd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtp_sd.Location = new System.Drawing.Point(8, 16);
			this.dtp_sd.Name = "dtp_sd";
			this.dtp_sd.ShowUpDown = true;
			this.dtp_sd.Size = new System.Drawing.Size(136, 21);
			this.dtp_sd.TabIndex = 16;
			this.dtp_sd.Value = new System.DateTime(2005, 4, 26, 0, 0, 0, 0);
			this.dtp_sd.ValueChanged += new System.EventHandler(this.dtp_sd_ValueChanged);
			// 
			// button1_Temperature
			// 
			this.button1_Temperature.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button1_Temperature.Image = ((System.Drawing.Image)(resources.GetObject("button1_Temperature.Image")));
			this.button1_Temperature.Location = new System.Drawing.Point(912, 0);
			this.button1_Temperature.Name = "button1_Temperature";
			this.button1_Temperature.Size = new System.Drawing.Size(64, 24);
			this.button1_Temperature.TabIndex = 2;
			this.button1_Temperature.Text = "打印图片";
			this.button1_Temperature.Visible = false;
			// 
			// button_Next
			// 
			this.button_Next.Font = new System.Drawing.Font("宋体", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.button_Next.ForeColor = System.Drawing.Color.Black;
			this.button_Next.Location = new System.Drawing.Point(360, 19);
			this.button_Next.Name = "button_Next";
			this.button_Next.Size = new System.Drawing.Size(24, 16);
			this.button_Next.TabIndex = 29;
			this.button_Next.Text = ">>";
			this.button_Next.Click += new System.EventHandler(this.button_Next_Click);
			// 
			// button_Before
			// 
			this.button_Before.Font = new System.Drawing.Font("宋体", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.button_Before.ForeColor = System.Drawing.Color.Black;
			this.button_Before.Location = new System.Drawing.Point(152, 19);
			this.button_Before.Name = "button_Before";
			this.button_Before.Size = new System.Drawing.Size(24, 16);
			this.button_Before.TabIndex = 30;
			this.button_Before.Text = "<<";
			this.button_Before.Click += new System.EventHandler(this.button_Before_Click);
			// 
			// groupBox3
			// 
			this.groupBox3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox3.BackgroundImage")));
			this.groupBox3.Controls.Add(this.label9);
			this.groupBox3.Controls.Add(this.label8);
			this.groupBox3.Controls.Add(this.textStaName2);
			this.groupBox3.Controls.Add(this.textStaName1);
			this.groupBox3.Controls.Add(this.label1);
			this.groupBox3.Controls.Add(this.label6);
			this.groupBox3.Controls.Add(this.cbMaxTemperatureStations);
			this.groupBox3.Controls.Add(this.label4);
			this.groupBox3.Controls.Add(this.label5);
			this.groupBox3.Controls.Add(this.cbMinTemperatureStations);
			this.groupBox3.Controls.Add(this.txtMinTemperature);
			this.groupBox3.Controls.Add(this.label3);
			this.groupBox3.Controls.Add(this.txtMaxTemperature);
			this.groupBox3.Controls.Add(this.label2);
			this.groupBox3.ForeColor = System.Drawing.Color.RoyalBlue;
			this.groupBox3.Location = new System.Drawing.Point(0, 440);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(536, 128);
			this.groupBox3.TabIndex = 25;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "全站数据统计分析";
			// 
			// label9
			// 
			this.label9.ForeColor = System.Drawing.Color.Black;
			this.label9.Location = new System.Drawing.Point(136, 88);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(40, 23);
			this.label9.TabIndex = 18;
			this.label9.Text = "℃";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label8
			// 
			this.label8.ForeColor = System.Drawing.Color.Black;
			this.label8.Location = new System.Drawing.Point(136, 24);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(40, 23);
			this.label8.TabIndex = 17;
			this.label8.Text = "℃";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textStaName2
			// 
			this.textStaName2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(128)));
			this.textStaName2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.textStaName2.ForeColor = System.Drawing.Color.Black;
			this.textStaName2.Location = new System.Drawing.Point(344, 88);
			this.textStaName2.Name = "textStaName2";
			this.textStaName2.ReadOnly = true;
			this.textStaName2.Size = new System.Drawing.Size(160, 21);
			this.textStaName2.TabIndex = 16;
			this.textStaName2.Text = "－";
			this.textStaName2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// textStaName1
			// 
			this.textStaName1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(128)));
			this.textStaName1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.textStaName1.ForeColor = System.Drawing.Color.Black;
			this.textStaName1.Location = new System.Drawing.Point(344, 24);
			this.textStaName1.Name = "textStaName1";
			this.textStaName1.ReadOnly = true;
			this.textStaName1.Size = new System.Drawing.Size(160, 21);
			this.textStaName1.TabIndex = 15;
			this.textStaName1.Text = "－";
			this.textStaName1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(312, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 23);
			this.label1.TabIndex = 14;
			this.label1.Text = "站名";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label6
			// 
			this.label6.ForeColor = System.Drawing.Color.Black;
			this.label6.Location = new System.Drawing.Point(312, 88);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(32, 23);
			this.label6.TabIndex = 13;
			this.label6.Text = "站名";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cbMaxTemperatureStations
			// 
			this.cbMaxTemperatureStations.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(128)));
			this.cbMaxTemperatureStations.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbMaxTemperatureStations.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.cbMaxTemperatureStations.ForeColor = System.Drawing.Color.Black;
			this.cbMaxTemperatureStations.Location = new System.Drawing.Point(216, 24);
			this.cbMaxTemperatureStations.Name = "cbMaxTemperatureStations";
			this.cbMaxTemperatureStations.Size = new System.Drawing.Size(80, 20);
			this.cbMaxTemperatureStations.TabIndex = 12;
			this.cbMaxTemperatureStations.SelectedIndexChanged += new System.EventHandler(this.cbMaxTemperatureStations_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.ForeColor = System.Drawing.Color.Black;
			this.label4.Location = new System.Drawing.Point(184, 24);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(40, 23);
			this.label4.TabIndex = 10;
			this.label4.Text = "站号";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label5
			// 
			this.label5.ForeColor = System.Drawing.Color.Black;
			this.label5.Location = new System.Drawing.Point(184, 88);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(32, 23);
			this.label5.TabIndex = 9;
			this.label5.Text = "站号";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cbMinTemperatureStations
			// 
			this.cbMinTemperatureStations.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(128)));
			this.cbMinTemperatureStations.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbMinTemperatureStations.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.cbMinTemperatureStations.ForeColor = System.Drawing.Color.Black;
			this.cbMinTemperatureStations.Location = new System.Drawing.Point(216, 88);
			this.cbMinTemperatureStations.Name = "cbMinTemperatureStations";
			this.cbMinTemperatureStations.Size = new System.Drawing.Size(80, 20);
			this.cbMinTemperatureStations.TabIndex = 11;
			this.cbMinTemperatureStations.SelectedIndexChanged += new System.EventHandler(this.cbMinTemperatureStations_SelectedIndexChanged);
			// 
			// txtMinTemperature
			// 
			this.txtMinTemperature.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(128)));
			this.txtMinTemperature.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.txtMinTemperature.ForeColor = System.Drawing.Color.Black;
			this.txtMinTemperature.Location = new System.Drawing.Point(88, 88);
			this.txtMinTemperature.Name = "txtMinTemperature";
			this.txtMinTemperature.ReadOnly = true;
			this.txtMinTemperature.Size = new System.Drawing.Size(48, 21);
			this.txtMinTemperature.TabIndex = 8;
			this.txtMinTemperature.Text = "－";
			this.txtMinTemperature.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label3
			// 
			this.label3.ForeColor = System.Drawing.Color.Black;
			this.label3.Location = new System.Drawing.Point(32, 88);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(68, 23);
			this.label3.TabIndex = 7;
			this.label3.Text = "最低温度";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtMaxTemperature
			// 
			this.txtMaxTemperature.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.txtMaxTemperature.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(128)));
			this.txtMaxTemperature.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.txtMaxTemperature.ForeColor = System.Drawing.Color.Black;
			this.txtMaxTemperature.Location = new System.Drawing.Point(88, 24);
			this.txtMaxTemperature.Name = "txtMaxTemperature";
			this.txtMaxTemperature.ReadOnly = true;
			this.txtMaxTemperature.Size = new System.Drawing.Size(48, 21);
			this.txtMaxTemperature.TabIndex = 6;
			this.txtMaxTemperature.Text = "－";
			this.txtMaxTemperature.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label2
			// 
			this.label2.ForeColor = System.Drawing.Color.Black;
			this.label2.Location = new System.Drawing.Point(32, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(69, 23);
			this.label2.TabIndex = 5;
			this.label2.Text = "最高温度";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// timerDraw
			// 
			this.timerDraw.Enabled = true;
			this.timerDraw.AutoReset = false;
			this.timerDraw.Interval = 500;
			this.timerDraw.SynchronizingObject = this;
			this.timerDraw.Elapsed += new System.Timers.ElapsedEventHandler(this.timerDraw_Elapsed);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label_Status);
			this.panel1.Controls.Add(this.progressBar1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 614);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(1028, 24);
			this.panel1.TabIndex = 26;
			// 
			// label_Status
			// 
			this.label_Status.Location = new System.Drawing.Point(8, 8);
			this.label_Status.Name = "label_Status";
			this.label_Status.Size = new System.Drawing.Size(216, 24);
			this.label_Status.TabIndex = 25;
			this.label_Status.Text = "绘制完成";
			// 
			// progressBar1
			// 
			this.progressBar1.AccessibleRole = System.Windows.Forms.AccessibleRole.Indicator;
			this.progressBar1.Location = new System.Drawing.Point(232, 1);
			this.progressBar1.Maximum = 24;
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(768, 20);
			this.progressBar1.Step = 1;
			this.progressBar1.TabIndex = 24;
			this.progressBar1.Visible = false;
			// 
			// FormAllTemperature
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(1028, 638);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox2);
			this.MaximizeBox = false;
			this.Name = "FormAllTemperature";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "全站温度曲面分析 - [CAWSAnyWhere Apply]";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormAllTemperature_Closing);
			this.Load += new System.EventHandler(this.FormAllTemperature_Load);
			this.groupBox4.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.timerDraw)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		
		/// <summary>
		/// Checking this option restores the orthogonal view. Unchecking it re-enables the three
		/// view options.
		/// </summary>
		private void radioButton_Normal_CheckedChanged(object sender, System.EventArgs e)
		{
			if(radioButton_Normal.Checked==true)
			{
				tChart1.Aspect.Orthogonal=true;
			}
			else
			{
				radioButton_Ping.Enabled=true;
				radioButton_Fu.Enabled=true;
				radioButton_Ce.Enabled=true;
			}
		}

		private void checkBoxNormal_CheckedChanged(object sender, System.EventArgs e)
		{
		}
		/// <summary>
		/// Runs on the form thread through Invoke. Every exit path re-enables the draw button,
		/// hides the progress bar and clears threadStat, so a new draw can start afterwards.
		/// </summary>
		private void DrawAllTemperature()
		{
			// Resets the style list to the solid surface before the old series is replaced; the
			// new series below starts with its default frame settings.
			comboBox_List.SelectedIndex=0;
			if(surface1!=null)
				surface1.Dispose();
			// A fresh series is created on every draw so points from the previous hour do not mix
			// in. Its settings repeat the designer values.
			surface1=new Steema.TeeChart.Styles.Surface();
			tChart1.Series.Add(surface1);
			surface1.Brush.Color = System.Drawing.Color.Red;
			surface1.PaletteMin = 0;
			surface1.PaletteStep = 0;
			surface1.StartColor =System.Drawing.Color.FromArgb(((System.Byte)(254)), ((System.Byte)(192)), ((System.Byte)(64)), ((System.Byte)(0)));
			surface1.Title = "surface1";
			surface1.UseColorRange = false;
			surface1.UsePalette = true;
			surface1.XValues.DataMember = "X";
			surface1.YValues.DataMember = "Y";
			surface1.ZValues.DataMember = "Z";
			label_Status.Text="正在准备绘制.....";
			// An empty result means there is no temperature grid for dt. The method then stops and
			// leaves the chart as it was.
			string strGrid=XGlobal.CreateGRDFile("T",dt);
			if(strGrid=="")
			{
				label_Status.Text="您要统计的温度数据不存在!";
				progressBar1.Value = 24;
				progressBar1.Refresh();
				progressBar1.Visible=false;
				button_Ok.Enabled=true;
				threadStat=null;
				return;
			}
			StringReader sr = null;
			try
			{
				sr = new StringReader(strGrid);
				int i=0;
				label_Status.Text="绘制进行中.....";
				progressBar1.Value = 2;
				string sour = sr.ReadLine();
				while(sour!=null)
				{
					string str=sour.Trim();
					if(i==0)
						TempOpernElement.TempStrName=str;
					else if(i==1)
					{
						TempOpernElement.TempOpernX=Convert.ToInt32(str.Substring(0,str.IndexOf(" ")));
						TempOpernElement.TempOpernY=Convert.ToInt32(str.Substring(str.IndexOf(" ")+1));
						TempOpernElement.TempOpernValue=new float[TempOpernElement.TempOpernY,TempOpernElement.TempOpernX];
					}
					else if(i==2)
					{
						// The first number of each pair is stored as the maximum and the second as
						// the minimum.
						TempOpernElement.TempOpernX_Max=(float)Convert.ToDouble(str.Substring(0,str.IndexOf(" ")));
						TempOpernElement.TempOpernX_Min=(float)Convert.ToDouble(str.Substring(str.IndexOf(" ")+1));
					}
					else if(i==3)
					{
						TempOpernElement.TempOpernY_Max=(float)Convert.ToDouble(str.Substring(0,str.IndexOf(" ")));
						TempOpernElement.TempOpernY_Min=(float)Convert.ToDouble(str.Substring(str.IndexOf(" ")+1));
					}
					else if(i==4)
					{
						TempOpernElement.TempOpernMaxValue=(float)Convert.ToDouble(str.Substring(0,str.IndexOf(" ")));
						TempOpernElement.TempOpernMinValue=(float)Convert.ToDouble(str.Substring(str.IndexOf(" ")+1));
					}
					else
					{

						string sInt=str;
						for(int t=1;t<=TempOpernElement.TempOpernX;t++)
						{
							int j=sInt.IndexOf(" ");
							string stemp="";
							if(j==-1)
							{
								stemp=sInt;
							}
							else
							{
								stemp=sInt.Substring(0,j);
							}
							// Data line i fills row i-5. Only the first TempOpernX tokens are
							// read, and extra tokens are ignored. A short line repeats its last
							// token, because IndexOf returns -1 and Substring(0) keeps the whole
							// string.
							TempOpernElement.TempOpernValue[i-5,t-1]=(float)Convert.ToDouble(stemp);
							sInt=sInt.Substring(sInt.IndexOf(" ")+1);
						}
					}
					sour=sr.ReadLine();
					i++;
				}
				progressBar1.Value = 4;
				tChart1.Chart.Header.Text="全站"+String.Format("{0:yyyy年MM月dd HH}",dtp_sd.Value) +"时 温度曲面分析(单位:℃)";
			}
			catch{}
			finally
			{
				if(sr != null)
				{
					sr.Close();
				}
			}
			try
			{
				// The axis spacing is the km resolution chosen in comboBox_DataAssi. Worked
				// example: 45 columns at 5 km give a step of 4 and labels 0km, 20km, … 220km at
				// indices 0, 4, … 44.
				int resolution=ElementsField.DZXParams.nResolution[0];
				int NumBorder_X=TempOpernElement.TempOpernX/10;
				// The step is never below 1, so grids narrower than 10 cells still get a label on
				// every index and the loop cannot stall.
				if (NumBorder_X<1)
					NumBorder_X=1;
				tChart1.Axes.Bottom.Labels.Items.Clear();
				tChart1.Axes.Depth.Labels.Items.Clear();
				for(int i=0;i<=TempOpernElement.TempOpernX;i=i+NumBorder_X)
				{
					tChart1.Axes.Bottom.Labels.Items.Add(i,i*resolution+"km");
				}
				int NumBorder_Y=TempOpernElement.TempOpernY/10;
				if (NumBorder_Y<1)
					NumBorder_Y=1;
				for(int i=0;i<=TempOpernElement.TempOpernY;i=i+NumBorder_Y)
				{
					tChart1.Axes.Depth.Labels.Items.Add(i,i*resolution+"km");
				}
			}
			catch{}
			int iCountY=TempOpernElement.TempOpernY;
			int iCountX=TempOpernElement.TempOpernX;
			// BeginUpdate and EndUpdate bracket the bulk add so the chart redraws once. EndUpdate
			// sits in finally so a bad cell cannot leave the series suspended.
			surface1.Clear();
			surface1.BeginUpdate();
			surface1.Clear();
			progressBar1.Value = 6;
			try
			{
				for(int i=iCountY-1;i>=0;i--)
				{
					// The bar moves by one per row. On reaching 20 it drops back to 10, so it
					// keeps cycling below the maximum of 24 until drawing ends.
					if (progressBar1.Value++ >= 20)
					{
						progressBar1.Value = 10;
					}
					progressBar1.Refresh();
					for(int j=0;j<iCountX;j++)
					{
						float fValue=TempOpernElement.TempOpernValue[i,j];
						// The column becomes X, the row becomes depth, and the stored value
						// divided by 10 becomes height. For example, a cell of 235 is plotted at
						// 23.5.
						surface1.Add(j,fValue/10,i);
					}
				}
			}
			catch
			{}
			finally
			{
				surface1.EndUpdate();
			}
			tChart1.Refresh();
			tChart1.BringToFront();
			surface1.Visible=true;
			string strIDSum="";
			for(int i=0;i<clg.Count;i++)
			{
				for(int j=0;j<clg[i].Count;j++)
				{
					// Builds a quoted ID list such as 'A','B','C' for the query. The comma is
					// skipped only after the last station of the last group.
					if(i==clg.Count-1&&j==clg[i].Count-1)
					{
						strIDSum=strIDSum+"'"+clg[i][j].ccpProperty.ID+"'";
					}
					else
					{
						strIDSum=strIDSum+"'"+clg[i][j].ccpProperty.ID+"',";
					}
				}
			}
			try
			{
				es=new ElementStatistic();
				m_AllElement=es.GetAllStationsTemperatureStatistic(dtp_sd.Value.ToString(),strServerName,strPort,strUserName,strPassword,strDataBase,strIDSum);
				
				this.txtMaxTemperature.Text=m_AllElement[0].ElementValue;

				// Binding the ID lists fills the station combos. Their selection handlers then
				// look up and show the matching station names.
				this.cbMaxTemperatureStations.DataSource=m_AllElement[1].ElementValue.Split(',');
				this.txtMinTemperature.Text=m_AllElement[2].ElementValue;
				this.cbMinTemperatureStations.DataSource=m_AllElement[3].ElementValue.Split(',');
			}
			catch
			{}
			label_Status.Text="绘制完成";
			button_Ok.Enabled=true;
			progressBar1.Value = 24;
			progressBar1.Refresh();
			progressBar1.Visible=false;
			threadStat=null;
		}

		/// <summary>
		/// Starts the view at the current whole hour. The statistic range defaults to one month
		/// back plus one hour, up to 20:00 today.
		/// </summary>
		private void FormAllTemperature_Load(object sender, System.EventArgs e)
		{
			System.DateTime dtNow=DateTime.Now;
			dtNow = new DateTime(dtNow.Year, dtNow.Month, dtNow.Day, dtNow.Hour, 0, 0, 0);
			this.dtp_sd.Value = dtNow;
			this.dateTimeEnd.Value = new DateTime(dtNow.Year, dtNow.Month, dtNow.Day, 20, 0, 0, 0);
			DateTime dtStart;
			dtStart=dtNow.AddMonths(-1);
			dtStart=dtStart.AddHours(1);
			this.dateTimeStart.Value=dtStart;
			tChart1.Chart.Header.Text="全站温度曲面分析";//显示的图形标题
			dt=dtNow;
			iHour=dt.Hour;
			// Positions the scroll bar for the current hour by the mapping in Go. For example,
			// 10:00 gives position 13, and 22:00 gives position 1.
			if(dt.Hour>21)
			{
				hsbDay.Value=23-dt.Hour;
			}
			else
			{
				hsbDay.Value=dt.Hour+3;
			}
			comboBox_DataAssi.Text= ElementsField.DZXParams.nResolution[0].ToString();
			tChart1.Chart.Header.Color=System.Drawing.Color.RoyalBlue;

			try
			{			
				// Overlays a static image on the result list until the first range statistic
				// replaces it. Load errors are ignored, so the list simply shows empty.
				string strPath=XGlobal.GetAppPath()+"Cache\\AllFI\\Stat.htimg";
				imageCtrl = new ShowImageCtrl.ShowImageCtrl();
				imageCtrl.Enabled = true;
				imageCtrl.Location = new System.Drawing.Point(2, 3);
				imageCtrl.Name = "flash";
				imageCtrl.Size = new System.Drawing.Size(324, 76);
				imageCtrl.TabIndex = 3;
				lstViewSixElementsResult.Controls.Add(imageCtrl);
				imageCtrl.LoadFlashFile(strPath);
				imageCtrl.BringToFront();
			}
			catch
			{}
		}
		private int GetDayCount(DateTime dtTemp)
		{
			return(System.DateTime.DaysInMonth(dtTemp.Year,dtTemp.Month));
		}
		/// <summary>
		/// Sets the scroll-bar range from 0 to one more than the number of days in dt's month.
		/// </summary>
		private void ChangeDateScroll()
		{
			hsbDay.Minimum =0;
			hsbDay.Maximum=this.GetDayCount(dt)+1;
		}

		private void hsbDateTime_ValueChanged(object sender, System.EventArgs e)
		{
			Go();
		}
		/// <summary>
		/// Turns the scroll position into an hour on dt's day. Positions 4 to 23 mean position
		/// minus 3, so 10 gives 07:00. Positions 0 to 3 give 21:00 to 24:00 while the previous hour
		/// is later than the position; otherwise they subtract 3 and can fall into the previous
		/// day.
		/// </summary>
		private void Go()
		{
			if(hsbDay.Value<0)
			{
				// Out-of-range positions wrap around. Assigning Value raises ValueChanged again,
				// so Go runs once more with the wrapped value.
				hsbDay.Value=23;
			}
			else if(hsbDay.Value>=0&&hsbDay.Value<=3)
			{
				if(iHour-hsbDay.Value>0)
				{
					System.DateTime dtNextDate=new DateTime(dt.Year,dt.Month,dt.Day,0,0,0);
					dt=dtNextDate.AddHours(hsbDay.Value+21);
				}
				else
				{
					System.DateTime dtNextDate=new DateTime(dt.Year,dt.Month,dt.Day,0,0,0);
					dt=dtNextDate.AddHours(hsbDay.Value-3);
				}
			}
			else if(hsbDay.Value>=4&&hsbDay.Value<=23)
			{
				System.DateTime dtNextDate=new DateTime(dt.Year,dt.Month,dt.Day,0,0,0);
				dt=dtNextDate.AddHours(hsbDay.Value-3);
			}
			else if(hsbDay.Value>23)
			{
				hsbDay.Value=0;
			}
			iHour=dt.Hour;
			es=new ElementStatistic();
			dt=new DateTime(dt.Year,dt.Month,dt.Day,dt.Hour,0,0,0);
			// Writing the picker fires dtp_sd_ValueChanged, which copies the same value back into
			// dt.
			dtp_sd.Value=dt;
		}

		// 绘图在窗体线程上进行, 界面控件只由窗体线程读写
		private void DrawOnFormThread()
		{
			// Invoke blocks this worker until the draw finishes on the form thread. The thread
			// itself only waits.
			this.Invoke(new MethodInvoker(DrawAllTemperature));
		}

		private void RunTheThread()
		{
			// Only one drawing thread is kept. A previous one is aborted, and any error from that
			// is ignored.
			if(threadStat!=null)
			{
				try{threadStat.Abort();threadStat=null;}catch{}
			}
			threadStat=new Thread(new ThreadStart(DrawOnFormThread));
			threadStat.Start();
		}

		private void timerDraw_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
		}

		/// <summary>
		/// Fixed camera presets. The side view uses rotation 270 and elevation 360, the level view
		/// 360 and 360, and the top view 360 and 270. Each preset clears the default option and
		/// enables mouse rotation.
		/// </summary>
		private void radioButton_Ce_CheckedChanged(object sender, System.EventArgs e)
		{
			if(radioButton_Ce.Checked)
			{
				tChart1.Aspect.Orthogonal=false;
				rotate1.Active=true;
				radioButton_Normal.Checked=false;
				tChart1.Aspect.Rotation=270;
				tChart1.Aspect.Zoom=100;
				tChart1.Aspect.Elevation=360;
			}
			surface1.RefreshSeries();
		}
		private void radioButton_Ping_CheckedChanged(object sender, System.EventArgs e)
		{
			if(radioButton_Ping.Checked)
			{
				tChart1.Aspect.Orthogonal=false;
				rotate1.Active=true;
				radioButton_Normal.Checked=false;
				tChart1.Aspect.Rotation=360;
				tChart1.Aspect.Zoom=100;
				tChart1.Aspect.Elevation=360;
			}

		}

		private void radioButton_Fu_CheckedChanged(object sender, System.EventArgs e)
		{
			if(radioButton_Fu.Checked)
			{
				tChart1.Aspect.Orthogonal=false;
				rotate1.Active=true;
				radioButton_Normal.Checked=false;
				tChart1.Aspect.Rotation=360;
				tChart1.Aspect.Zoom=100;
				tChart1.Aspect.Elevation=270;
			}
		}

		private void comboBox_List_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			switch(comboBox_List.SelectedIndex)
			{
				// Index 0 is a solid surface with grid lines and 1 is solid without lines. Indexes
				// 2 and 3 set only the flags shown, so the other flag keeps its earlier state.
				case 0:
					surface1.WireFrame=false;
					surface1.DotFrame=false;
					surface1.Pen.Visible=true;
					break;
				case 1:
					surface1.WireFrame=false;
					surface1.DotFrame=false;
					surface1.Pen.Visible=false;
					break;
				case 2:
					surface1.WireFrame=true;
					surface1.Pen.Visible=true;
					break;
				case 3:
					surface1.DotFrame=true;
					break;
			}
		}

		private void checkBox_Wall_CheckedChanged(object sender, System.EventArgs e)
		{
			// A checked box hides the chart walls, and an unchecked box shows them. The caption is
			// the same in both branches.
			if (checkBox_Wall.Checked==true)
			{
				checkBox_Wall.Text="背景墙";
				tChart1.Chart.Walls.Visible=false;
			}
			else
			{
				checkBox_Wall.Text="背景墙";
				tChart1.Chart.Walls.Visible=true;
			}
		}

		/// <summary>
		/// Moves the viewed hour by one whole day and pushes it to the picker; the chart redraws
		/// only on the next click of the draw button.
		/// </summary>
		private void button_Before_Click(object sender, System.EventArgs e)
		{
			dt=dt.AddDays(-1);
			this.dtp_sd.Value=dt;
		}

		private void button_Next_Click(object sender, System.EventArgs e)
		{
			dt=dt.AddDays(1);
			this.dtp_sd.Value=dt;
		}

		/// <summary>
		/// The playback panel and control are created once, on the first click, and are reused
		/// afterwards. Sending the chart back shows them while drawing runs; DrawAllTemperature
		/// brings the chart to the front when it finishes.
		/// </summary>
		private void button_Ok_Click(object sender, System.EventArgs e)
		{
			button_Ok.Enabled=false;
			progressBar1.Value = 0;
			progressBar1.Refresh();
			progressBar1.Visible=true;
			if (panelShow==null)
			{
				try
				{
					panelShow = new System.Windows.Forms.Panel();
					panelShow.Location = new System.Drawing.Point(10, 18);
					panelShow.Name = "panelShow";
					panelShow.Size = new System.Drawing.Size(980, 364);
					panelShow.TabIndex = 1;
					groupBox1.Controls.Add(panelShow);
				}
				catch
				{}
			}
			if(flash==null)
			{
				try
				{
					string strPath=XGlobal.GetAppPath()+"Cache\\AllFI\\AllTemp.draletia";
					string strFlashPath=XGlobal.GetAppPath()+"Cache\\AllFI\\AllTemp.f";
					flash = new PlayFlashCtrl();
					flash.Enabled = true;
					flash.Location = new System.Drawing.Point(0, 0);
					flash.Name = "flash";
					flash.Size = new System.Drawing.Size(979, 363);
					flash.TabIndex = 2;
					panelShow.Controls.Add(flash);
					flash.LoadFlashFile(strPath,strFlashPath);
				}
				catch
				{}
			}
			tChart1.SendToBack();
			RunTheThread();
		}

		/// <summary>
		/// Stops any running draw thread, then releases the playback control, its panel and the
		/// chart before the form closes.
		/// </summary>
		private void FormAllTemperature_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(threadStat!=null)
			{
				try
				{
					threadStat.Abort();
					threadStat=null;
				}
				finally
				{
					threadStat=null;
				}
			}
			if(flash!=null)
			{
				flash.Dispose();
			}
			if(panelShow!=null)
			{
				panelShow.Dispose();				
			}
			if(tChart1!=null)
			{
				try
				{
					tChart1.Dispose();
				}
				catch
				{}
			}
		}

		private void dtp_sd_ValueChanged(object sender, System.EventArgs e)
		{
			dt=dtp_sd.Value;
		}

		private void cbMaxTemperatureStations_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			GenerateIDTxt(this.cbMaxTemperatureStations.Text.Trim(),0);
		}
		private void cbMinTemperatureStations_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			GenerateIDTxt(this.cbMinTemperatureStations.Text.Trim(),1);

		}

		private void btnStartConditionStatistic_Click(object sender, System.EventArgs e)
		{
			// A start later than the end is rejected. The start is reset to the end date and no
			// query runs.
			if(this.dateTimeStart.Value>this.dateTimeEnd.Value)
			{
				MessageBox.Show("起始时间不能大于结束时间");
				dateTimeStart.Value=dateTimeEnd.Value;
				return;
			}
			progressBar2.Value = 0;
			try
			{
				if(es==null)
					es=new ElementStatistic();
				// The query writes its rows into the list view and advances progressBar2 itself.
				// The image overlay is then removed for good, so the list stays in front.
				es.GetAllQueryCustomStatistic(lstViewSixElementsResult, progressBar2
					, 2,this.dateTimeStart.Value.ToString(),this.dateTimeEnd.Value.ToString(),strServerName,strPort,strUserName,strPassword,strDataBase);
				if(imageCtrl!=null)
				{
					imageCtrl.Refresh();
					imageCtrl.Dispose();
					imageCtrl=null;
				}
				lstViewSixElementsResult.BringToFront();
				lstViewSixElementsResult.Refresh();
			}
			catch{}
		}
		/// <summary>
		/// Mode 1 writes the name for the lowest-temperature station; any other mode writes the
		/// highest. All groups are scanned, so with duplicate IDs the last match wins. An ID with
		/// no match leaves the box unchanged.
		/// </summary>
		public void GenerateIDTxt(string CataID,int mode)
		{
			
			if(mode==1)
			{
				for(int i = 0; i < clg.Count; i ++)
				{
					for(int j = 0; j < clg[i].Count; j ++)
					{
						if(clg[i][j].ccpProperty.ID==CataID)
						{
							textStaName2.Text=clg[i][j].ccpProperty.Name;
						}
					}
				}
			}
			else
			{
				for(int i = 0; i < clg.Count; i ++)
				{
					for(int j = 0; j < clg[i].Count; j ++)
					{
						if(clg[i][j].ccpProperty.ID==CataID)
						{
							textStaName1.Text=clg[i][j].ccpProperty.Name;
						}
					}
				}
			}
		}

		private void comboBox_DataAssi_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Stores the chosen km resolution in the shared parameters and saves them to their XML
			// file. The next draw uses it for the axis labels.
			ElementsField.DZXParams.nResolution[0]= Convert.ToInt32(this.comboBox_DataAssi.Text.Trim());
			ElementsField.DZXParams.SaveToFile(ElementsField.DZXParams.GetXMLFileName());
		}

		
	}

}
