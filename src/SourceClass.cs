/*
 * Parses Aozora-style marked-up text, one line at a time, into a flat list of source entries, one
 * for each visible character or surrogate pair. Ruby in 《》, the ｜ base marker and ［＃…］ annotations
 * produce no entries of their own. Instead they mark entries already added, or set pending indent
 * state that is copied onto the next plain character and then reset. Each plain character is also
 * appended to 本文文字列, and 本文文字列源文字リスト対応リスト maps its string offset to its entry index, which lets a
 * string search locate entries.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace AozoraDocumentReader2005
{
    public class SourceClass
    {
        #region 源文字セットクラス定義
        /// <summary>
        /// The ruby of a group is stored on the group's last entry: ルビ割付文字数 says how many entries
        /// it spans, and ルビ開始 marks the first of them.
        /// </summary>
        protected class 源文字セット
        {
            public string 文字;		// １文字（あるいは一単語）
            public List<char> ルビ;		// ルビ
            public bool ルビ開始;		// ルビ開始位置
            public int ルビ割付文字数;	// ルビを割り付ける文字数
            public bool 太字;		// 強調
            public bool マーク;		// 検索後のジャンプ後のマーク表示
            public bool 検索マーク;	// 検索時菜の色表示用
            public char レ;		// [＃レ] １
            public char 一二;		// [＃一二] １
            public int 字下げ;		// [＃N字下げ]
            public int? 折り返し１行目字下げ;	// [＃ぶらさげ] または [＃折り返して1字下げ]
            public int ここから字下げ; // [＃ここから7字下げ]
            public bool ここで字下げ終わり; // [＃ここで字下げ終わり]
            public int? 字上げ; // [＃2字上げ] または [＃地付き]
            public int? ここから字上げ; // [＃ここから4字上げ]
            public bool ここで字上げ終わり; // [＃ここで地付き終わり]または[＃ここで字上げ終わり]
        }
        #endregion

        #region 字下げ状態クラス定義
        /// <summary>
        /// Pending indent state, set by 定型句解析 and used up by the next plain character; null means
        /// no setting, while 0 is a real value, as with 地付き.
        /// </summary>
        private class 字下げクラス
        {
            public int 字下げ;		// [＃N字下げ]
            public int? 折り返し１行目字下げ;	// [＃ぶらさげ] または [＃折り返して1字下げ]
            public int ここから字下げ; // [＃ここから7字下げ]
            public int? 字上げ; // [＃2字上げ] または [＃地付き]
            public int? ここから字上げ; // [＃ここから4字上げ]
        }
        #endregion
        // 本文をひとつのstring（１段落）にしたものから、文字位置を検索するためのDictionary
        protected Dictionary<int, int> 本文文字列源文字リスト対応リスト = new Dictionary<int, int>();
        protected List<源文字セット> 源文字リスト;
        private 字下げクラス 字下げ;
        // 本文をひとつのstring（１段落）にしたもの
        protected StringBuilder 本文文字列 = new StringBuilder();
        /// <summary>
        /// Starts with no pending indent, in the same state as the reset done after every plain
        /// character.
        /// </summary>
        protected SourceClass()
        {
            源文字リスト = new List<源文字セット>();
            字下げ = new 字下げクラス();
            字下げ.字下げ = 0;
            字下げ.折り返し１行目字下げ = null;
            字下げ.ここから字下げ = 0;
            字下げ.字上げ = null;
            字下げ.ここから字上げ = null;
        }
        /// <summary>
        /// True for the full-width space, the listed brackets and punctuation, and the kana in the
        /// literal; the backward ruby scan stops at such a char when no ｜ was seen.
        /// </summary>
        private bool かな(char 検査文字)
        {
            if ("　》「」『』（）〔〕〈〉【】［］｛｝、。あいうえおかきくけこさしすせそたちつてとなにぬねのはひふへほまみむめもやゆよらりるれろわゐゑをんぁぃぅぇぉっゃゅょゎがぎぐげござじずぜぞだぢづでどばびぶべぼぱぴぷぺぽアイウエオカキクケコサシスセソタチツテトナニヌネノハヒフヘホマミムメモヤユヨラリルレロワヰヱヲンァィゥェォッャュョヮガギグゲゴザジズゼゾダヂヅデドバビブベボパピプペポ".IndexOf(検査文字) >= 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Uses the code-point difference: '３' - '０' = 3; only one character is read.
        /// </summary>
        private int 数値化(char 全角数字)
        {
            return 全角数字 - '０';
        }
        /// <summary>
        /// 定型句 is the whole annotation including both brackets, and digits are read at fixed
        /// offsets. ［＃３字下げ］ has its digit at 2 and ［＃ここから３字下げ］ at 6. In ［＃ここから２字下げ、折り返して３字下げ］,
        /// 折り返し１行目字下げ comes from offset 6 and ここから字下げ from offset 16. 源文字 only receives the end
        /// flags.
        /// </summary>
        private void 定型句解析(源文字セット 源文字, string 定型句)
        {
            // 字下げ親見出し書式
            if (定型句.EndsWith("字下げ］"))
            {
                if (定型句.IndexOf("折り返して") >= 0)
                {
                    if (定型句.IndexOf("ここから改行天付き") >= 0)
                    {
                        // In ［＃ここから改行天付き、折り返して７字下げ］ the digit is at 17, and the first line gets 0.
                        字下げ.折り返し１行目字下げ = 0;
                        字下げ.ここから字下げ = 数値化(定型句[17]);
                    }
                    else
                    {
                        字下げ.折り返し１行目字下げ = 数値化(定型句[6]);
                        字下げ.ここから字下げ = 数値化(定型句[16]);
                    }
                }
                else if (定型句.StartsWith("［＃ここから"))
                {
                    字下げ.ここから字下げ = 数値化(定型句[6]);
                }
                else
                {
                    字下げ.字下げ = 数値化(定型句[2]);
                }
            }
            else if (string.Equals(定型句, "［＃ここで字下げ終わり］"))
            {
                源文字.ここで字下げ終わり = true;
            }
            else if (定型句.EndsWith("に傍点］"))
            {
                // 傍点
                for (int i = 0; i < 定型句.Length - 8; i++)
                {
                    // Length - 8 is the length of the quoted text: ［＃「猫」に傍点］ is 9 long, so the 1
                    // entry before the annotation gets a 'ヽ' ruby spanning only itself.
                    源文字リスト[源文字リスト.Count - i - 1].ルビ.Add('ヽ');
                    源文字リスト[源文字リスト.Count - i - 1].ルビ割付文字数 = 1;
                }
            }
            // 太字
            else if (定型句.EndsWith("は太字］"))
            {
                for (int i = 0; i < 定型句.Length - 8; i++)
                {
                    // Counted as for 傍点: ［＃「猫」は太字］ bolds the last 1 entry.
                    源文字リスト[源文字リスト.Count - i - 1].太字 = true;
                }
            }
            // 地付き
            else if (定型句.EndsWith("字上げ］"))
            {
                if (定型句.StartsWith("［＃ここから"))
                {
                    // The offsets fit ［＃ここから地から２字上げ］, with its digit at 9, and ［＃地から２字上げ］, with
                    // its digit at 5.
                    字下げ.ここから字上げ = 数値化(定型句[9]);
                }
                else
                {
                    字下げ.字上げ = 数値化(定型句[5]);
                }
            }
            else if (定型句.EndsWith("地付き］"))
            {
                if (定型句.StartsWith("［＃ここから"))
                {
                    字下げ.ここから字上げ = 0;
                }
                else
                {
                    // 地付き is stored as a 字上げ of 0.
                    字下げ.字上げ = 0;
                }
            }
            else if (string.Equals(定型句, "［＃ここで字上げ終わり］"))
            {
                源文字.ここで字上げ終わり = true;
            }
            else if (string.Equals(定型句, "［＃ここで地付き終わり］"))
            {
                源文字.ここで字上げ終わり = true;
            }
        }
        // 段落ごとに処理する
        protected void 一段落読み込み処理(string 読み込み１行)
        {
            // An empty line becomes a single "\n" entry that carries no pending indent and is not
            // added to 本文文字列, so search never finds it. Any exception is shown in a message box,
            // and the entries added so far are kept.
            try
            {
                // 空行
                if (string.IsNullOrEmpty(読み込み１行))
                {
                    源文字セット 源文字セット = new 源文字セット();
                    源文字セット.文字 = "\n";
                    源文字セット.ルビ = new List<char>();
                    源文字セット.ルビ開始 = false;
                    源文字セット.ルビ割付文字数 = 0;
                    源文字セット.太字 = false;
                    源文字セット.マーク = false;
                    源文字セット.検索マーク = false;
                    源文字セット.レ = '\0';
                    源文字セット.一二 = '\0';

                    源文字セット.字下げ = 0;
                    源文字セット.折り返し１行目字下げ = null;
                    源文字セット.ここから字下げ = 0;
                    源文字セット.ここで字下げ終わり = false;
                    源文字セット.字上げ = null;
                    源文字セット.ここから字上げ = null;
                    源文字セット.ここで字上げ終わり = false;

                    源文字リスト.Add(源文字セット);
                    return;
                }

                bool 強調開始 = false;
                for (int i = 0; i < 読み込み１行.Length; i++)
                {
                    char 読み込み１文字 = '\0';
                    string サロゲート文字 = null;
                    char ユニコード = 読み込み１行[i];
                    // A surrogate pair is kept as one two-char string while 読み込み１文字 stays '\0', so
                    // it always reaches the plain-character branch.
                    if (char.IsHighSurrogate(ユニコード))
                    {
                        // サロゲート文字の1文字を読み込む
                        サロゲート文字 = ユニコード.ToString() + 読み込み１行[++i].ToString();
                    }
                    else
                    {
                        読み込み１文字 = ユニコード;
                    }
                    #region 強調開始（強調開始するとここからルビが入る）
                    if (読み込み１文字 == '｜')
                    {
                        // ｜ marks where the next ruby's base starts; it adds no entry and is left
                        // out of 本文文字列.
                        強調開始 = true;
                    }
                    #endregion
                    #region ルビ
                    #region 区切り文字になっているかチェック
                    else if (読み込み１文字 == '《')
                    {
                        // i2 counts base chars scanned backwards from 《 in the raw line, and
                        // ルビ前始め位置の文字数 counts skipped chars of ［…］ blocks, brackets included. The
                        // scan stops at the line start, at ｜ if one was seen, or otherwise at a
                        // char for which かな is true. Example: for 漢字《かんじ》 with i = 2, i2 = 2, so 漢
                        // gets ルビ開始 and 字 holds かんじ with ルビ割付文字数 2. In の漢字《かんじ》 the scan stops at
                        // の.
                        int ルビ前始め位置の文字数 = 0;
                        int i2 = 0;

                        // ルビ始め位置あるかどうかチェック
                        for (; i2 + ルビ前始め位置の文字数 < i; i2++)
                        {
                            // 2重ルビの場合
                            if (読み込み１行[i - i2 - ルビ前始め位置の文字数 - 1] == '］')
                            {
                                for (; i2 + ルビ前始め位置の文字数 < i; ルビ前始め位置の文字数++)
                                {
                                    if (読み込み１行[i - i2 - ルビ前始め位置の文字数 - 1] == '［')
                                    {
                                        ルビ前始め位置の文字数++;
                                        break;
                                    }
                                }
                            }

                            if (i2 + ルビ前始め位置の文字数 == i)
                            {
                                break;
                            }
                            if (強調開始)
                            {
                                if (読み込み１行[i - i2 - ルビ前始め位置の文字数 - 1] == '｜')
                                {
                                    強調開始 = false;
                                    break;
                                }
                            }
                            else if (かな(読み込み１行[i - i2 - ルビ前始め位置の文字数 - 1]))
                            {
                                break;
                            }
                        }
                        // ルビ前始め位置の文字数（i2）が見つかったらOK（ルビ開始の位置だけ入れておく）
                        if (i2 > 0)
                        {
                            // Count - 1 - i2 + 1 is the first of the last i2 entries, which is the
                            // first base char.
                            源文字リスト[源文字リスト.Count - 1 - i2 + 1].ルビ開始 = true;
                        }

                        // ルビ後始め位置を探す
                        int i3 = 0;
                        // Scans forward for 》; if none follows, the rest of the line becomes ruby
                        // text.
                        for (; i + 1 + i3 < 読み込み１行.Length; i3++)
                        {
                            if (読み込み１行[i + 1 + i3] == '》')
                            {
                                break;
                            }
                        }

                        // ルビが見つかった
                        源文字リスト[源文字リスト.Count - 1].ルビ割付文字数 = i2;
                        for (int i4 = 0; i4 < i3; i4++)
                        {
                            源文字リスト[源文字リスト.Count - 1].ルビ.Add(読み込み１行[i + 1 + i4]);
                        }
                        i = i + 1 + i3;
                    }
                    #endregion
                    #endregion
                    #region 定型句
                    #region 定型句開始
                    else if (読み込み１文字 == '［')
                    {
                        bool 初見 = false;
                        // Annotations attach to the previous entry. ［＃レ］ sets レ, and the listed
                        // kanbun order marks set 一二; a following レ, as in ［＃一レ］, sets レ as well.
                        // Anything else is passed whole to 定型句解析. A ［ not followed by ＃ is
                        // dropped, and the text after it is handled as normal characters.
                        if (読み込み１行[i + 1] == '＃')
                        {
                            // [＃レ] １		[＃一二]
                            switch (読み込み１行[i + 2])
                            {
                                case 'レ':
                                    源文字リスト[源文字リスト.Count - 1].レ =
                                        読み込み１行[i + 2];
                                    break;
                                case '一':
                                case '二':
                                case '三':
                                case '上':
                                case '中':
                                case '下':
                                case '四':
                                case '五':
                                    源文字リスト[源文字リスト.Count - 1].一二 =
                                        読み込み１行[i + 2];
                                    break;
                                default:
                                    初見 = true;
                                    break;
                            }
                            if (読み込み１行[i + 3] == 'レ')
                            {
                                源文字リスト[源文字リスト.Count - 1].レ =
                                        読み込み１行[i + 3];
                            }

                            int 定型句終わり位置 = 読み込み１行.IndexOf('］', i);
                            if (初見)
                            {
                                string 定型句 = 読み込み１行.Substring(i, 定型句終わり位置 - i + 1);
                                定型句解析(源文字リスト[源文字リスト.Count - 1], 定型句);
                            }
                            // Jumping to the closing ］ keeps annotation text out of the entries.
                            i = 定型句終わり位置;
                        }
                    }
                    #endregion
                    #endregion
                    #region 普通の文字
                    else
                    {
                        #region １文字処理
                        {
                            // Each plain character takes a snapshot of the pending indent state,
                            // and then the state is reset, so only the first char after an indent
                            // annotation carries it.
                            源文字セット 源文字セット = new 源文字セット();

                            源文字セット.文字 = サロゲート文字 ?? 読み込み１文字.ToString();
                            源文字セット.ルビ = new List<char>();

                            源文字セット.ルビ開始 = false;
                            源文字セット.ルビ割付文字数 = 0;
                            源文字セット.太字 = false;
                            源文字セット.マーク = false;
                            源文字セット.検索マーク = false;
                            源文字セット.レ = '\0';
                            源文字セット.一二 = '\0';

                            源文字セット.字下げ = 字下げ.字下げ;
                            源文字セット.折り返し１行目字下げ = 字下げ.折り返し１行目字下げ;
                            源文字セット.ここから字下げ = 字下げ.ここから字下げ;
                            源文字セット.ここで字下げ終わり = false;
                            源文字セット.字上げ = 字下げ.字上げ;
                            源文字セット.ここから字上げ = 字下げ.ここから字上げ;
                            源文字セット.ここで字上げ終わり = false;

                            // The key is the string offset where this entry's text starts: after
                            // 吾輩 the map holds 0→0 and 1→1. A surrogate pair takes two offsets,
                            // but only the first is a key.
                            本文文字列源文字リスト対応リスト.Add(本文文字列.Length, 源文字リスト.Count);
                            本文文字列.Append(源文字セット.文字);

                            源文字リスト.Add(源文字セット);

                            // 字下げはここでリセットする（[＃ここから改行天付き、折り返して7字下げ]対策）
                            字下げ.字下げ = 0;
                            字下げ.折り返し１行目字下げ = null;
                            字下げ.ここから字下げ = 0;
                            字下げ.字上げ = null;
                            字下げ.ここから字上げ = null;
                        }
                        #endregion
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        #region 配列 To 配列
        /// <summary>
        /// Returns a new list with the same ruby chars, so callers cannot change the entry's own
        /// list.
        /// </summary>
        protected List<char> ルビセット(int 源文字位置)
        {
            List<char> source = new List<char>();
            for (int j = 0; j < 源文字リスト[源文字位置].ルビ.Count; j++)
            {
                source.Add(源文字リスト[源文字位置].ルビ[j]);
            }
            return source;
        }
        #endregion

        #region 検索関係処理

        public bool 源文字マークゲット(int 源文字位置)
        {
            return 源文字リスト[源文字位置].マーク;
        }

        /// <summary>
        /// The search dialog sets マーク only around a page lookup.
        /// </summary>
        public void 源文字マークセット(int 源文字位置, bool マーク)
        {
            源文字リスト[源文字位置].マーク = マーク;
        }

        public bool 源文字検索マークゲット(int 源文字位置)
        {
            return 源文字リスト[源文字位置].検索マーク;
        }

        /// <summary>
        /// The search dialog sets 検索マーク on a hit's entries while jumping to it.
        /// </summary>
        public void 源文字検索マークセット(int 源文字位置, bool 検索マーク)
        {
            源文字リスト[源文字位置].検索マーク = 検索マーク;
        }
        #endregion
    }
}
