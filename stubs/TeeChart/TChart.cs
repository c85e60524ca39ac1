// 替身:代替 Steema TeeChart for .NET 的图表控件 TChart(TeeChart 无处可得)。
// 只有三个全站分析窗体用到的类型与成员;设置只是保存下来,
// 图表只画标题和每个可见序列的点(x 横向、z 纵向、颜色按 y 的大小),不画三维、图例和背景墙。
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;

namespace Steema.TeeChart
{
	public enum LegendAlignments { Left, Right, Top, Bottom }
	public enum LegendStyles { Auto, Series, Values, LastValues }

	public class Gradient
	{
		public LinearGradientMode Direction;
		public Color EndColor;
		public Color MiddleColor;
		public Color StartColor;
		public bool UseMiddle;
		public bool Visible;
		public int Transparency;
	}

	public class ChartBrush
	{
		public Color Color;
		public Gradient Gradient=new Gradient();
	}

	public class ChartPen
	{
		public Color Color;
		public bool Visible=true;
		public int Width=1;
	}

	public class Shadow
	{
		public ChartBrush Brush=new ChartBrush();
		public int Height;
		public int Width;
		public bool Visible;
	}

	public class Header
	{
		public string[] Lines=new string[0];
		public Color Color=Color.Black;

		public string Text
		{
			get { return string.Join("\n",Lines); }
			set { Lines=new string[]{value}; }
		}
	}

	public class LegendSymbol
	{
		public bool DefaultPen;
		public bool Visible;
		public int Width;
	}

	public class Legend
	{
		public LegendAlignments Alignment;
		public bool FontSeriesColor;
		public Gradient Gradient=new Gradient();
		public LegendStyles LegendStyle;
		public Shadow Shadow=new Shadow();
		public LegendSymbol Symbol=new LegendSymbol();
		public bool Visible=true;
	}

	public class Bevel
	{
		public Drawing.BevelStyles Outer;
	}

	public class Panel
	{
		public Bevel Bevel=new Bevel();
		public ChartBrush Brush=new ChartBrush();
		public Gradient Gradient=new Gradient();
		public ChartPen Pen=new ChartPen();
		public Shadow Shadow=new Shadow();
	}

	public class Wall
	{
		public ChartBrush Brush=new ChartBrush();
		public Gradient Gradient=new Gradient();
		public bool Transparent;
	}

	public class Walls
	{
		public Wall Back=new Wall();
		public Wall Bottom=new Wall();
		public Wall Left=new Wall();
		public Wall Right=new Wall();
		public bool Visible=true;
	}

	public class Aspect
	{
		public int Chart3DPercent;
		public int ColorPaletteIndex;
		public int Elevation;
		public bool Orthogonal;
		public int Rotation;
		public SmoothingMode SmoothingMode;
		public TextRenderingHint TextRenderingHint;
		public int ThemeIndex;
		public double Zoom;
	}

	public class AxisLabelsItems
	{
		private ArrayList m_Items=new ArrayList();

		/// <summary>
		/// Custom labels are only stored and never drawn here, whereas TeeChart shows them on the
		/// axis in place of its own labels.
		/// </summary>
		public void Add(double value,object text)
		{
			m_Items.Add(new DictionaryEntry(value,text));
		}

		public void Clear()
		{
			m_Items.Clear();
		}
	}

	public class AxisLabels
	{
		public AxisLabelsItems Items=new AxisLabelsItems();
	}

	public class AxisTicks
	{
		public int Length;
	}

	public class Axis
	{
		public ChartPen Grid=new ChartPen();
		public AxisTicks Ticks=new AxisTicks();
		public AxisLabels Labels=new AxisLabels();
		public bool Visible=true;
	}

	public class Axes
	{
		public Axis Bottom=new Axis();
		public Axis Left=new Axis();
		public Axis Right=new Axis();
		public Axis Top=new Axis();
		public Axis Depth=new Axis();
	}

	public class SeriesCollection
	{
		private TChart m_Chart;
		private ArrayList m_List=new ArrayList();

		public SeriesCollection(TChart chart)
		{
			m_Chart=chart;
		}

		public int Count
		{
			get { lock (m_List) { return m_List.Count; } }
		}

		public Series this[int index]
		{
			get { lock (m_List) { return (Series)m_List[index]; } }
		}

		public void Add(Series s)
		{
			s.Chart=m_Chart;
			lock (m_List) { m_List.Add(s); }
		}

		public void AddRange(Series[] series)
		{
			foreach (Series s in series)
				Add(s);
		}

		public void Remove(Series s)
		{
			lock (m_List) { m_List.Remove(s); }
		}

		public void Clear()
		{
			lock (m_List) { m_List.Clear(); }
		}
	}

	public class ToolsCollection
	{
		private ArrayList m_List=new ArrayList();

		/// <summary>
		/// Tools are only kept in this stub: a Rotate tool here does not let the user turn the
		/// chart with the mouse, as it does in TeeChart.
		/// </summary>
		public void Add(Tool t)
		{
			m_List.Add(t);
		}

		public void AddRange(Tool[] tools)
		{
			m_List.AddRange(tools);
		}
	}

	public class TChart : Control
	{
		public Aspect Aspect=new Aspect();
		public Axes Axes=new Axes();
		public Header Header=new Header();
		public Legend Legend=new Legend();
		public Panel Panel=new Panel();
		public Walls Walls=new Walls();
		public SeriesCollection Series;
		public ToolsCollection Tools=new ToolsCollection();

		public TChart()
		{
			Series=new SeriesCollection(this);
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint,true);
		}

		public TChart Chart
		{
			get { return this; }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g=e.Graphics;
			// The background is always plain white here, and the Panel brush, gradient, bevel and
			// shadow are never drawn, unlike TeeChart.
			g.Clear(Color.White);
			int iTop=4;
			using (Font font=new Font(FontFamily.GenericSansSerif,10))
			{
				string strText=Header.Text;
				if (strText.Length>0)
				{
					SizeF size=g.MeasureString(strText,font);
					using (Brush brush=new SolidBrush(Header.Color))
						g.DrawString(strText,font,brush,(Width-size.Width)/2,iTop);
					iTop=iTop+(int)size.Height+4;
				}
			}
			Rectangle rect=new Rectangle(10,iTop,Width-20,Height-iTop-10);
			for (int i=0;i<Series.Count;i++)
			{
				Series s=Series[i];
				if (s.Visible)
					s.Paint(g,rect);
			}
		}
	}
}

namespace Steema.TeeChart.Drawing
{
	public enum BevelStyles { None, Raised, Lowered }
}
