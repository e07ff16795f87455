/*
 * Plain data holder with two public integer fields and two string fields, and no behaviour.
 */
using System.Windows.Forms;


namespace AozoraDocumentReader2005
{
	public class 検索結果
	{
		public 検索結果()
		{ }

		public int 検索源文字位置;
		public int 検索文字数;
		public string 段落初め;
		public string 前後;
	}
}
