// 替身:代替 Steema TeeChart for .NET 的工具(Rotate);只保存设置。
using System.ComponentModel;

namespace Steema.TeeChart.Tools
{
	public class Tool : Component
	{
		public bool Active;
	}

	public class Rotate : Tool
	{
	}
}
