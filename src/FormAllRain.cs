/*
 * A Windows Forms window that draws station-wide rainfall grids as a TeeChart surface or tower
 * series and fills rainfall-level counts and custom statistics from the database. The user picks
 * an hour with the scroll bar, the hour picker or the day buttons, and all of these keep the
 * shared field dt in step. The draw button resets the chart series and starts a worker thread,
 * which only marshals DrawAllRain back onto the form thread. DrawAllRain fetches grid text from
 * XGlobal.CreateGRDFile, parses it into TempOpernElement, labels the axes and plots the points. It
 * then queries level counts for every station in clg. The condition-statistics button fills the
 * result list for the chosen date range.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using PlayFlash;
using Steema.TeeChart;
using Steema.TeeChart.Styles;
namespace CAWSAnyWhereServer
{
	/// <summary>
	/// 全站雨量峰值图分析窗体。
	/// </summary>
	public class FormAllRain : FormCAWSAWSBase
	{
		/// <summary>
		/// The six connection settings are trimmed copies taken from XServerParam when the form
		/// object is built. They are passed unchanged to each ElementStatistic query, so later
		/// changes to XServerParam do not reach a form that is already open.
		/// </summary>
		string strServerName = XServerParam.DBServer.Trim();
		string strtabname = XServerParam.DBTableName.Trim();
		string strPort = XServerParam.DBPort.Trim();
		string strUserName = XServerParam.DBUserName.Trim();
		string strPassword = XServerParam.DBPassword.Trim();
		string strDataBase = XServerParam.DBName.Trim();
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.DateTimePicker dateTimeEnd;
		private System.Windows.Forms.Label labStart;
		private System.Windows.Forms.DateTimePicker dateTimeStart;
		private System.Windows.Forms.GroupBox groupBox1;
		private Steema.TeeChart.TChart tChart1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.HScrollBar hsbDay;
		private System.Windows.Forms.DateTimePicker dtp_sd;
		private System.Windows.Forms.Button button1_Temperature;
		private System.Windows.Forms.GroupBox groupBox3;
		private Steema.TeeChart.Tools.Rotate rotate1;
		/// <summary>
		/// The hour currently chosen for drawing. Go, the two day buttons and the picker handler
		/// all write it, and DrawAllRain reads it as the end of every accumulation window except
		/// the any-time one.
		/// </summary>
		private System.DateTime dt;
		/// <summary>
		/// Statistics helper. Go and DrawAllRain replace it with a new instance; the condition
		/// statistic button creates one only while it is still null.
		/// </summary>
		private ElementStatistic es = null;
		/// <summary>
		/// The worker started by RunTheThread. DrawAllRain clears it when it finishes or leaves
		/// early, and RunTheThread and the Closing handler abort it if it is still set.
		/// </summary>
		private System.Threading.Thread threadStat = null;
		/// <summary>
		/// Holds the last parsed grid: name, column and row counts, the paired ranges and the value
		/// matrix. The axis-labelling and plotting steps read these values.
		/// </summary>
		private OpernElement TempOpernElement;
		private System.Windows.Forms.RadioButton radioButton_Ping;
		private System.Windows.Forms.RadioButton radioButton_Fu;
		private System.Windows.Forms.RadioButton radioButton_Ce;
		private System.Windows.Forms.CheckBox checkBox_Wall;
		/// <summary>
		/// Hour of dt after the last Go. Go compares a scroll value of 0 to 3 against it to decide
		/// which day that value belongs to.
		/// </summary>
		private int iHour;
		private System.Windows.Forms.Button button_Next;
		private System.Windows.Forms.Button button_Before;
		private System.Windows.Forms.Button button_Ok;
		private Surface surface1;
		private Tower tower1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtRainTwoLevel;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.TextBox txtRainThreeLevel;
		private System.Windows.Forms.TextBox txtRainOneLevel;
		private System.Windows.Forms.Label lblDateTime2;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.TextBox txtRainFiveLevel;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.TextBox txtRainSixLevel;
		private System.Windows.Forms.TextBox txtRainFourLevel;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label_Status;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.ProgressBar progressBar2;
		private System.Windows.Forms.Button btnStartConditionStatistic;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.ListView lstViewSixElementsResult;

		/// <summary>
		/// Station groups handed in by the caller. DrawAllRain walks every group to build the
		/// quoted ID list for the level statistics.
		/// </summary>
		private XClientsListGroups clg;
        /// <summary>
        /// flash and panelShow are created on the first draw click and disposed on closing.
        /// imageCtrl is created in Load and disposed once condition statistics are shown.
        /// </summary>
        private PlayFlashCtrl flash;
        private ShowImageCtrl.ShowImageCtrl imageCtrl;
        private System.Windows.Forms.Panel panelShow;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox comboBox_DataAssi;
        private System.Windows.Forms.RadioButton radio_3;
        private System.Windows.Forms.RadioButton radio_6;
        private System.Windows.Forms.RadioButton radio_12;
        private System.Windows.Forms.RadioButton radio_24;
        private System.Windows.Forms.RadioButton radio_1;
        private System.Windows.Forms.RadioButton radioButton_Normal;
        private System.Windows.Forms.RadioButton radio_AnyTime;
        private System.Windows.Forms.ComboBox comboBox_Sty;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		public FormAllRain(XClientsListGroups ClientsGroups,System.Windows.Forms.Control ctl)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			// The registry key removal runs on each construction of the form, and any failure,
			// such as a missing key or missing rights, is swallowed.
			try
			{
				Microsoft.Win32.Registry.ClassesRoot.DeleteSubKeyTree("\\CLSID\\{ED6227D7-889F-483E-AEF4-C090D24BFEE1}");
			}
			catch
			{
			}
			// At construction the drop-down list has no selected item, so its Text is empty and
			// the else branch builds tower1. That is why tower1 is non-null when it is hidden
			// further down; Load selects the first style later.
			if(comboBox_Sty.Text=="曲面图")
			{
				surface1 = new Steema.TeeChart.Styles.Surface();
				this.tChart1.Series.Add(this.surface1);
				surface1.Brush.Color = Color.Red;
				surface1.PaletteMin = 0;
				surface1.PaletteStep = 0;
				surface1.StartColor =Color.FromArgb(((System.Byte) (254)), ((System.Byte) (192)), ((System.Byte) (64)), ((System.Byte) (0)));
				surface1.Title = "surface1";
				surface1.UseColorRange = false;
				surface1.UsePalette = true;
				surface1.XValues.DataMember = "X";
				surface1.YValues.DataMember = "Y";
				surface1.ZValues.DataMember = "Z";
			}
			else
			{
				tower1 =new Tower();
				this.tChart1.Series.Add(this.tower1);
				this.tower1.Brush.Color = System.Drawing.Color.Red;
				this.tower1.Origin = 0;
				this.tower1.PaletteMin = 0;
				this.tower1.PaletteStep = 0;
				this.tower1.PercentWidth = 70;
				this.tower1.StartColor = Color.FromArgb(((System.Byte) (254)), ((System.Byte) (255)), ((System.Byte) (128)), ((System.Byte) (0)));
				this.tower1.Title = "tower1";
				this.tower1.TowerStyle =  Steema.TeeChart.Styles.TowerStyles.Pyramid;
				this.tower1.XValues.DataMember = "X";
				this.tower1.YValues.DataMember = "Y";
				this.tower1.ZValues.DataMember = "Z";
			}
			
			
			
			XGlobal.SetAllBackground((Control)this,this.BackgroundImage);

			this.clg=ClientsGroups;
			if(ctl!=null)
			{
				// The form takes ctl's size and places itself at ctl's top-left corner in screen
				// coordinates. This works because StartPosition was set to Manual during
				// InitializeComponent.
				this.Bounds=new Rectangle(ctl.PointToScreen(new Point(0,0)),ctl.Size);
			}
			// The chart starts in the flat orthogonal view with the rotate tool off, which matches
			// the initial-state radio button that the designer checks.
			this.tChart1.Aspect.Orthogonal=true;
			this.rotate1.Active=false;
			this.tower1.Visible=false;
		
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAllRain));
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
            this.rotate1 = new Steema.TeeChart.Tools.Rotate();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.comboBox_Sty = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.comboBox_DataAssi = new System.Windows.Forms.ComboBox();
            this.button_Ok = new System.Windows.Forms.Button();
            this.checkBox_Wall = new System.Windows.Forms.CheckBox();
            this.radioButton_Ce = new System.Windows.Forms.RadioButton();
            this.radioButton_Fu = new System.Windows.Forms.RadioButton();
            this.radioButton_Ping = new System.Windows.Forms.RadioButton();
            this.hsbDay = new System.Windows.Forms.HScrollBar();
            this.dtp_sd = new System.Windows.Forms.DateTimePicker();
            this.button1_Temperature = new System.Windows.Forms.Button();
            this.button_Next = new System.Windows.Forms.Button();
            this.button_Before = new System.Windows.Forms.Button();
            this.radioButton_Normal = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label24 = new System.Windows.Forms.Label();
            this.txtRainFiveLevel = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.txtRainSixLevel = new System.Windows.Forms.TextBox();
            this.txtRainFourLevel = new System.Windows.Forms.TextBox();
            this.txtRainTwoLevel = new System.Windows.Forms.TextBox();
            this.txtRainThreeLevel = new System.Windows.Forms.TextBox();
            this.txtRainOneLevel = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.lblDateTime2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label_Status = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.radio_AnyTime = new System.Windows.Forms.RadioButton();
            this.radio_24 = new System.Windows.Forms.RadioButton();
            this.radio_12 = new System.Windows.Forms.RadioButton();
            this.radio_6 = new System.Windows.Forms.RadioButton();
            this.radio_3 = new System.Windows.Forms.RadioButton();
            this.radio_1 = new System.Windows.Forms.RadioButton();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox6.SuspendLayout();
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
            this.groupBox4.Size = new System.Drawing.Size(468, 130);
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
            this.progressBar2.TabIndex = 26;
            // 
            // btnStartConditionStatistic
            // 
            this.btnStartConditionStatistic.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnStartConditionStatistic.Location = new System.Drawing.Point(128, 10);
            this.btnStartConditionStatistic.Name = "btnStartConditionStatistic";
            this.btnStartConditionStatistic.Size = new System.Drawing.Size(64, 24);
            this.btnStartConditionStatistic.TabIndex = 25;
            this.btnStartConditionStatistic.Text = "开始统计";
            this.btnStartConditionStatistic.Click += new System.EventHandler(this.btnStartConditionStatistic_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.lstViewSixElementsResult);
            this.groupBox5.Location = new System.Drawing.Point(128, 32);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(338, 94);
            this.groupBox5.TabIndex = 24;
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
            this.dateTimeEnd.Location = new System.Drawing.Point(8, 88);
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
            this.dateTimeStart.Location = new System.Drawing.Point(8, 40);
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
            this.groupBox1.Text = "全站雨量峰值分析图";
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
            this.tChart1.Legend.Gradient.EndColor = System.Drawing.Color.Yellow;
            this.tChart1.Legend.Gradient.MiddleColor = System.Drawing.Color.FromArgb(((System.Byte)(254)), ((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
            this.tChart1.Legend.Gradient.StartColor = System.Drawing.Color.FromArgb(((System.Byte)(254)), ((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
            this.tChart1.Legend.Gradient.UseMiddle = true;
            this.tChart1.Legend.Gradient.Visible = true;
            this.tChart1.Legend.FontSeriesColor = true;
            this.tChart1.Legend.LegendStyle = Steema.TeeChart.LegendStyles.Series;
            this.tChart1.Legend.Shadow.Brush.Color = System.Drawing.Color.FromArgb(((System.Byte)(127)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.tChart1.Legend.Shadow.Brush.Gradient.Transparency = ((byte)(50));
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
            this.tChart1.Panel.Shadow.Brush.Color = System.Drawing.Color.FromArgb(((System.Byte)(254)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.tChart1.Panel.Shadow.Height = 0;
            this.tChart1.Panel.Shadow.Visible = true;
            this.tChart1.Panel.Shadow.Width = 0;
            this.tChart1.Size = new System.Drawing.Size(984, 368);
            this.tChart1.TabIndex = 0;
            this.tChart1.Tools.Add(this.rotate1);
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
            // groupBox2
            // 
            this.groupBox2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox2.BackgroundImage")));
            this.groupBox2.Controls.Add(this.comboBox_Sty);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.comboBox_DataAssi);
            this.groupBox2.Controls.Add(this.button_Ok);
            this.groupBox2.Controls.Add(this.checkBox_Wall);
            this.groupBox2.Controls.Add(this.radioButton_Ce);
            this.groupBox2.Controls.Add(this.radioButton_Fu);
            this.groupBox2.Controls.Add(this.radioButton_Ping);
            this.groupBox2.Controls.Add(this.hsbDay);
            this.groupBox2.Controls.Add(this.dtp_sd);
            this.groupBox2.Controls.Add(this.button1_Temperature);
            this.groupBox2.Controls.Add(this.button_Next);
            this.groupBox2.Controls.Add(this.button_Before);
            this.groupBox2.Controls.Add(this.radioButton_Normal);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.ForeColor = System.Drawing.Color.RoyalBlue;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(1028, 48);
            this.groupBox2.TabIndex = 22;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "全站曲面分析条件";
            // 
            // comboBox_Sty
            // 
            this.comboBox_Sty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Sty.Items.AddRange(new object[] {
            "曲面图",
            "山峰图",
            "实测图"});
            this.comboBox_Sty.Location = new System.Drawing.Point(408, 17);
            this.comboBox_Sty.Name = "comboBox_Sty";
            this.comboBox_Sty.Size = new System.Drawing.Size(80, 20);
            this.comboBox_Sty.TabIndex = 37;
            // 
            // label7
            // 
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(896, 21);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(72, 16);
            this.label7.TabIndex = 35;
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
            this.comboBox_DataAssi.Location = new System.Drawing.Point(848, 18);
            this.comboBox_DataAssi.Name = "comboBox_DataAssi";
            this.comboBox_DataAssi.Size = new System.Drawing.Size(48, 20);
            this.comboBox_DataAssi.TabIndex = 34;
            this.comboBox_DataAssi.SelectedIndexChanged += new System.EventHandler(this.comboBox_DataAssi_SelectedIndexChanged);
            // 
            // button_Ok
            // 
            this.button_Ok.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button_Ok.Location = new System.Drawing.Point(494, 16);
            this.button_Ok.Name = "button_Ok";
            this.button_Ok.Size = new System.Drawing.Size(56, 24);
            this.button_Ok.TabIndex = 31;
            this.button_Ok.Text = "绘图";
            this.button_Ok.Click += new System.EventHandler(this.button_Ok_Click);
            // 
            // checkBox_Wall
            // 
            this.checkBox_Wall.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBox_Wall.ForeColor = System.Drawing.Color.Black;
            this.checkBox_Wall.Location = new System.Drawing.Point(789, 16);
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
            this.radioButton_Ce.Location = new System.Drawing.Point(732, 16);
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
            this.radioButton_Fu.Location = new System.Drawing.Point(678, 16);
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
            this.radioButton_Ping.Location = new System.Drawing.Point(623, 16);
            this.radioButton_Ping.Name = "radioButton_Ping";
            this.radioButton_Ping.Size = new System.Drawing.Size(64, 24);
            this.radioButton_Ping.TabIndex = 23;
            this.radioButton_Ping.Text = "平视图";
            this.radioButton_Ping.CheckedChanged += new System.EventHandler(this.radioButton_Ping_CheckedChanged);
            // 
            // hsbDay
            // 
            this.hsbDay.LargeChange = 5;
            this.hsbDay.Location = new System.Drawing.Point(175, 19);
            this.hsbDay.Maximum = 28;
            this.hsbDay.Minimum = -1;
            this.hsbDay.Name = "hsbDay";
            this.hsbDay.Size = new System.Drawing.Size(201, 16);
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
            this.button1_Temperature.Location = new System.Drawing.Point(928, 16);
            this.button1_Temperature.Name = "button1_Temperature";
            this.button1_Temperature.Size = new System.Drawing.Size(64, 24);
            this.button1_Temperature.TabIndex = 2;
            this.button1_Temperature.Text = "打印图片";
            this.button1_Temperature.Visible = false;
            // 
            // button_Next
            // 
            this.button_Next.Font = new System.Drawing.Font("宋体", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_Next.ForeColor = System.Drawing.Color.Black;
            this.button_Next.Location = new System.Drawing.Point(376, 19);
            this.button_Next.Name = "button_Next";
            this.button_Next.Size = new System.Drawing.Size(24, 16);
            this.button_Next.TabIndex = 29;
            this.button_Next.Text = ">>";
            this.button_Next.Click += new System.EventHandler(this.button_Next_Click);
            // 
            // button_Before
            // 
            this.button_Before.Font = new System.Drawing.Font("宋体", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_Before.ForeColor = System.Drawing.Color.Black;
            this.button_Before.Location = new System.Drawing.Point(152, 19);
            this.button_Before.Name = "button_Before";
            this.button_Before.Size = new System.Drawing.Size(24, 16);
            this.button_Before.TabIndex = 30;
            this.button_Before.Text = "<<";
            this.button_Before.Click += new System.EventHandler(this.button_Before_Click);
            // 
            // radioButton_Normal
            // 
            this.radioButton_Normal.Checked = true;
            this.radioButton_Normal.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButton_Normal.ForeColor = System.Drawing.Color.Black;
            this.radioButton_Normal.Location = new System.Drawing.Point(556, 16);
            this.radioButton_Normal.Name = "radioButton_Normal";
            this.radioButton_Normal.Size = new System.Drawing.Size(71, 24);
            this.radioButton_Normal.TabIndex = 36;
            this.radioButton_Normal.TabStop = true;
            this.radioButton_Normal.Text = "初始状态";
            this.radioButton_Normal.CheckedChanged += new System.EventHandler(this.radioButton_Normal_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox3.BackgroundImage")));
            this.groupBox3.Controls.Add(this.label24);
            this.groupBox3.Controls.Add(this.txtRainFiveLevel);
            this.groupBox3.Controls.Add(this.label25);
            this.groupBox3.Controls.Add(this.label26);
            this.groupBox3.Controls.Add(this.txtRainSixLevel);
            this.groupBox3.Controls.Add(this.txtRainFourLevel);
            this.groupBox3.Controls.Add(this.txtRainTwoLevel);
            this.groupBox3.Controls.Add(this.txtRainThreeLevel);
            this.groupBox3.Controls.Add(this.txtRainOneLevel);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.label23);
            this.groupBox3.Controls.Add(this.lblDateTime2);
            this.groupBox3.ForeColor = System.Drawing.Color.RoyalBlue;
            this.groupBox3.Location = new System.Drawing.Point(0, 440);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(536, 96);
            this.groupBox3.TabIndex = 25;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "全站24小时累计雨量数据统计分析";
            // 
            // label24
            // 
            this.label24.ForeColor = System.Drawing.Color.Black;
            this.label24.Location = new System.Drawing.Point(296, 24);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(112, 25);
            this.label24.TabIndex = 29;
            this.label24.Text = "暴雨(50.0-99.9mm)";
            this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtRainFiveLevel
            // 
            this.txtRainFiveLevel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(128)));
            this.txtRainFiveLevel.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtRainFiveLevel.ForeColor = System.Drawing.Color.Black;
            this.txtRainFiveLevel.Location = new System.Drawing.Point(408, 49);
            this.txtRainFiveLevel.Name = "txtRainFiveLevel";
            this.txtRainFiveLevel.ReadOnly = true;
            this.txtRainFiveLevel.Size = new System.Drawing.Size(112, 21);
            this.txtRainFiveLevel.TabIndex = 33;
            // 
            // label25
            // 
            this.label25.ForeColor = System.Drawing.Color.Black;
            this.label25.Location = new System.Drawing.Point(272, 73);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(136, 20);
            this.label25.TabIndex = 30;
            this.label25.Text = "特大暴雨(250.0mm以上)";
            this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label26
            // 
            this.label26.ForeColor = System.Drawing.Color.Black;
            this.label26.Location = new System.Drawing.Point(283, 48);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(128, 25);
            this.label26.TabIndex = 28;
            this.label26.Text = "暴雨(100.0-249.0mm)";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtRainSixLevel
            // 
            this.txtRainSixLevel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(128)));
            this.txtRainSixLevel.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtRainSixLevel.ForeColor = System.Drawing.Color.Black;
            this.txtRainSixLevel.Location = new System.Drawing.Point(408, 72);
            this.txtRainSixLevel.Name = "txtRainSixLevel";
            this.txtRainSixLevel.ReadOnly = true;
            this.txtRainSixLevel.Size = new System.Drawing.Size(112, 21);
            this.txtRainSixLevel.TabIndex = 31;
            // 
            // txtRainFourLevel
            // 
            this.txtRainFourLevel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(128)));
            this.txtRainFourLevel.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtRainFourLevel.ForeColor = System.Drawing.Color.Black;
            this.txtRainFourLevel.Location = new System.Drawing.Point(408, 26);
            this.txtRainFourLevel.Name = "txtRainFourLevel";
            this.txtRainFourLevel.ReadOnly = true;
            this.txtRainFourLevel.Size = new System.Drawing.Size(112, 21);
            this.txtRainFourLevel.TabIndex = 32;
            // 
            // txtRainTwoLevel
            // 
            this.txtRainTwoLevel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(128)));
            this.txtRainTwoLevel.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtRainTwoLevel.ForeColor = System.Drawing.Color.Black;
            this.txtRainTwoLevel.Location = new System.Drawing.Point(152, 49);
            this.txtRainTwoLevel.Name = "txtRainTwoLevel";
            this.txtRainTwoLevel.ReadOnly = true;
            this.txtRainTwoLevel.Size = new System.Drawing.Size(104, 21);
            this.txtRainTwoLevel.TabIndex = 26;
            // 
            // txtRainThreeLevel
            // 
            this.txtRainThreeLevel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(128)));
            this.txtRainThreeLevel.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtRainThreeLevel.ForeColor = System.Drawing.Color.Black;
            this.txtRainThreeLevel.Location = new System.Drawing.Point(152, 72);
            this.txtRainThreeLevel.Name = "txtRainThreeLevel";
            this.txtRainThreeLevel.ReadOnly = true;
            this.txtRainThreeLevel.Size = new System.Drawing.Size(104, 21);
            this.txtRainThreeLevel.TabIndex = 25;
            // 
            // txtRainOneLevel
            // 
            this.txtRainOneLevel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(128)));
            this.txtRainOneLevel.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtRainOneLevel.ForeColor = System.Drawing.Color.Black;
            this.txtRainOneLevel.Location = new System.Drawing.Point(152, 26);
            this.txtRainOneLevel.Name = "txtRainOneLevel";
            this.txtRainOneLevel.ReadOnly = true;
            this.txtRainOneLevel.Size = new System.Drawing.Size(104, 21);
            this.txtRainOneLevel.TabIndex = 27;
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(32, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(128, 25);
            this.label1.TabIndex = 23;
            this.label1.Text = "小雨(小于10.0mm)";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(32, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(128, 25);
            this.label2.TabIndex = 24;
            this.label2.Text = "中雨(10.0-24.9mm)";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label23
            // 
            this.label23.ForeColor = System.Drawing.Color.Black;
            this.label23.Location = new System.Drawing.Point(32, 73);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(128, 20);
            this.label23.TabIndex = 22;
            this.label23.Text = "大雨(25.0-49.9mm)";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDateTime2
            // 
            this.lblDateTime2.ForeColor = System.Drawing.Color.Black;
            this.lblDateTime2.Location = new System.Drawing.Point(40, 11);
            this.lblDateTime2.Name = "lblDateTime2";
            this.lblDateTime2.Size = new System.Drawing.Size(480, 18);
            this.lblDateTime2.TabIndex = 21;
            this.lblDateTime2.Text = "雨量累计级别统计";
            this.lblDateTime2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label_Status);
            this.panel1.Controls.Add(this.progressBar1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 618);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1028, 20);
            this.panel1.TabIndex = 29;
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
            this.progressBar1.Size = new System.Drawing.Size(768, 18);
            this.progressBar1.Step = 1;
            this.progressBar1.TabIndex = 24;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.radio_AnyTime);
            this.groupBox6.Controls.Add(this.radio_24);
            this.groupBox6.Controls.Add(this.radio_12);
            this.groupBox6.Controls.Add(this.radio_6);
            this.groupBox6.Controls.Add(this.radio_3);
            this.groupBox6.Controls.Add(this.radio_1);
            this.groupBox6.ForeColor = System.Drawing.Color.RoyalBlue;
            this.groupBox6.Location = new System.Drawing.Point(0, 536);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(536, 34);
            this.groupBox6.TabIndex = 30;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "累计降雨峰值图分析";
            // 
            // radio_AnyTime
            // 
            this.radio_AnyTime.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radio_AnyTime.ForeColor = System.Drawing.Color.Black;
            this.radio_AnyTime.Location = new System.Drawing.Point(392, 12);
            this.radio_AnyTime.Name = "radio_AnyTime";
            this.radio_AnyTime.Size = new System.Drawing.Size(128, 20);
            this.radio_AnyTime.TabIndex = 5;
            this.radio_AnyTime.Text = "任意时间条件统计";
            // 
            // radio_24
            // 
            this.radio_24.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radio_24.ForeColor = System.Drawing.Color.Black;
            this.radio_24.Location = new System.Drawing.Point(304, 12);
            this.radio_24.Name = "radio_24";
            this.radio_24.Size = new System.Drawing.Size(104, 20);
            this.radio_24.TabIndex = 3;
            this.radio_24.Text = "24小时累计";
            // 
            // radio_12
            // 
            this.radio_12.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radio_12.ForeColor = System.Drawing.Color.Black;
            this.radio_12.Location = new System.Drawing.Point(224, 12);
            this.radio_12.Name = "radio_12";
            this.radio_12.Size = new System.Drawing.Size(104, 20);
            this.radio_12.TabIndex = 2;
            this.radio_12.Text = "12小时累计";
            // 
            // radio_6
            // 
            this.radio_6.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radio_6.ForeColor = System.Drawing.Color.Black;
            this.radio_6.Location = new System.Drawing.Point(152, 12);
            this.radio_6.Name = "radio_6";
            this.radio_6.Size = new System.Drawing.Size(104, 20);
            this.radio_6.TabIndex = 1;
            this.radio_6.Text = "6小时累计";
            // 
            // radio_3
            // 
            this.radio_3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radio_3.ForeColor = System.Drawing.Color.Black;
            this.radio_3.Location = new System.Drawing.Point(80, 12);
            this.radio_3.Name = "radio_3";
            this.radio_3.Size = new System.Drawing.Size(104, 20);
            this.radio_3.TabIndex = 0;
            this.radio_3.Text = "3小时累计";
            // 
            // radio_1
            // 
            this.radio_1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radio_1.ForeColor = System.Drawing.Color.Black;
            this.radio_1.Location = new System.Drawing.Point(8, 12);
            this.radio_1.Name = "radio_1";
            this.radio_1.Size = new System.Drawing.Size(104, 20);
            this.radio_1.TabIndex = 4;
            this.radio_1.Text = "1小时累计";
            // 
            // FormAllRain
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(1028, 638);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.MaximizeBox = false;
            this.Name = "FormAllRain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "全站雨量峰值图分析 - [CAWSAnyWhere Apply]";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormAllRain_Closing);
            this.Load += new System.EventHandler(this.FormAllRain_Load);
            this.groupBox4.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		#region checkBox事件部分
		private void radioButton_Normal_CheckedChanged(object sender, System.EventArgs e)
		{
			// Only the checked transition acts. When another view button unchecks this one, that
			// button's handler has already set the projection.
			if(radioButton_Normal.Checked)
			{
				tChart1.Aspect.Orthogonal=true;
			}
		}

		private void checkBoxNormal_CheckedChanged(object sender, System.EventArgs e)
		{
		}
		
		#endregion

		/// <summary>
		/// 绘制某一时刻的全站雨量峰值图
		/// </summary>
		private void DrawAllRain()
		{
			#region 再次准备绘图
			// The series is rebuilt on every draw: the other style's series is disposed, a new one
			// of the chosen style is added to the chart, and the field is repointed to it. Every
			// later step in this method therefore works on the fresh series.
			if(comboBox_Sty.Text=="曲面图")
			{
				if(tower1!=null)
				{
					tower1.Dispose();
				}
				surface1 = new Steema.TeeChart.Styles.Surface();
				this.tChart1.Series.Add(this.surface1);
				surface1.Brush.Color = Color.Red;
				surface1.PaletteMin = 0;
				surface1.PaletteStep = 0;
				surface1.StartColor =Color.FromArgb(((System.Byte) (254)), ((System.Byte) (192)), ((System.Byte) (64)), ((System.Byte) (0)));
				surface1.Title = "surface1";
				surface1.UseColorRange = false;
				surface1.UsePalette = true;
				surface1.XValues.DataMember = "X";
				surface1.YValues.DataMember = "Y";
				surface1.ZValues.DataMember = "Z";
			}
			else
			{
				if(surface1!=null)
				{
					surface1.Dispose();
				}
				tower1 =new Tower();
				this.tChart1.Series.Add(this.tower1);
				this.tower1.Brush.Color = System.Drawing.Color.Red;
				this.tower1.Origin = 0;
				this.tower1.PaletteMin = 0;
				this.tower1.PaletteStep = 0;
				this.tower1.PercentWidth = 70;
				this.tower1.StartColor = Color.FromArgb(((System.Byte) (254)), ((System.Byte) (255)), ((System.Byte) (128)), ((System.Byte) (0)));
				this.tower1.Title = "tower1";
				this.tower1.TowerStyle =  Steema.TeeChart.Styles.TowerStyles.Pyramid;
				this.tower1.XValues.DataMember = "X";
				this.tower1.YValues.DataMember = "Y";
				this.tower1.ZValues.DataMember = "Z";
			}
			#endregion
			label_Status.Text = "正在准备绘制.....";
			string strTitle;
			string strText="";
			if(comboBox_Sty.Text=="曲面图")
			{
				// Each time option picks a window that ends at dt, and the start is dt minus
				// (hours - 1), so both ends are inclusive hourly stamps. For example, dt 14:00
				// with the 6-hour option asks for 09:00 to 14:00. The 1-hour option asks for the
				// single hour dt.
				if(radio_1.Checked)
				{
					strText=XGlobal.CreateGRDFile("S",dt);
					if(strText=="")
					{
						// An empty string from CreateGRDFile is treated as no data. The button is
						// re-enabled, the progress bar hidden and threadStat cleared before
						// returning, so another draw can start.
						label_Status.Text="您要统计的雨量数据不存在!";
						progressBar1.Value=24;
						progressBar1.Refresh();
						progressBar1.Visible=false;
						button_Ok.Enabled=true;
						threadStat=null;
						return;	
					}
					strTitle="全站"+string.Format("{0:yyyy年MM月dd HH}",dt)+" 时 雨量曲面分析(单位:mm)";
				}
				else if(radio_3.Checked)
				{
					DateTime dtE=dt,dtS=dt.AddHours(-2);
					strText=XGlobal.CreateGRDFile("S",dtS,dtE);
					if(strText=="")
					{
						label_Status.Text="您要统计的雨量数据不存在!";
						progressBar1.Value=24;
						progressBar1.Refresh();
						button_Ok.Enabled=true;
						progressBar1.Visible=false;
						threadStat=null;
						return;	
					}
					strTitle="全站"+string.Format("{0:yyyy年MM月dd HH}",dtS)+" 时"+string.Format("{0:yyyy年MM月dd HH}",dtE)+" 时 雨量曲面分析(单位:mm)";
				}
				else if(radio_6.Checked)
				{
					DateTime dtE=dt,dtS=dt.AddHours(-5);
					strText=XGlobal.CreateGRDFile("S",dtS,dtE);
					if(strText=="")
					{
						label_Status.Text="您要统计的雨量数据不存在!";
						progressBar1.Value=24;
						progressBar1.Refresh();
						button_Ok.Enabled=true;
						progressBar1.Visible=false;
						threadStat=null;
						return;	
					}
					strTitle="全站"+string.Format("{0:yyyy年MM月dd HH}",dtS)+" 时"+string.Format("{0:yyyy年MM月dd HH}",dtE)+" 时 雨量曲面分析(单位:mm)";
				}
				else if(radio_12.Checked)
				{
					DateTime dtE=dt,dtS=dt.AddHours(-11);
					strText=XGlobal.CreateGRDFile("S",dtS,dtE);
					if(strText=="")
					{
						label_Status.Text="您要统计的雨量数据不存在!";
						progressBar1.Value=24;
						progressBar1.Refresh();
						button_Ok.Enabled=true;
						progressBar1.Visible=false;
						threadStat=null;
						return;	
					}
					strTitle="全站"+string.Format("{0:yyyy年MM月dd HH}",dtS)+" 时"+string.Format("{0:yyyy年MM月dd HH}",dtE)+" 时 雨量曲面分析(单位:mm)";
				}
				else if(radio_24.Checked)
				{
					DateTime dtE=dt,dtS=dt.AddHours(-23);
					strText=XGlobal.CreateGRDFile("S",dtS,dtE);
					if(strText=="")
					{
						label_Status.Text="您要统计的雨量数据不存在!";
						progressBar1.Value=24;
						progressBar1.Refresh();
						button_Ok.Enabled=true;
						progressBar1.Visible=false;
						threadStat=null;
						return;	
					}
					strTitle="全站" +string.Format("{0:yyyy年MM月dd HH}",dtS)+" 时"+string.Format("{0:yyyy年MM月dd HH}",dtE)+" 时 雨量曲面分析(单位:mm)";
				}
				else if(radio_AnyTime.Checked)
				{
					// The any-time option ignores dt and uses the two date pickers truncated to
					// midnight. An end date before the start shows a warning and leaves without
					// fetching anything.
					DateTime dtE=new DateTime(this.dateTimeEnd.Value.Year,dateTimeEnd.Value.Month,dateTimeEnd.Value.Day,0,0,0,0);
					DateTime dtS=new DateTime(this.dateTimeStart.Value.Year,dateTimeStart.Value.Month,dateTimeStart.Value.Day,0,0,0,0);
					if(dtE<dtS)
					{
						MessageBox.Show("请正确的选择条件统计的开始结束时间！","警告");
						progressBar1.Value=24;
						progressBar1.Refresh();
						button_Ok.Enabled=true;
						progressBar1.Visible=false;
						threadStat=null;
						return;
					}
					strText=XGlobal.CreateGRDFile("S",dtS,dtE);
					if(strText=="")
					{
						label_Status.Text="您要统计的雨量数据不存在!";
						progressBar1.Value=24;
						progressBar1.Refresh();
						button_Ok.Enabled=true;
						progressBar1.Visible=false;
						threadStat=null;
						return;
					}
					strTitle="全站"+string.Format("{0:yyyy年MM月dd HH}",dtS)+" 时"+string.Format("{0:yyyy年MM月dd HH}",dtE)+" 时 雨量曲面分析(单位:mm)";
				}
				else
				{
					// With no time option checked, the method returns before any parsing or
					// plotting.
					return;
				}

				StringReader sr=null;
				try
				{
					sr=new StringReader(strText);
					int i=0;
					label_Status.Text="绘制进行中.....";
					progressBar1.Value=2;
					string sTemp=sr.ReadLine();
					while(sTemp!=null)
					{
						string sLine=sTemp.Trim();
						if(i==0)
						{
							TempOpernElement.TempStrName=sLine;
							
						}
						else if(i==1)
						{
							TempOpernElement.TempOpernX=Convert.ToInt32(sLine.Substring(0,sLine.IndexOf(" ")));
							TempOpernElement.TempOpernY=Convert.ToInt32(sLine.Substring(sLine.IndexOf(" ")+1));
							TempOpernElement.TempOpernValue=new float[TempOpernElement.TempOpernY,TempOpernElement.TempOpernX];
						}
						else if(i==2)
						{
							TempOpernElement.TempOpernX_Max=(float)Convert.ToDouble(sLine.Substring(0,sLine.IndexOf(" ")));
							TempOpernElement.TempOpernX_Min=(float)Convert.ToDouble(sLine.Substring(sLine.IndexOf(" ")+1));
						}
						else if(i==3)
						{
							TempOpernElement.TempOpernY_Max=(float)Convert.ToDouble(sLine.Substring(0,sLine.IndexOf(" ")));
							TempOpernElement.TempOpernY_Min=(float)Convert.ToDouble(sLine.Substring(sLine.IndexOf(" ")+1));
						}
						else if(i==4)
						{
							TempOpernElement.TempOpernMaxValue=(float)Convert.ToDouble(sLine.Substring(0,sLine.IndexOf(" ")));
							TempOpernElement.TempOpernMinValue=(float)Convert.ToDouble(sLine.Substring(sLine.IndexOf(" ")+1));
						}
						else
						{
							string SSTemp=sLine,sValue;
							int j;
							// Values are split on single spaces. Each pass takes the text up to
							// the next space, or the whole remainder when none is left, and then
							// drops everything through that space. With X=3 and "1.5 2 30" the
							// values are 1.5, then 2, then 30; on the last pass IndexOf gives -1,
							// so Substring(0) keeps the string as it is.
							for(j=1;j<=TempOpernElement.TempOpernX;j++)
							{
								int iIndex=SSTemp.IndexOf(" ");
								if(iIndex==-1)
								{
									sValue=SSTemp;
								}
								else
								{
									sValue=SSTemp.Substring(0,iIndex);
								}
										   
								TempOpernElement.TempOpernValue[i-5,j-1]=(float)Convert.ToDouble(sValue);
								SSTemp=SSTemp.Substring(SSTemp.IndexOf(" ")+1);
							}
						}

						i=i+1;
						sTemp=sr.ReadLine();
					}
				
					progressBar1.Value=4;

					// The header is set only when the whole text parsed without an exception.
					this.tChart1.Chart.Header.Text=strTitle.Trim();
				}
				catch
				{
				}
				finally
				{
					if(sr!=null)
					{
						sr.Close();
					}
				}

				try
				{
					// Axis labels go on about every tenth cell. The step is X/10, but at least 1,
					// and each label reads the cell index times the shared resolution followed by
					// "km". With X=45 and resolution 5, the step is 4 and the labels read 0km,
					// 20km, up to 220km at indices 0 to 44. The depth axis does the same with Y.
					int resolution=ElementsField.DZXParams.nResolution[3];
					
					int step=TempOpernElement.TempOpernX/10;
					if(step<1)
					{
						step=1;
					}
					this.tChart1.Axes.Bottom.Labels.Items.Clear();
					for(int j=0;j<=TempOpernElement.TempOpernX;j+=step)
					{
						this.tChart1.Axes.Bottom.Labels.Items.Add(j,(j*resolution).ToString()+"km");
					}
					
					this.tChart1.Axes.Depth.Labels.Items.Clear();
					
					int step1=TempOpernElement.TempOpernY/10;
					if(step1<1)
					{
						step1=1;
					}
					for(int j=0;j<=TempOpernElement.TempOpernY;j+=step1)
					{
						this.tChart1.Axes.Depth.Labels.Items.Add(j,(j*resolution).ToString()+"km");
					}
				}
				catch
				{

				}
					
			
				int iY=TempOpernElement.TempOpernY,iX=TempOpernElement.TempOpernX; 
				// BeginUpdate and EndUpdate bracket the bulk add, and EndUpdate sits in the
				// finally block so it runs even if an index goes out of range.
				this.surface1.Clear();
				this.surface1.BeginUpdate();
				this.surface1.Clear();
				try
				{
					// Rows are added from the last to the first, each point as (column, value/10,
					// row). The progress bar is post-incremented per row and wraps from 20 back to
					// 10, so it keeps moving without reaching its maximum of 24 until the end of
					// the method.
					for(int i=iY-1;i>=0;i--)
					{
						if(progressBar1.Value++>=20)
						{
							this.progressBar1.Value=10;
						}
						progressBar1.Refresh();
						for(int j=0;j<iX;j++)
						{
							float fValue=TempOpernElement.TempOpernValue[i,j];
							this.surface1.Add(j,fValue/10,i);
						}
					}
				}
				catch
				{
				}
				finally
				{
					this.surface1.EndUpdate();
				}
			}
			else if(comboBox_Sty.Text=="山峰图")
			{
				// The peak style repeats the surface steps with the same "S" grid request but
				// plots into tower1. Unlike the surface loop, an exception while adding points is
				// not caught here.
				if(radio_1.Checked)
				{
					strText=XGlobal.CreateGRDFile("S",dt);
					if(strText=="")
					{
						label_Status.Text="您要统计的雨量数据不存在!";
						progressBar1.Value=24;
						progressBar1.Refresh();
						button_Ok.Enabled=true;
						progressBar1.Visible=false;
						threadStat=null;
						return;	
					}
					strTitle="全站"+string.Format("{0:yyyy年MM月dd HH}",dt)+" 时 雨量峰值分析(单位:mm)";
				}
				else if(radio_3.Checked)
				{
					DateTime dtE=dt,dtS=dt.AddHours(-2);
					strText=XGlobal.CreateGRDFile("S",dtS,dtE);
					if(strText=="")
					{
						label_Status.Text="您要统计的雨量数据不存在!";
						progressBar1.Value=24;
						progressBar1.Refresh();
						button_Ok.Enabled=true;
						progressBar1.Visible=false;
						threadStat=null;
						return;	
					}
					strTitle="全站"+string.Format("{0:yyyy年MM月dd HH}",dtS)+" 时"+string.Format("{0:yyyy年MM月dd HH}",dtE)+" 时 雨量峰值分析(单位:mm)";
				}
				else if(radio_6.Checked)
				{
					DateTime dtE=dt,dtS=dt.AddHours(-5);
					strText=XGlobal.CreateGRDFile("S",dtS,dtE);
					if(strText=="")
					{
						label_Status.Text="您要统计的雨量数据不存在!";
						progressBar1.Value=24;
						progressBar1.Refresh();
						button_Ok.Enabled=true;
						progressBar1.Visible=false;
						threadStat=null;
						return;	
					}
					strTitle="全站"+string.Format("{0:yyyy年MM月dd HH}",dtS)+" 时"+string.Format("{0:yyyy年MM月dd HH}",dtE)+" 时 雨量峰值分析(单位:mm)";
				}
				else if(radio_12.Checked)
				{
					DateTime dtE=dt,dtS=dt.AddHours(-11);
					strText=XGlobal.CreateGRDFile("S",dtS,dtE);
					if(strText=="")
					{
						label_Status.Text="您要统计的雨量数据不存在!";
						progressBar1.Value=24;
						progressBar1.Refresh();
						button_Ok.Enabled=true;
						progressBar1.Visible=false;
						threadStat=null;
						return;	
					}
					strTitle="全站"+string.Format("{0:yyyy年MM月dd HH}",dtS)+" 时"+string.Format("{0:yyyy年MM月dd HH}",dtE)+" 时 雨量峰值分析(单位:mm)";
				}
				else if(radio_24.Checked)
				{
					DateTime dtE=dt,dtS=dt.AddHours(-23);
					strText=XGlobal.CreateGRDFile("S",dtS,dtE);
					if(strText=="")
					{
						label_Status.Text="您要统计的雨量数据不存在!";
						progressBar1.Value=24;
						progressBar1.Refresh();
						button_Ok.Enabled=true;
						progressBar1.Visible=false;
						threadStat=null;
						return;	
					}
					strTitle="全站" +string.Format("{0:yyyy年MM月dd HH}",dtS)+" 时"+string.Format("{0:yyyy年MM月dd HH}",dtE)+" 时 雨量峰值分析(单位:mm)";
				}
				else if(radio_AnyTime.Checked)
				{
					DateTime dtE=new DateTime(this.dateTimeEnd.Value.Year,dateTimeEnd.Value.Month,dateTimeEnd.Value.Day,0,0,0,0);
					DateTime dtS=new DateTime(this.dateTimeStart.Value.Year,dateTimeStart.Value.Month,dateTimeStart.Value.Day,0,0,0,0);
					if(dtE<dtS)
					{
						MessageBox.Show("请正确的选择条件统计的开始结束时间！","警告");
						progressBar1.Value=24;
						progressBar1.Refresh();
						button_Ok.Enabled=true;
						progressBar1.Visible=false;
						threadStat=null;
						return;
					}
					strText=XGlobal.CreateGRDFile("S",dtS,dtE);
					if(strText=="")
					{
						label_Status.Text="您要统计的雨量数据不存在!";
						progressBar1.Value=24;
						progressBar1.Refresh();
						button_Ok.Enabled=true;
						progressBar1.Visible=false;
						threadStat=null;
						return;
					}
					strTitle="全站"+string.Format("{0:yyyy年MM月dd HH}",dtS)+" 时"+string.Format("{0:yyyy年MM月dd HH}",dtE)+" 时 雨量峰值分析(单位:mm)";
				}
				else
				{
					return;
				}

				StringReader sr=null;
				try
				{
					sr=new StringReader(strText);
					int i=0;
					label_Status.Text="绘制进行中.....";
					progressBar1.Value=2;
					string sTemp=sr.ReadLine();
					while(sTemp!=null)
					{
						string sLine=sTemp.Trim();
						if(i==0)
						{
							TempOpernElement.TempStrName=sLine;
							
						}
						else if(i==1)
						{
							TempOpernElement.TempOpernX=Convert.ToInt32(sLine.Substring(0,sLine.IndexOf(" ")));
							TempOpernElement.TempOpernY=Convert.ToInt32(sLine.Substring(sLine.IndexOf(" ")+1));
							TempOpernElement.TempOpernValue=new float[TempOpernElement.TempOpernY,TempOpernElement.TempOpernX];
						}
						else if(i==2)
						{
							TempOpernElement.TempOpernX_Max=(float)Convert.ToDouble(sLine.Substring(0,sLine.IndexOf(" ")));
							TempOpernElement.TempOpernX_Min=(float)Convert.ToDouble(sLine.Substring(sLine.IndexOf(" ")+1));
						}
						else if(i==3)
						{
							TempOpernElement.TempOpernY_Max=(float)Convert.ToDouble(sLine.Substring(0,sLine.IndexOf(" ")));
							TempOpernElement.TempOpernY_Min=(float)Convert.ToDouble(sLine.Substring(sLine.IndexOf(" ")+1));
						}
						else if(i==4)
						{
							TempOpernElement.TempOpernMaxValue=(float)Convert.ToDouble(sLine.Substring(0,sLine.IndexOf(" ")));
							TempOpernElement.TempOpernMinValue=(float)Convert.ToDouble(sLine.Substring(sLine.IndexOf(" ")+1));
						}
						else
						{
							string SSTemp=sLine,sValue;
							int j;
							for(j=1;j<=TempOpernElement.TempOpernX;j++)
							{
								int iIndex=SSTemp.IndexOf(" ");
								if(iIndex==-1)
								{
									sValue=SSTemp;
								}
								else
								{
									sValue=SSTemp.Substring(0,iIndex);
								}
										   
								TempOpernElement.TempOpernValue[i-5,j-1]=(float)Convert.ToDouble(sValue);
								SSTemp=SSTemp.Substring(SSTemp.IndexOf(" ")+1);
							}
						}

						i=i+1;
						sTemp=sr.ReadLine();
					}
				
					progressBar1.Value=4;

					this.tChart1.Chart.Header.Text=strTitle.Trim();
				}
				catch
				{
				}
				finally
				{
					if(sr!=null)
					{
						sr.Close();
					}
				}

				try
				{
					int resolution=ElementsField.DZXParams.nResolution[3];
					
					int step=TempOpernElement.TempOpernX/10;
					if(step<1)
					{
						step=1;
					}
					this.tChart1.Axes.Bottom.Labels.Items.Clear();
					for(int j=0;j<=TempOpernElement.TempOpernX;j+=step)
					{
						this.tChart1.Axes.Bottom.Labels.Items.Add(j,(j*resolution).ToString()+"km");
					}
					
					this.tChart1.Axes.Depth.Labels.Items.Clear();
					
					int step1=TempOpernElement.TempOpernY/10;
					if(step1<1)
					{
						step1=1;
					}
					for(int j=0;j<=TempOpernElement.TempOpernY;j+=step1)
					{
						this.tChart1.Axes.Depth.Labels.Items.Add(j,(j*resolution).ToString()+"km");
					}
				}
				catch
				{

				}
					
			
				int iY=TempOpernElement.TempOpernY,iX=TempOpernElement.TempOpernX; 
				this.tower1.Clear();
				this.tower1.BeginUpdate();
				this.tower1.Clear();
				try
				{
					for(int i=iY-1;i>=0;i--)
					{
						if(progressBar1.Value++>=20)
						{
							this.progressBar1.Value=10;
						}
						progressBar1.Refresh();
						for(int j=0;j<iX;j++)
						{
							float fValue=TempOpernElement.TempOpernValue[i,j];
							this.tower1.Add(j,fValue/10,i);

						}
					}
				}
				finally
				{
					this.tower1.EndUpdate();
				}
			}
			else
			{
				// The third style requests grids with "R" instead of "S" and plots them as towers.
				// Its early exits reset only the status text and the button.
				if(radio_1.Checked)
				{
					strText=XGlobal.CreateGRDFile("R",dt);
					if(strText=="")
					{
						label_Status.Text="您要统计的雨量数据不存在!";
						button_Ok.Enabled=true;
						return;	
					}
					strTitle="全站"+string.Format("{0:yyyy年MM月dd HH}",dt)+" 时 雨量峰值分析(单位:mm)";
				}
				else if(radio_3.Checked)
				{
					DateTime dtE=dt,dtS=dt.AddHours(-2);
					strText=XGlobal.CreateGRDFile("R",dtS,dtE);
					if(strText=="")
					{
						label_Status.Text="您要统计的雨量数据不存在!";
						button_Ok.Enabled=true;
						return;	
					}
					strTitle="全站"+string.Format("{0:yyyy年MM月dd HH}",dtS)+" 时"+string.Format("{0:yyyy年MM月dd HH}",dtE)+" 时 雨量峰值分析(单位:mm)";
				}
				else if(radio_6.Checked)
				{
					DateTime dtE=dt,dtS=dt.AddHours(-5);
					strText=XGlobal.CreateGRDFile("R",dtS,dtE);
					if(strText=="")
					{
						label_Status.Text="您要统计的雨量数据不存在!";
						button_Ok.Enabled=true;
						return;	
					}
					strTitle="全站"+string.Format("{0:yyyy年MM月dd HH}",dtS)+" 时"+string.Format("{0:yyyy年MM月dd HH}",dtE)+" 时 雨量峰值分析(单位:mm)";
				}
				else if(radio_12.Checked)
				{
					DateTime dtE=dt,dtS=dt.AddHours(-11);
					strText=XGlobal.CreateGRDFile("R",dtS,dtE);
					if(strText=="")
					{
						label_Status.Text="您要统计的雨量数据不存在!";
						button_Ok.Enabled=true;
						return;	
					}
					strTitle="全站"+string.Format("{0:yyyy年MM月dd HH}",dtS)+" 时"+string.Format("{0:yyyy年MM月dd HH}",dtE)+" 时 雨量峰值分析(单位:mm)";
				}
				else if(radio_24.Checked)
				{
					DateTime dtE=dt,dtS=dt.AddHours(-23);
					strText=XGlobal.CreateGRDFile("R",dtS,dtE);
					if(strText=="")
					{
						label_Status.Text="您要统计的雨量数据不存在!";
						button_Ok.Enabled=true;
						return;	
					}
					strTitle="全站" +string.Format("{0:yyyy年MM月dd HH}",dtS)+" 时"+string.Format("{0:yyyy年MM月dd HH}",dtE)+" 时 雨量峰值分析(单位:mm)";
				}
				else if(radio_AnyTime.Checked)
				{
					DateTime dtE=new DateTime(this.dateTimeEnd.Value.Year,dateTimeEnd.Value.Month,dateTimeEnd.Value.Day,0,0,0,0);
					DateTime dtS=new DateTime(this.dateTimeStart.Value.Year,dateTimeStart.Value.Month,dateTimeStart.Value.Day,0,0,0,0);
					if(dtE<dtS)
					{
						MessageBox.Show("请正确的选择条件统计的开始结束时间！","警告");
						button_Ok.Enabled=true;
						return;
					}
					strText=XGlobal.CreateGRDFile("R",dtS,dtE);
					if(strText=="")
					{
						label_Status.Text="您要统计的雨量数据不存在!";
						button_Ok.Enabled=true;
						return;
					}
					strTitle="全站"+string.Format("{0:yyyy年MM月dd HH}",dtS)+" 时"+string.Format("{0:yyyy年MM月dd HH}",dtE)+" 时 雨量峰值分析(单位:mm)";
				}
				else
				{
					return;
				}

				StringReader sr=null;
				try
				{
					sr=new StringReader(strText);
					int i=0;
					label_Status.Text="绘制进行中.....";
					progressBar1.Value=2;
					string sTemp=sr.ReadLine();
					while(sTemp!=null)
					{
						string sLine=sTemp.Trim();
						if(i==0)
						{
							TempOpernElement.TempStrName=sLine;
							
						}
						else if(i==1)
						{
							TempOpernElement.TempOpernX=Convert.ToInt32(sLine.Substring(0,sLine.IndexOf(" ")));
							TempOpernElement.TempOpernY=Convert.ToInt32(sLine.Substring(sLine.IndexOf(" ")+1));
							TempOpernElement.TempOpernValue=new float[TempOpernElement.TempOpernY,TempOpernElement.TempOpernX];
						}
						else if(i==2)
						{
							TempOpernElement.TempOpernX_Max=(float)Convert.ToDouble(sLine.Substring(0,sLine.IndexOf(" ")));
							TempOpernElement.TempOpernX_Min=(float)Convert.ToDouble(sLine.Substring(sLine.IndexOf(" ")+1));
						}
						else if(i==3)
						{
							TempOpernElement.TempOpernY_Max=(float)Convert.ToDouble(sLine.Substring(0,sLine.IndexOf(" ")));
							TempOpernElement.TempOpernY_Min=(float)Convert.ToDouble(sLine.Substring(sLine.IndexOf(" ")+1));
						}
						else if(i==4)
						{
							TempOpernElement.TempOpernMaxValue=(float)Convert.ToDouble(sLine.Substring(0,sLine.IndexOf(" ")));
							TempOpernElement.TempOpernMinValue=(float)Convert.ToDouble(sLine.Substring(sLine.IndexOf(" ")+1));
						}
						else
						{
							string SSTemp=sLine,sValue;
							int j;
							for(j=1;j<=TempOpernElement.TempOpernX;j++)
							{
								int iIndex=SSTemp.IndexOf(" ");
								if(iIndex==-1)
								{
									sValue=SSTemp;
								}
								else
								{
									sValue=SSTemp.Substring(0,iIndex);
								}
										   
								TempOpernElement.TempOpernValue[i-5,j-1]=(float)Convert.ToDouble(sValue);
								SSTemp=SSTemp.Substring(SSTemp.IndexOf(" ")+1);
							}
						}

						i=i+1;
						sTemp=sr.ReadLine();
					}
				
					progressBar1.Value=4;

					this.tChart1.Chart.Header.Text=strTitle.Trim();
				}
				catch
				{
				}
				finally
				{
					if(sr!=null)
					{
						sr.Close();
					}
				}

				try
				{
					int resolution=ElementsField.DZXParams.nResolution[3];
					
					int step=TempOpernElement.TempOpernX/10;
					if(step<1)
					{
						step=1;
					}
					this.tChart1.Axes.Bottom.Labels.Items.Clear();
					for(int j=0;j<=TempOpernElement.TempOpernX;j+=step)
					{
						this.tChart1.Axes.Bottom.Labels.Items.Add(j,(j*resolution).ToString()+"km");
					}
					
					this.tChart1.Axes.Depth.Labels.Items.Clear();
					
					int step1=TempOpernElement.TempOpernY/10;
					if(step1<1)
					{
						step1=1;
					}
					for(int j=0;j<=TempOpernElement.TempOpernY;j+=step1)
					{
						this.tChart1.Axes.Depth.Labels.Items.Add(j,(j*resolution).ToString()+"km");
					}
				}
				catch
				{

				}
					
			
				int iY=TempOpernElement.TempOpernY,iX=TempOpernElement.TempOpernX; 
				this.tower1.Clear();
				this.tower1.BeginUpdate();
				this.tower1.Clear();
				try
				{
					for(int i=iY-1;i>=0;i--)
					{
						if(progressBar1.Value++>=20)
						{
							this.progressBar1.Value=10;
						}
						progressBar1.Refresh();
						for(int j=0;j<iX;j++)
						{
							float fValue=TempOpernElement.TempOpernValue[i,j];
							this.tower1.Add(j,fValue/10,i);
						}
					}
				}
				finally
				{
					this.tower1.EndUpdate();
				}
			}
			// Bringing the chart to the front puts it back over panelShow, which button_Ok_Click
			// had placed in front of it.
			this.tChart1.Refresh();
			this.tChart1.BringToFront();
			this.tower1.Visible=true;
			progressBar1.Value=24;
			progressBar1.Refresh();
			label_Status.Text="绘制完成";
			button_Ok.Enabled=true;
			progressBar1.Visible=false;
			// The thresholds are passed through to the query as they are, together with dtp_sd's
			// value. The label shows the 23 hours before that value up to the value itself, and
			// the six returned strings fill the six level boxes in order.
			int[] LevelArray=new int[]{-1,99,249,499,999,2490,10000000};
			this.lblDateTime2.Text=dtp_sd.Value.AddHours(-23).ToString()+" 至 "+dtp_sd.Value.ToString()+"雨量累计级别统计";
			String strIDSum="";
			// IDs are quoted and comma-joined across all groups, with the comma left off after the
			// last element of the last group. Groups [A,B] and [C] give 'A','B','C'. If the last
			// group is empty, the final test never matches and the list ends with a comma.
			for(int i=0;i<clg.Count;i++)
			{
				for(int j=0;j<clg[i].Count;j++)
				{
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
			// Any failure in the level query is swallowed, and the six boxes keep their previous
			// text.
			try
			{
				es =new ElementStatistic();
				string[] strLevelCountResult=es.GetAllStationsRainLevelStatistic(LevelArray,dtp_sd.Value,this.strServerName ,this.strPort ,this.strUserName ,this.strPassword ,this.strDataBase,strIDSum);
				this.txtRainOneLevel.Text=strLevelCountResult[0];
				this.txtRainTwoLevel.Text =strLevelCountResult[1];
				this.txtRainThreeLevel.Text =strLevelCountResult[2];
				this.txtRainFourLevel.Text =strLevelCountResult[3];
				this.txtRainFiveLevel.Text =strLevelCountResult[4];
				this.txtRainSixLevel.Text =strLevelCountResult[5];
			}
			catch
			{

			}
			// Clearing threadStat marks the draw as finished, so RunTheThread and Closing find
			// nothing to abort.
			threadStat=null;
		}
		
		
		private void FormAllRain_Load(object sender, System.EventArgs e)
		{
			// Load sets dtp_sd to the current hour and the end date to today. The start date
			// becomes one month earlier plus one hour; its picker shows only the date part.
			DateTime dt0=DateTime.Now;
			dt0=new DateTime(dt0.Year,dt0.Month,dt0.Day,dt0.Hour,0,0,0);
			this.dtp_sd.Value=dt0;
			
			this.dateTimeEnd.Value=new DateTime(dt0.Year,dt0.Month,dt0.Day,20,0,0,0);
			DateTime dtS=dt0.AddMonths(-1);
			dtS=dtS.AddHours(1);
			this.dateTimeStart.Value=dtS;
			this.tChart1.Chart.Header.Text="全站雨量峰值分析";
			dt=dt0;
			iHour=dt.Hour;
			// The scroll bar encodes hours 01:00 to 20:00 as value - 3 (values 4 to 23), and
			// values 0 to 3 stand for hours 21 to 24 (see Go). At 14:35, dt becomes 14:00 and the
			// value 17, which Go maps back to 14:00. At 22:xx the value is 1, and Go maps it to
			// 22:00 because iHour is 22. Setting Value raises the change event only when the value
			// actually differs.
			if(dt.Hour>21)    hsbDay.Value=23-dt.Hour;
			else            hsbDay.Value=dt.Hour+3;
			// Setting Text on a drop-down list selects the matching item. When the stored value is
			// one of the listed items, this raises comboBox_DataAssi_SelectedIndexChanged, which
			// writes the same value back and saves it.
			this.comboBox_DataAssi.Text=ElementsField.DZXParams.nResolution[3].ToString();
			// The surface style and the 1-hour option become the defaults that the first draw
			// uses.
			this.comboBox_Sty.Text="曲面图";
			this.radio_1.Checked=true;
            this.tChart1.Chart.Header.Color=Color.RoyalBlue;
            #region 初始化图片
            try
            {
                // A placeholder image is loaded from the cache folder over the result list and
                // stays there until condition statistics run. A failure is swallowed, and
                // imageCtrl may remain set even though nothing was loaded.
                string sImage = XGlobal.GetAppPath() + @"Cache\AllFI\Stat.htimg";

                imageCtrl = new ShowImageCtrl.ShowImageCtrl();
                this.imageCtrl.Enabled = true;
                this.imageCtrl.Location = new System.Drawing.Point(2, 3);
                this.imageCtrl.Name = "flash";
                this.imageCtrl.Size = new System.Drawing.Size(324, 76);
                this.imageCtrl.TabIndex = 3;
                this.lstViewSixElementsResult.Controls.Add(this.imageCtrl);
                imageCtrl.LoadFlashFile(sImage);
                imageCtrl.BringToFront();
            }
            catch
            {
            }

			#endregion
		}


		private int GetDayCount(DateTime dtTemp)
		{
			// Returns the number of days in dt's month. ChangeDateScroll uses it as the scroll
			// range 0 to days+1; for example, a 30-day month gives a maximum of 31.
			return System.DateTime.DaysInMonth(dtTemp.Year,dtTemp.Month);
		}

		private void ChangeDateScroll()
		{
			this.hsbDay.Minimum=0;
			this.hsbDay.Maximum=GetDayCount(dt)+1; 
		}

		private void hsbDateTime_ValueChanged(object sender, System.EventArgs e)
		{
			Go();
		}

		private void Go()
		{
			// Values below 0 wrap to 23 and values above 23 wrap to 0. Each wrap sets Value again,
			// which raises ValueChanged and re-enters Go with the new value. The nested call does
			// the mapping, and this pass then only repeats the final steps on the updated dt.
			if(hsbDay.Value<0)
			{
				hsbDay.Value=23;
			}
			else if(hsbDay.Value>=0&&hsbDay.Value<=3)
			{
				// Values 0 to 3 are resolved against iHour. If iHour is greater than the value,
				// they map to value + 21 hours after midnight of dt's day; otherwise they map to
				// value - 3. For example, iHour 22 with value 2 gives 23:00 the same day, while
				// iHour 1 with value 2 gives 23:00 the previous day.
				if(iHour-hsbDay.Value>0)
				{
					DateTime dtTmp=new DateTime(dt.Year,dt.Month,dt.Day,0,0,0);
					dt=dtTmp.AddHours(hsbDay.Value+21);
				}
				else
				{
					DateTime dtTmp=new DateTime(dt.Year,dt.Month,dt.Day,0,0,0);
					dt=dtTmp.AddHours(hsbDay.Value-3);
				}
			}
			else if(hsbDay.Value>=4&&hsbDay.Value<=23)
			{
				// Values 4 to 23 map to 01:00 through 20:00 of dt's day.
				DateTime dtTmp=new DateTime(dt.Year,dt.Month,dt.Day,0,0,0);
				dt=dtTmp.AddHours(hsbDay.Value-3);
			}
			else if(hsbDay.Value>23)
			{
				hsbDay.Value=0;
			}
			iHour=dt.Hour;
			es=new ElementStatistic();
			dt=new DateTime(dt.Year,dt.Month,dt.Day,dt.Hour,0,0,0);
			// Setting the picker raises dtp_sd_ValueChanged, which copies the same value back into
			// dt.
			this.dtp_sd.Value=dt;
		}
		// 绘图在窗体线程上进行, 界面控件只由窗体线程读写
		private void DrawOnFormThread()
		{
			// Invoke blocks the worker until DrawAllRain has returned on the form thread.
			this.Invoke(new MethodInvoker(DrawAllRain));
		}

		private void RunTheThread()
		{
			// A previous worker that is still registered is aborted before a new one starts. The
			// finally block clears the field even if Abort throws.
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
			threadStat = new System.Threading.Thread(new System.Threading.ThreadStart(this.DrawOnFormThread));
			threadStat.Start();
		}

		#region 视图控制部分
		private void radioButton_Ce_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.radioButton_Ce.Checked)
			{
				// The side view turns off orthogonal mode, activates the rotate tool and sets
				// rotation 270 with elevation 360. It also refreshes tower1.
				tChart1.Aspect.Orthogonal=false;
				this.rotate1.Active=true;
				this.radioButton_Normal.Checked =false;
				this.tChart1.Aspect.Rotation =270;
				this.tChart1.Aspect.Zoom =100;
				this.tChart1.Aspect.Elevation =360;
			}
			this.tower1.RefreshSeries();
		}

		private void radioButton_Ping_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.radioButton_Ping.Checked)
			{
				// The level view uses rotation 360 with elevation 360. Like the other view
				// buttons, it unchecks the initial-state button and resets the zoom to 100.
				tChart1.Aspect.Orthogonal=false;
				this.rotate1.Active=true;            
				this.radioButton_Normal.Checked =false;
				this.tChart1.Aspect.Rotation =360;
				this.tChart1.Aspect.Zoom =100;
				this.tChart1.Aspect.Elevation =360;
			}
		}

		private void radioButton_Fu_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.radioButton_Fu.Checked)
			{
				// The top-down view uses rotation 360 with elevation 270.
				tChart1.Aspect.Orthogonal=false;
				this.rotate1.Active=true;
				this.radioButton_Normal.Checked =false;
				this.tChart1.Aspect.Rotation =360;
				this.tChart1.Aspect.Zoom =100;
				this.tChart1.Aspect.Elevation =270;
			}
		}

		private void checkBox_Wall_CheckedChanged(object sender, System.EventArgs e)
		{
			// Checking the box hides the chart walls and unchecking shows them; the caption is the
			// same in both cases.
			if(this.checkBox_Wall.Checked)
			{
				this.checkBox_Wall.Text ="背景墙";
				this.tChart1.Chart.Walls .Visible = false;
			}
			else
			{
				this.checkBox_Wall.Text ="背景墙";
				this.tChart1.Chart.Walls .Visible = true;
			}
		}
		#endregion


		private void button_Before_Click(object sender, System.EventArgs e)
		{
			// The day buttons move dt by one day and keep the hour; the picker handler then copies
			// the value back. The scroll bar value is not changed.
			dt = dt.AddDays(-1);
			dtp_sd.Value = dt;
		}

		private void button_Next_Click(object sender, System.EventArgs e)
		{
			dt = dt.AddDays(1);
			dtp_sd.Value =dt;
		}


#region 绘制图部分
		private void button_Ok_Click(object sender, System.EventArgs e)
		{
			// The button stays disabled until DrawAllRain re-enables it, on success or on one of
			// its early exits. The progress bar is shown again, starting from zero.
			this.button_Ok.Enabled=false;
			this.progressBar1.Visible=true;
			progressBar1.Value=0;
			// panelShow and the flash control are created once, on the first click. The panel goes
			// into the chart's group box and the flash control into the panel, and failures are
			// swallowed.
			if(panelShow==null)
			{
				try
				{
					panelShow=new System.Windows.Forms.Panel();
					panelShow.Location=new Point(10,18);
					panelShow.Name="panelShow";
					panelShow.Size = new System.Drawing.Size(980,364);
					panelShow.TabIndex = 1;
					this.groupBox1.Controls.Add(panelShow);
				}
				catch
				{

				}
			}
			if(flash==null)
			{
				try
				{
					string sDraletia=XGlobal.GetAppPath() + @"Cache\AllFI\AllRain.draletia";
					string sFile=XGlobal.GetAppPath() + @"Cache\AllFI\AllRain.f";
					flash = new PlayFlashCtrl();
					this.flash.Enabled = true;
					this.flash.Location = new System.Drawing.Point(0, 0);
					this.flash.Name = "flash";
					this.flash.Size = new System.Drawing.Size(979,363);
					this.flash.TabIndex = 2;
					this.panelShow.Controls.Add(flash);
					flash.LoadFlashFile(sDraletia,sFile);
				}
				catch
				{
				}
			}
			// All series are cleared and a fresh one of the chosen style is added. The chart is
			// then sent behind the panel so the panel shows while the worker runs, and DrawAllRain
			// brings the chart forward again.
			this.tChart1.Series.Clear();
			if(comboBox_Sty.Text=="曲面图")
			{
				surface1 = new Steema.TeeChart.Styles.Surface();
				this.tChart1.Series.Add(this.surface1);
				surface1.Brush.Color = Color.Red;
				surface1.PaletteMin = 0;
				surface1.PaletteStep = 0;
				surface1.StartColor =Color.FromArgb(((System.Byte) (254)), ((System.Byte) (192)), ((System.Byte) (64)), ((System.Byte) (0)));
				surface1.Title = "surface1";
				surface1.UseColorRange = false;
				surface1.UsePalette = true;
				surface1.XValues.DataMember = "X";
				surface1.YValues.DataMember = "Y";
				surface1.ZValues.DataMember = "Z";
			}
			else
			{
				tower1 =new Tower();
				this.tChart1.Series.Add(this.tower1);
				this.tower1.Brush.Color = System.Drawing.Color.Red;
				this.tower1.Origin = 0;
				this.tower1.PaletteMin = 0;
				this.tower1.PaletteStep = 0;
				this.tower1.PercentWidth = 70;
				this.tower1.StartColor = Color.FromArgb(((System.Byte) (254)), ((System.Byte) (255)), ((System.Byte) (128)), ((System.Byte) (0)));
				this.tower1.Title = "tower1";
				this.tower1.TowerStyle =  Steema.TeeChart.Styles.TowerStyles.Pyramid;
				this.tower1.XValues.DataMember = "X";
				this.tower1.YValues.DataMember = "Y";
				this.tower1.ZValues.DataMember = "Z";
			}
			this.tChart1.SendToBack();
			RunTheThread();
		}
		#endregion

		private void FormAllRain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
            // Closing aborts a running worker and disposes the flash control, the panel and the
            // chart. Failures during abort or chart disposal are ignored.
            if (threadStat != null)
            {
                try
                {
                    threadStat.Abort();
                    threadStat = null;
                }
                catch
                {
                }
            }
            if (flash != null)
            {
                flash.Dispose();
            }

            if (panelShow != null)
            {
                panelShow.Dispose();
            }
            if (tChart1 != null)
            {
                try
                {
                    tChart1.Dispose();
                }
                catch
                {
                }
            }
		}

		private void dtp_sd_ValueChanged(object sender, System.EventArgs e)
		{
			// dt follows the picker on every change, including changes set in code by Go and the
			// day buttons.
			dt=dtp_sd.Value;
		}

		private void btnStartConditionStatistic_Click(object sender, System.EventArgs e)
		{
			// If the start is later than the end, a message is shown, the start is reset to the
			// end and no query runs.
			if(this.dateTimeStart.Value>this.dateTimeEnd.Value)
			{
				MessageBox.Show("起始时间不能大于结束时间");
				this.dateTimeStart.Value=this.dateTimeEnd.Value;
				return;
			}
			this.progressBar2.Value=0;

			try
			{
				if(es==null)
					es=new ElementStatistic();
				// The helper receives the list view and progressBar2 and fills them itself. After
				// it returns, the placeholder image is disposed so the list shows its results, and
				// any exception is swallowed.
				es.GetAllQueryCustomStatistic(this.lstViewSixElementsResult, this.progressBar2, 1, this.dateTimeStart.Value.ToString(), this.dateTimeEnd.Value.ToString(), this.strServerName, this.strPort, this.strUserName, this.strPassword, this.strDataBase);
				if(imageCtrl!=null)
				{
					imageCtrl.Dispose();
					imageCtrl=null;
				}
				this.lstViewSixElementsResult.BringToFront();
				this.lstViewSixElementsResult.Refresh();
			}
			catch
			{

			}
		
		}

		private void comboBox_DataAssi_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The chosen value is stored as resolution index 3 in the shared parameters, the same
			// value the axis labels multiply by. It is saved to the parameter XML file at once;
			// every listed item is an integer, so the conversion succeeds for a selected item.
			ElementsField.DZXParams.nResolution[3]=Convert.ToInt32(this.comboBox_DataAssi.Text.Trim());
			ElementsField.DZXParams.SaveToFile(ElementsField.DZXParams.GetXMLFileName());
		}

	}
}
