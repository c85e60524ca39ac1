/*
 * Shows one image file stretched over the whole control; a missing file throws
 * FileNotFoundException before the control changes.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ShowImageCtrl
{
	/// <summary>
	/// 显示一幅图片的控件。
	/// </summary>
	public class ShowImageCtrl : UserControl
	{
		public void LoadFlashFile(string strFile)
		{
			if (!File.Exists(strFile))
				throw new FileNotFoundException("图片文件不存在",strFile);
			this.BackgroundImage=Image.FromFile(strFile);
			this.BackgroundImageLayout=ImageLayout.Stretch;
		}
	}
}
