/*
 * Lays out a flat list of character cells into fixed-width lines and records each line's first
 * cell index in 行. For each appended paragraph, PageClass calls 一段落ルビ処理, which spreads long ruby
 * over inserted space cells, and then 一段落整形処理, which inserts indent and raise padding and records
 * line starts. Indent and raise state lives in fields, so a block keeps applying across paragraphs
 * until a cell ends it or opens another one.
 */
using System;
using System.Collections.Generic;

namespace AozoraDocumentReader2005
{
    public class LetterClass
    {
        protected List<文字セット> 文字リスト = new List<文字セット>();
        /// <summary>
        /// First cell index of each line, in ascending order; padding inserted at a line start sits
        /// at the recorded index, so it belongs to that line.
        /// </summary>
        protected List<int> 行 = new List<int>();
        public ParagraphClass 段落クラス = new ParagraphClass();

        /// <summary>
        /// Block state set by a cell with a positive ここから字下げ and cleared by ブロック終わり処理; the first
        /// value is used only for a paragraph's first line.
        /// </summary>
        private int? 折り返し１行目字下げ;
        private int ここから字下げ;
        private int? ここから字上げ;

        /// <summary>
        /// True for small kana, commas, full stops and closing brackets, or for any substring of
        /// that set; 一段落整形処理 hangs one such cell at the end of a full line.
        /// </summary>
        protected bool ぶら下がり文字(string 検査文字)
        {
            if ("、。ぁぃぅぇぉっゃゅょゎァィゥェォッャュョヮ」』）〕〉】］｝".IndexOf(検査文字) >= 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Keeps at most 一文字ルビ数 ruby characters on each cell and moves the excess, that many at a
        /// time, onto space cells inserted after it. With 2 and five ruby characters, ruby 2 and 3
        /// go to a new cell at i+1, ruby 4 goes to one at i+2, the loop below trims three, and i
        /// skips both new cells. 一文字ルビ数 is used as a divisor, so it must be at least 1.
        /// </summary>
        protected void 一段落ルビ処理(int 一文字ルビ数, int 処理開始位置)
        {
            for (int i = 処理開始位置; i < 文字リスト.Count; i++)
            {
                文字セット 親文字 = 文字リスト[i];
                int 追加文字数 = 0;
                int j = 一文字ルビ数;
                while (j < 親文字.ルビ.Count)
                {
                    if (j % 一文字ルビ数 == 0)
                    {
                        追加文字数++;
                        文字セット 文字セット = new 文字セット();
                        文字セット.文字 = "　";
                        文字セット.ルビ = new List<char>();
                        文字セット.ルビ開始 = false;
                        文字セット.ルビ割付文字数 = 0;
                        文字セット.太字 = false;
                        文字セット.源文字セット有 = false;
                        文字セット.レ = '\0';
                        文字セット.一二 = '\0';
                        文字セット.字下げ = 0;
                        文字セット.折り返し１行目字下げ = null;
                        文字セット.ここから字下げ = 0;
                        文字セット.ここで字下げ終わり = false;
                        文字セット.字上げ = null;
                        文字セット.ここから字上げ = null;
                        文字セット.ここで字上げ終わり = false;
                        文字リスト.Insert(i + 追加文字数, 文字セット);
                    }
                    文字リスト[i + 追加文字数].ルビ.Add(親文字.ルビ[j]);
                    j++;
                }
                for (int k = 文字リスト[i].ルビ.Count; 一文字ルビ数 < k; k--)
                {
                    文字リスト[i].ルビ.RemoveAt(一文字ルビ数);
                }
                i += 追加文字数;
            }
        }

        /// <summary>
        /// Called after a cell is placed, so a cell carrying an end flag is itself still laid out
        /// under its block.
        /// </summary>
        private void ブロック終わり処理(文字セット 文字)
        {
            if (文字.ここで字下げ終わり)
            {
                折り返し１行目字下げ = null;
                ここから字下げ = 0;
            }
            if (文字.ここで字上げ終わり)
            {
                ここから字上げ = null;
            }
        }

        /// <summary>
        /// Splits the cells from 処理開始位置 onward into lines of 列文字数 cells and inserts indent and
        /// raise padding. Each call starts a new line, so paragraphs never share one, and 列文字数 must
        /// be positive.
        /// </summary>
        protected void 一段落整形処理(int 列文字数, int 処理開始位置)
        {
            int 行内文字数 = 0;
            for (int i = 処理開始位置; i < 文字リスト.Count; i++)
            {
                if (文字リスト[i].ここから字下げ > 0)
                {
                    折り返し１行目字下げ = 文字リスト[i].折り返し１行目字下げ;
                    ここから字下げ = 文字リスト[i].ここから字下げ;
                }
                if (文字リスト[i].ここから字上げ.HasValue)
                {
                    ここから字上げ = 文字リスト[i].ここから字上げ;
                }
                if (行内文字数 == 0)
                {
                    行.Add(i);
                    int 字下げ数;
                    if (i == 処理開始位置 && 折り返し１行目字下げ.HasValue)
                    {
                        字下げ数 = 折り返し１行目字下げ.Value;
                    }
                    else
                    {
                        字下げ数 = ここから字下げ;
                    }
                    if (文字リスト[i].字下げ > 0)
                    {
                        字下げ数 = 文字リスト[i].字下げ;
                    }
                    for (int j = 0; j < 字下げ数; j++)
                    {
                        文字セット 文字セット = new 文字セット();
                        文字セット.文字 = "　";
                        文字セット.ルビ = new List<char>();
                        文字セット.ルビ開始 = false;
                        文字セット.ルビ割付文字数 = 0;
                        文字セット.太字 = false;
                        文字セット.源文字セット有 = false;
                        文字セット.レ = '\0';
                        文字セット.一二 = '\0';
                        文字セット.字下げ = 0;
                        文字セット.折り返し１行目字下げ = null;
                        文字セット.ここから字下げ = 0;
                        文字セット.ここで字下げ終わり = false;
                        文字セット.字上げ = null;
                        文字セット.ここから字上げ = null;
                        文字セット.ここで字上げ終わり = false;
                        文字リスト.Insert(i + j, 文字セット);
                        行内文字数++;
                    }
                    i += 字下げ数;
                }
                // True only when no indent was inserted before the paragraph's first cell, because
                // padding advances i.
                if (i == 処理開始位置)
                {
                    int? 行末開始位置 = ここから字上げ;
                    if (文字リスト[i].字上げ.HasValue)
                    {
                        行末開始位置 = 文字リスト[i].字上げ;
                    }
                    if (行末開始位置.HasValue)
                    {
                        // Pads the front so the last line ends 行末開始位置 cells short of the column
                        // end. With 列文字数 40, a 50-cell paragraph and 字上げ 2, -12 becomes 28, so the
                        // lines hold 40 and then 38 cells, leaving 2 free when nothing hangs.
                        int 追加文字数 = 列文字数 - (文字リスト.Count - 処理開始位置) - 行末開始位置.Value;
                        while (追加文字数 < 0)
                        {
                            追加文字数 += 列文字数;
                        }
                        for (int j = 0; j < 追加文字数; j++)
                        {
                            文字セット 文字セット = new 文字セット();
                            文字セット.文字 = "　";
                            文字セット.ルビ = new List<char>();
                            文字セット.ルビ開始 = false;
                            文字セット.ルビ割付文字数 = 0;
                            文字セット.太字 = false;
                            文字セット.源文字セット有 = false;
                            文字セット.レ = '\0';
                            文字セット.一二 = '\0';
                            文字セット.字下げ = 0;
                            文字セット.折り返し１行目字下げ = null;
                            文字セット.ここから字下げ = 0;
                            文字セット.ここで字下げ終わり = false;
                            文字セット.字上げ = null;
                            文字セット.ここから字上げ = null;
                            文字セット.ここで字上げ終わり = false;
                            文字リスト.Insert(i + j, 文字セット);
                            行内文字数++;
                        }
                        i += 追加文字数;
                    }
                }
                ブロック終わり処理(文字リスト[i]);
                行内文字数++;
                if (行内文字数 >= 列文字数)
                {
                    // One following hanging cell joins the full line, making it 列文字数 + 1 cells
                    // long, and its end flags are applied too.
                    if ((i + 1 < 文字リスト.Count) && (ぶら下がり文字(文字リスト[i + 1].文字)))
                    {
                        i++;
                        ブロック終わり処理(文字リスト[i]);
                    }
                    行内文字数 = 0;
                }
            }
        }

        /// <summary>
        /// One layout cell. Padding cells are spaces with no ruby, no directives and 源文字セット有 false,
        /// so they map to no source position.
        /// </summary>
        public class 文字セット
        {
            public string 文字;
            public List<char> ルビ;
            public bool ルビ開始;
            public int ルビ割付文字数;
            public bool 太字;
            public bool 源文字セット有;
            public int 源文字セット位置;
            public char レ;	//未実装
            public char 一二;	//未実装
            public int 字下げ;
            public int? 折り返し１行目字下げ;
            public int ここから字下げ;
            public bool ここで字下げ終わり;
            public int? 字上げ;
            public int? ここから字上げ;
            public bool ここで字上げ終わり;
        }
    }
}
