/*
 * Checks how PageClass breaks text into rows: ruby padding, indented blocks, hanging punctuation,
 * and alignment to the line end. A PageClass subclass reads a few lines written to a file and
 * shows each row and each character's ruby as strings.
 */
using System.Collections.Generic;
using System.Linq;
using AozoraDocumentReader2005;
using Xunit;
using static AozoraDocumentReader.Tests.試験用;

namespace AozoraDocumentReader.Tests
{
    public class LayoutTests
    {
        // 組んだ行と文字を見るための PageClass
        class 検査用ページ : PageClass
        {
            public 検査用ページ(bool ルビ処理有, int 列文字数, params string[] 本)
            {
                ファイル読み込み処理(本を書く(本));
                ページ位置調整(0, ルビ処理有, 2, 10, 列文字数);
            }

            /// <summary>
            /// 行 holds the start index of each row in 文字リスト. Each row runs to the next start, or to
            /// the end of the list.
            /// </summary>
            public List<string> 行一覧()
            {
                List<string> 結果 = new List<string>();
                for (int i = 0; i < 行.Count; i++)
                {
                    int 終わり = (i + 1 < 行.Count) ? 行[i + 1] : 文字リスト.Count;
                    結果.Add(string.Concat(文字リスト.Skip(行[i]).Take(終わり - 行[i]).Select(s => s.文字)));
                }
                return 結果;
            }

            public List<string> ルビ一覧()
            {
                return 文字リスト.Select(s => new string(s.ルビ.ToArray())).ToList();
            }
        }

        [Fact]
        public void ルビは一文字に収まる数ずつ足した空白に送られる()
        {
            // Four ruby characters over two base characters need one added blank. The ruby is then
            // spread two per character. Without ruby processing, the ruby stays whole on one
            // character.
            検査用ページ 送る = new 検査用ページ(true, 20, "｜珈琲《コーヒー》を");
            Assert.Equal(new[] { "珈琲　を" }, 送る.行一覧());
            Assert.Equal(new[] { "", "コー", "ヒー", "" }, 送る.ルビ一覧());

            検査用ページ 送らない = new 検査用ページ(false, 20, "｜珈琲《コーヒー》を");
            Assert.Equal(new[] { "", "コーヒー", "" }, 送らない.ルビ一覧());
        }

        [Fact]
        public void 字下げのブロックはぶら下がった文字で終わる()
        {
            検査用ページ ページ = new 検査用ページ(true, 5,
                "た", "［＃ここから２字下げ］", "あいうえおか。", "［＃ここで字下げ終わり］", "かきくけ");
            // With 5 per column and an indent of 2, each row holds 3 characters. The 。 hangs as a
            // sixth character, and the block ends there.
            Assert.Equal(new[] { "た", "　　あいう", "　　えおか。", "かきくけ" }, ページ.行一覧());
        }

        [Fact]
        public void 地付きと字上げは行末に寄せブロックは終わりで閉じる()
        {
            検査用ページ ページ = new 検査用ページ(true, 5,
                "た", "［＃ここから地付き］", "あい", "う", "［＃ここで地付き終わり］", "かき", "［＃地から１字上げ］さ", "し");
            // 地付き pushes text against the end of the 5 places. 字上げ of 1 stops one place short,
            // giving 3 blanks before さ.
            Assert.Equal(new[] { "た", "　　　あい", "　　　　う", "かき", "　　　さ", "し" }, ページ.行一覧());
        }
    }
}
