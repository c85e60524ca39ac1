// 替身:代替播放 Flash 动画的 PlayFlash.PlayFlashCtrl 控件。
// Flash 播放器在此无处可得,本控件只检查动画文件,然后显示一块空白面板。
using System.IO;
using System.Windows.Forms;

namespace PlayFlash
{
	public class PlayFlashCtrl : UserControl
	{
		public void LoadFlashFile(string strMovieFile,string strIndexFile)
		{
			if (!File.Exists(strMovieFile))
				throw new FileNotFoundException("动画文件不存在",strMovieFile);
			if (!File.Exists(strIndexFile))
				throw new FileNotFoundException("动画索引文件不存在",strIndexFile);
		}
	}
}
