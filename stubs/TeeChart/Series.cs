// 替身:代替 Steema TeeChart for .NET 的序列(Surface、Tower)。
// 序列保存加进来的点;图表把可见序列画成平面色块图,不画三维。
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;

namespace Steema.TeeChart.Styles
{
	public enum TowerStyles { Cube, Rectangle, Cover, Cylinder, Arrow, Cone, Pyramid, SlantCube }

	public class ValueList
	{
		public string DataMember="";
		private ArrayList m_Values=new ArrayList();

		public int Count
		{
			get { return m_Values.Count; }
		}

		public double this[int index]
		{
			get { return (double)m_Values[index]; }
		}

		internal void Add(double value)
		{
			m_Values.Add(value);
		}

		internal void Clear()
		{
			m_Values.Clear();
		}
	}

	public class Series : Component
	{
		public ChartBrush Brush=new ChartBrush();
		public ChartPen Pen=new ChartPen();
		public string Title="";
		public bool Visible=true;
		public ValueList XValues=new ValueList();
		public ValueList YValues=new ValueList();
		public ValueList ZValues=new ValueList();
		internal TChart Chart;

		public void Add(double x,double y,double z)
		{
			lock (this)
			{
				XValues.Add(x);
				YValues.Add(y);
				ZValues.Add(z);
			}
		}

		public void Clear()
		{
			lock (this)
			{
				XValues.Clear();
				YValues.Clear();
				ZValues.Clear();
			}
		}

		/// <summary>
		/// Empty, unlike TeeChart, where BeginUpdate and EndUpdate hold back repainting while
		/// points are added between them.
		/// </summary>
		public void BeginUpdate()
		{
		}

		public void EndUpdate()
		{
		}

		public void RefreshSeries()
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (Chart!=null)
				Chart.Series.Remove(this);
			base.Dispose(disposing);
		}

		internal void Paint(Graphics g,Rectangle rect)
		{
			lock (this)
			{
				int iCount=XValues.Count;
				if (iCount==0 || rect.Width<=0 || rect.Height<=0)
					return;
				double xMin=double.MaxValue,xMax=double.MinValue,zMin=double.MaxValue,zMax=double.MinValue,yMin=double.MaxValue,yMax=double.MinValue;
				for (int i=0;i<iCount;i++)
				{
					xMin=Math.Min(xMin,XValues[i]); xMax=Math.Max(xMax,XValues[i]);
					zMin=Math.Min(zMin,ZValues[i]); zMax=Math.Max(zMax,ZValues[i]);
					yMin=Math.Min(yMin,YValues[i]); yMax=Math.Max(yMax,YValues[i]);
				}
				float fCellWidth=(float)(rect.Width/(xMax-xMin+1));
				float fCellHeight=(float)(rect.Height/(zMax-zMin+1));
				for (int i=0;i<iCount;i++)
				{
					// Colours come from a fixed blue-to-red ramp by y, and the Custom3DPalette
					// palette settings are never read here, unlike TeeChart, which colours cells
					// from them.
					double dRate=yMax>yMin ? (YValues[i]-yMin)/(yMax-yMin) : 0.5;
					Color color=Color.FromArgb((int)(255*dRate),64,(int)(255*(1-dRate)));
					using (SolidBrush brush=new SolidBrush(color))
					{
						g.FillRectangle(brush,rect.Left+(float)(XValues[i]-xMin)*fCellWidth,rect.Top+(float)(ZValues[i]-zMin)*fCellHeight,fCellWidth,fCellHeight);
					}
				}
			}
		}
	}

	public class Custom3DPalette : Series
	{
		public double PaletteMin;
		public double PaletteStep;
		public Color StartColor;
		public bool UseColorRange;
		public bool UsePalette;
	}

	public class Surface : Custom3DPalette
	{
		public bool WireFrame;
		public bool DotFrame;
	}

	public class Tower : Custom3DPalette
	{
		public double Origin;
		public int PercentWidth;
		public TowerStyles TowerStyle;
	}
}
