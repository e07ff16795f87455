/*
 * Holds one search hit: its source position, paragraph opening, nearby text and length.
 */
namespace AozoraDocumentReader2005
{
    public class 検索セット
    {
        public int 検索源文字位置;  // 源文字リスト位置
        public string 段落初め;
        public string 前後;
        public int 検索文字数;
    }
}
