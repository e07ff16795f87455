/*
 * Reads a text file line by line, treating each line as a paragraph, and builds on SourceClass's
 * character parser to copy paragraphs and search them. ファイル読み込み処理 must run first: it resets the
 * inherited state, records in 段落リスト the 源文字リスト index where each line starts, and parses the line.
 * 一段落コピー処理 turns one paragraph's source entries into 文字セット items. 検索 scans the concatenated plain
 * text, maps each hit back to a source index, and attaches a short paragraph opening and a snippet
 * around the hit.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace AozoraDocumentReader2005
{
    public class ParagraphClass : SourceClass
    {
        /// <summary>
        /// Start index in 源文字リスト of each paragraph, in ascending order; paragraph n runs up to the
        /// next start, or to the end of 源文字リスト for the last one. A line made only of annotations
        /// adds no entries, so two neighbouring starts can be equal and that paragraph is empty.
        /// </summary>
        List<int> 段落リスト = new List<int>();

        #region コピー処理　文字クラスをコピーして記録する
        /// <summary>
        /// コピー処理　文字クラスをコピーして記録する
        /// この処理は、段落ごとに行われる。
        /// </summary>
        public void 一段落コピー処理(int 段落番号, List<LetterClass.文字セット> 文字リスト)
        {
            int start;
            int end;

            start = 段落リスト[段落番号];
            if (段落番号 < 段落リスト.Count - 1)
            {
                end = 段落リスト[段落番号 + 1];
            }
            else
            {
                end = 源文字リスト.Count;
            }

            for (int i = start; i < end; i++)
            {
                LetterClass.文字セット 文字 = new LetterClass.文字セット();
                文字.文字 = 源文字リスト[i].文字;
                // ルビセット returns a fresh list, so the copy does not share the source entry's ruby
                // list.
                文字.ルビ = base.ルビセット(i);
                文字.ルビ開始 = 源文字リスト[i].ルビ開始;
                文字.ルビ割付文字数 = 源文字リスト[i].ルビ割付文字数;
                文字.太字 = 源文字リスト[i].太字;
                文字.源文字セット有 = true;
                文字.源文字セット位置 = i;
                文字.レ = 源文字リスト[i].レ;
                文字.一二 = 源文字リスト[i].一二;
                文字.字下げ = 源文字リスト[i].字下げ;
                文字.折り返し１行目字下げ = 源文字リスト[i].折り返し１行目字下げ;
                文字.ここから字下げ = 源文字リスト[i].ここから字下げ;
                文字.ここで字下げ終わり = 源文字リスト[i].ここで字下げ終わり;
                文字.字上げ = 源文字リスト[i].字上げ;
                文字.ここから字上げ = 源文字リスト[i].ここから字上げ;
                文字.ここで字上げ終わり = 源文字リスト[i].ここで字上げ終わり;
                文字リスト.Add(文字);
            }
        }
        #endregion

        #region ファイル読み込み処理　ファイルを１行ずつ読み込み　源文字セットへ
        /// <summary>
        /// ファイル読み込み処理　ファイルを１行ずつ読み込み　源文字セットへ
        /// </summary>
        public bool ファイル読み込み処理(string ファイル名)
        {
            // All four inherited collections are reset together because 段落リスト indices, 本文文字列
            // offsets and the mapping's keys and values must all refer to the same 源文字リスト.
            源文字リスト.Clear();
            段落リスト.Clear();
            本文文字列.Remove(0, 本文文字列.Length);
            本文文字列源文字リスト対応リスト.Clear();

            try
            {
                using (StreamReader 読み込みストリーム = new StreamReader(ファイル名))
                {
                    string 読み込み１段落;
                    読み込み１段落 = 読み込みストリーム.ReadLine();
                    while (読み込み１段落 != null)
                    {
                        段落リスト.Add(源文字リスト.Count);
                        一段落読み込み処理(読み込み１段落);
                        読み込み１段落 = 読み込みストリーム.ReadLine();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any read error, including a missing file, shows a warning and returns false;
                // errors while parsing a line are caught inside 一段落読み込み処理 and do not reach here.
                MessageBox.Show(ex.Message, "ファイル読み込みエラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }
        #endregion

        public int 段落カウント()
        {
            return 段落リスト.Count;
        }

        #region 検索関係
        public List<検索セット> 検索源文字位置リスト = new List<検索セット>();

        /// <summary>
        /// Scans 段落リスト linearly for the paragraph holding 検索源文字位置. 段落初め gets up to its first 10
        /// entries. 前後 starts 5 entries before the hit, clamped to the paragraph start, and covers
        /// 10 plus the hit length in entries, clamped to the paragraph end. Example: a paragraph of
        /// entries 100 to 129 with a one-character hit at 103 starts at 98, is clamped to 100,
        /// covers 11 entries and returns entries 100 to 110.
        /// </summary>
        private void 段落初めゲット(int 検索源文字位置, string 検索文字列, out string 段落初め, out string 前後, out int 検索文字数)
        {
            段落初め = "";
            前後 = "";
            検索文字数 = 検索文字列.Length;
            for (int i = 0; i < 段落リスト.Count; i++)
            {
                int 段落終わり = 源文字リスト.Count;
                if (i < 段落リスト.Count - 1)
                {
                    段落終わり = 段落リスト[i + 1];
                }
                if (段落リスト[i] <= 検索源文字位置 && 段落終わり > 検索源文字位置)
                {
                    #region 段落初め取得
                    int 初め最大文字数 = 10;
                    if (段落終わり - 段落リスト[i] < 初め最大文字数)
                    {
                        初め最大文字数 = 段落終わり - 段落リスト[i];
                    }

                    StringBuilder 初め文字列 = new StringBuilder();
                    int j;
                    for (j = 0; j < 初め最大文字数; j++)
                    {
                        初め文字列.Append(源文字リスト[段落リスト[i] + j].文字);
                    }
                    段落初め = 初め文字列.ToString();
                    #endregion

                    #region 前後

                    int 前後開始位置 = 検索源文字位置 - 5;
                    if (前後開始位置 < 段落リスト[i])
                    {
                        前後開始位置 = 段落リスト[i];
                    }

                    // サロゲート文字は源文字１つ分として数える
                    検索文字数 = 検索文字列.Length;
                    // For example, a string made of one surrogate pair plus one ordinary char has
                    // Length 3 but counts as 2 entries.
                    for (int k = 0; k < 検索文字列.Length; k++)
                    {
                        if (char.IsHighSurrogate(検索文字列[k]))
                        {
                            検索文字数--;
                        }
                    }

                    int 前後取得文字数 = 10 + 検索文字数;
                    if (前後開始位置 + 前後取得文字数 >= 段落終わり)
                    {
                        前後取得文字数 = 段落終わり - 前後開始位置;
                    }

                    StringBuilder 前後文字 = new StringBuilder();
                    for (int k = 0; k < 前後取得文字数; k++)
                    {
                        前後文字.Append(源文字リスト[前後開始位置 + k].文字);
                    }
                    前後 = 前後文字.ToString();
                    #endregion
                    break;
                }
            }
        }

        /// <summary>
        /// Clears the previous results, then finds every occurrence, including overlapping ones,
        /// because each next IndexOf starts at s + 1: "ああ" in "あああ" gives hits at 0 and 1. Each
        /// string offset is turned into a source index through the mapping built while parsing.
        /// </summary>
        public void 検索(string 検索文字列)
        {
            検索源文字位置リスト.Clear();

            string 本文文字列 = base.本文文字列.ToString();
            int s = 本文文字列.IndexOf(検索文字列);
            while (s >= 0)
            {
                検索セット 検索 = new 検索セット();
                検索.検索源文字位置 = 本文文字列源文字リスト対応リスト[s];
                段落初めゲット(検索.検索源文字位置, 検索文字列, out 検索.段落初め, out 検索.前後, out 検索.検索文字数);
                検索源文字位置リスト.Add(検索);
                s = 本文文字列.IndexOf(検索文字列, s + 1);
            }
        }
        #endregion
    }
}
