/*
 * Opens the basic-settings and search dialogs from the reader's menu and drives their controls
 * through the 試験用 helpers. The tests then check what reached the reader.
 */
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using AozoraDocumentReader2005;
using Xunit;
using static AozoraDocumentReader.Tests.試験用;

namespace AozoraDocumentReader.Tests
{
    public class DialogTests
    {
        [Fact]
        public void 基本設定はOKで値を返しキャンセルでは何も変えない()
        {
            using (Reader リーダー = 開く(見本()))
            {
                int 前 = ページ数(リーダー);
                decimal[] 表示 = null;
                画面で<Base>(画面 =>
                {
                    表示 = new[] { "nud横マージン", "nud縦マージン", "nud文字間", "nud行間", "nudルビ間", "nud左ルビ間", "nudトラックバーラージチェンジ" }
                        .Select(名前 => 部品<NumericUpDown>(画面, 名前).Value).ToArray();
                    部品<NumericUpDown>(画面, "nud行間").Value = 40;
                    部品<Button>(画面, "btnCancel").PerformClick();
                }, () => 選ぶ(リーダー, "tsm基本設定"));
                // These are the sample book's settings as the dialog shows them. The reader keeps
                // line spacing 3 after Cancel, and the page count does not change.
                Assert.Equal(new decimal[] { 20, 50, 0, 3, 0, 0, 10 }, 表示);
                Assert.Equal(3, 部品<SettingBase.Set>(リーダー, "基本設定").行間);
                Assert.Equal(前, ページ数(リーダー));

                // After OK, the reader takes all seven values. Line spacing 40 leaves fewer lines
                // per page and so more pages. The unshown 縦書き flag stays true, and the large
                // change reaches tkbPage.
                画面で<Base>(画面 =>
                {
                    部品<NumericUpDown>(画面, "nud行間").Value = 40;
                    部品<NumericUpDown>(画面, "nudトラックバーラージチェンジ").Value = 2;
                    部品<Button>(画面, "btnOK").PerformClick();
                }, () => 選ぶ(リーダー, "tsm基本設定"));
                SettingBase.Set 設定 = 部品<SettingBase.Set>(リーダー, "基本設定");
                Assert.Equal(40, 設定.行間);
                Assert.Equal(50, 設定.縦マージン);
                Assert.True(設定.縦書き);
                Assert.Equal(2, 部品<TrackBar>(リーダー, "tkbPage").LargeChange);
                Assert.True(ページ数(リーダー) > 前);
            }
        }

        [Fact]
        public void 検索は二つのページのヒットを並べジャンプでそのページを強調して開く()
        {
            using (Reader リーダー = 開く(見本()))
            {
                int 空の行数 = -1;
                string[] ページ列 = null;
                string[] 最後の段落 = null;
                画面で<Search>(画面 =>
                {
                    DataGridView 結果 = 部品<DataGridView>(画面, "dgv検索結果");
                    // A search with an empty box lists no rows.
                    部品<Button>(画面, "btnSearch").PerformClick();
                    空の行数 = 結果.Rows.Count;
                    部品<TextBox>(画面, "txtSearch").Text = "小径";
                    部品<Button>(画面, "btnSearch").PerformClick();
                    ページ列 = 結果.Rows.Cast<DataGridViewRow>().Select(行 => 行.Cells[1].FormattedValue.ToString()).ToArray();
                    最後の段落 = new[] { 結果.Rows[1].Cells[2].FormattedValue.ToString(), 結果.Rows[1].Cells[3].FormattedValue.ToString() };
                    // Clicking column 0 of row 1 jumps to the second hit. That hit is on the last
                    // page, which is then shown.
                    呼ぶ(画面, "dgv検索結果_CellContentClick", 結果, new DataGridViewCellEventArgs(0, 1));
                }, () => 選ぶ(リーダー, "tsm検索"));
                Assert.Equal(0, 空の行数);
                string 全 = ページ数(リーダー).ToString();
                Assert.Equal(new[] { "1", 全 }, ページ列);
                Assert.Equal(new[] { "　小径は川に沿って続", "　小径は川に沿って続いて" }, 最後の段落);
                Assert.Equal(全 + "/" + 全, ページ(リーダー));
                // On the opened page, only the labels of the hit word are yellow.
                Assert.Equal("小径", string.Concat(描画ラベル(リーダー).Where(l => l.BackColor == Color.Yellow).Select(l => l.Text)));
            }
        }
    }
}
