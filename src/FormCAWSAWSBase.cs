using System.Windows.Forms;

namespace CAWSAnyWhereServer
{
	/// <summary>
	/// 所有分析窗体的基类。
	/// </summary>
	public class FormCAWSAWSBase : Form
	{
	}
}
