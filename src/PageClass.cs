/*
 * Extends the line layout with pages of a fixed number of lines and tracks a current page index.
 * 整形処理 rebuilds every cell, line and page from 段落クラス, and ページ位置調整 wraps that rebuild so the page
 * holding a given source position becomes current. Navigation methods move ページ位置, and the track
 * bar, label and cursor helpers sync it with the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AozoraDocumentReader2005
{
    public class PageClass : LetterClass
    {
        /// <summary>
        /// Index into 行 of each page's first line.
        /// </summary>
        private List<int> ページ行番号リスト = new List<int>();
        private int ページ位置;

        /// <summary>
        /// Starts a page every 行文字数 lines; 25 lines with 行文字数 10 give [0, 10, 20], which is three
        /// pages. 行文字数 must be nonzero.
        /// </summary>
        private void ページ処理(int 行文字数)
        {
            for (int i = 0; i < 行.Count; i++)
            {
                if (i % 行文字数 == 0)
                {
                    ページ行番号リスト.Add(i);
                }
            }
        }

        /// <summary>
        /// Walks the cells in order, stepping the page number when a cell reaches the next page's
        /// first cell, and returns the page of the first marked cell. With no mark it returns 0,
        /// and 文字リスト位置 ends at the cell count.
        /// </summary>
        public int マーク位置検索(out int 文字リスト位置)
        {
            int ページ番号 = 0;
            for (文字リスト位置 = 0; 文字リスト位置 < 文字リスト.Count; 文字リスト位置++)
            {
                if (ページ番号 < ページ数() - 1 && 文字リスト位置 >= 行[ページ行番号リスト[ページ番号 + 1]])
                {
                    ページ番号++;
                }
                if (文字リスト[文字リスト位置].源文字セット有 && (段落クラス.源文字マークゲット(文字リスト[文字リスト位置].源文字セット位置)))
                {
                    return ページ番号;
                }
            }
            return 0;
        }

        private int マーク位置検索()
        {
            int 文字リスト位置;
            return マーク位置検索(out 文字リスト位置);
        }

        /// <summary>
        /// Each paragraph's ruby and line passes start at the cell count before its copy, so only
        /// its new cells are processed; pages are cut once every line exists.
        /// </summary>
        private void 整形処理(bool ルビ処理有, int 一文字ルビ数, int 行文字数, int 列文字数)
        {
            文字リスト.Clear();
            ページ行番号リスト.Clear();
            行.Clear();
            int 処理開始位置 = 0;
            for (int i = 0; i < 段落クラス.段落カウント(); i++)
            {
                段落クラス.一段落コピー処理(i, 文字リスト);
                if (ルビ処理有 == true)
                {
                    一段落ルビ処理(一文字ルビ数, 処理開始位置);
                }
                一段落整形処理(列文字数, 処理開始位置);
                処理開始位置 = 文字リスト.Count;
            }
            ページ処理(行文字数);
        }

        /// <summary>
        /// Skips padding cells from the page's first cell to the first cell mapped to a source
        /// character, and returns that cell's position.
        /// </summary>
        public int 源文字位置計算()
        {
            int 先頭からの位置 = 0;
            while (!(文字リスト[行[ページ行番号リスト[ページ位置]] + 先頭からの位置].源文字セット有))
            {
                先頭からの位置++;
            }
            return 文字リスト[行[ページ行番号リスト[ページ位置]] + 先頭からの位置].源文字セット位置;
        }

        /// <summary>
        /// The row counts lines from the page's first line, and the column is added to that line's
        /// first cell index.
        /// </summary>
        protected int 文字位置(int 行番号, int 列番号)
        {
            return 行[ページ行番号リスト[ページ位置] + 行番号] + 列番号;
        }

        /// <summary>
        /// True when the row or the cell lies past the end of the layout.
        /// </summary>
        protected bool 終端(int 行番号, int 列番号)
        {
            if (行.Count <= ページ行番号リスト[ページ位置] + 行番号)
            {
                return true;
            }
            if (文字リスト.Count <= 行[ページ行番号リスト[ページ位置] + 行番号] + 列番号)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The mark on 源文字位置 lasts only for this call: the layout is rebuilt, the page holding the
        /// marked cell becomes current, and then the mark is cleared.
        /// </summary>
        public void ページ位置調整(int 源文字位置, bool ルビ処理有, int 一文字ルビ数, int 行文字数, int 列文字数)
        {
            段落クラス.源文字マークセット(源文字位置, true);
            整形処理(ルビ処理有, 一文字ルビ数, 行文字数, 列文字数);
            ページ位置 = マーク位置検索();
            段落クラス.源文字マークセット(源文字位置, false);
        }

        public void ページ位置リセット()
        {
            ページ位置 = 0;
        }

        private int ページ数()
        {
            return ページ行番号リスト.Count;
        }

        /// <summary>
        /// Maximum is set before Value so that Value stays within the range TrackBar enforces.
        /// </summary>
        public void トラックバー設定(TrackBar トラックバー)
        {
            トラックバー.Maximum = ページ数() - 1;
            トラックバー.Minimum = 0;
            トラックバー.Value = ページ位置;
        }

        public void トラックバーページ位置変更(TrackBar トラックバー)
        {
            トラックバー.Value = ページ位置;
        }

        public void トラックバースクロール(TrackBar トラックバー)
        {
            ページ位置 = トラックバー.Value;
        }

        public void ページ番号表示(int トラックバー位置, Label ページラベル)
        {
            ページラベル.Text = (トラックバー位置 + 1) + "/" + ページ数();
        }

        public bool ファイル読み込み処理(string ファイル名)
        {
            return 段落クラス.ファイル読み込み処理(ファイル名);
        }

        protected string ページ表示()
        {
            return (ページ位置 + 1) + "/" + ページ数();
        }

        public void 次ページ()
        {
            if (ページ位置 < ページ数() - 1)
            {
                ページ位置++;
            }
        }

        public void 前ページ()
        {
            if (0 < ページ位置)
            {
                ページ位置--;
            }
        }

        /// <summary>
        /// Takes the value unchecked; 文字位置 and 終端 index ページ行番号リスト with it, so it must be a valid
        /// page.
        /// </summary>
        public void ページ位置設定(int ページ位置)
        {
            this.ページ位置 = ページ位置;
        }

        public void 最終ページ移動()
        {
            ページ位置 = ページ数() - 1;
        }

        /// <summary>
        /// Clamps the target to the first and last page.
        /// </summary>
        public void ページ移動(int 移動幅)
        {
            if (ページ位置 + 移動幅 < 0)
            {
                ページ位置 = 0;
            }
            else if (ページ位置 + 移動幅 > ページ数() - 1)
            {
                ページ位置 = ページ数() - 1;
            }
            else
            {
                ページ位置 += 移動幅;
            }
        }

        /// <summary>
        /// Shows the direction of the next page, left in vertical writing and down otherwise, or
        /// the default cursor on the last page.
        /// </summary>
        public void 次ページカーソル(Reader リーダークラス)
        {
            if (ページ位置 < ページ数() - 1)
            {
                if (リーダークラス.縦書き)
                {
                    リーダークラス.Cursor = Cursors.PanWest;
                }
                else
                {
                    リーダークラス.Cursor = Cursors.PanSouth;
                }
            }
            else
            {
                リーダークラス.Cursor = Cursors.Default;
            }
        }

        public void 前ページカーソル(Reader リーダークラス)
        {
            if (0 < ページ位置)
            {
                if (リーダークラス.縦書き)
                {
                    リーダークラス.Cursor = Cursors.PanEast;
                }
                else
                {
                    リーダークラス.Cursor = Cursors.PanNorth;
                }
            }
            else
            {
                リーダークラス.Cursor = Cursors.Default;
            }
        }
    }
}
