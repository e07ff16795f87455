/*
 * Opens the sample book in a Reader through the 試験用 helpers. The tests check the first page's
 * text, ruby, bold and return marks. They also check paging by click, key and track bar, and
 * start-up with a missing book.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AozoraDocumentReader2005;
using Xunit;
using static AozoraDocumentReader.Tests.試験用;

namespace AozoraDocumentReader.Tests
{
    public class ReaderTests
    {
        [Fact]
        public void 起動すると前回の本を開く()
        {
            using (Reader リーダー = 開く(見本()))
            {
                Assert.Contains("小径", リーダー.Text);
                Assert.Matches(@"^1/\d+$", ページ(リーダー));
                Assert.True(ページ数(リーダー) > 2);
            }
        }

        [Fact]
        public void 前回の本が無ければ空の画面で始まり何も保存しない()
        {
            string 無い本 = Path.Combine(Path.GetDirectoryName(見本()), "無い.txt");
            // With a missing book the title stays plain and a click draws nothing. No settings
            // file is written on close.
            Reader リーダー = 開く(無い本);
            Assert.Equal("青空ドキュメントリーダー", リーダー.Text);
            起こす(リーダー, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 50, 300, 0));
            Assert.Empty(描画ラベル(リーダー));
            リーダー.Close();
            Assert.False(File.Exists(Path.ChangeExtension(無い本, ".xml")));
        }

        [Fact]
        public void 開いた本のページに注記どおりの文字が並ぶ()
        {
            using (Reader リーダー = 開く(見本()))
            {
                Assert.StartsWith("春の小径", 本文(リーダー));
                Label 径 = 描画ラベル(リーダー).First(l => l.Text == "径");
                Label こ = 描画ラベル(リーダー).First(l => l.Text == "こ");
                // ルビは縦書きでは文字の右、文字の上端から
                Assert.True(こ.Left > 径.Left);
                Assert.Equal(径.Top, こ.Top);
                Assert.Equal(5, 描画ラベル(リーダー).Count(l => l.Text == "ヽ"));
                Assert.Equal("大切な言葉", string.Concat(描画ラベル(リーダー).Where(l => l.Font.Bold).Select(l => l.Text)));
                float 返り点 = 部品<Label>(リーダー, "lblSeedReturn").Font.Size;
                // Sorted top to bottom, the return-mark labels read レ, 二, 一.
                Assert.Equal("レ二一", string.Concat(描画ラベル(リーダー).Where(l => l.Font.Size == 返り点).OrderBy(l => l.Top).Select(l => l.Text)));
            }
        }

        [Fact]
        public void クリックとキーとトラックバーでページを送る()
        {
            using (Reader リーダー = 開く(見本()))
            {
                string 全 = "/" + ページ数(リーダー);
                int 右 = リーダー.ClientSize.Width - 50;
                // In vertical writing a left-half click moves forward, and the cursor over the
                // left half shows PanWest.
                起こす(リーダー, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 50, 300, 0));
                Assert.Equal("2" + 全, ページ(リーダー));
                起こす(リーダー, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 50, 300, 0));
                Assert.Equal(Cursors.PanWest, リーダー.Cursor);
                // 文字の上のクリックも同じ。余白のクリックは何もしない
                Label 左の文字 = 描画ラベル(リーダー).First(l => l.Left < リーダー.ClientSize.Width / 2);
                // A click on a character label pages just like a click on the form.
                起こす(左の文字, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
                Assert.Equal("3" + 全, ページ(リーダー));
                // A click near the top edge, at y 10, does not change the page.
                起こす(リーダー, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 50, 10, 0));
                Assert.Equal("3" + 全, ページ(リーダー));
                起こす(リーダー, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 右, 300, 0));
                Assert.Equal("2" + 全, ページ(リーダー));

                TrackBar トラックバー = 部品<TrackBar>(リーダー, "tkbPage");
                // After the mouse is released, track-bar value 0 shows page 1. The End key jumps
                // to the last page.
                トラックバー.Value = 0;
                起こす(トラックバー, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Assert.Equal("1" + 全, ページ(リーダー));
                押す(トラックバー, Keys.End);
                Assert.Equal(全.Substring(1) + 全, ページ(リーダー));

                // 隠したトラックバーはキーを受けない（受けるとその値へページを戻す）
                選ぶ(リーダー, "tsmトラックバー");
                Assert.False(トラックバー.Focused);
                全 = "/" + ページ数(リーダー);
                押す(リーダー, Keys.Home);
                Assert.Equal("1" + 全, ページ(リーダー));
                押す(リーダー, Keys.Right);
                Assert.Equal("1" + 全, ページ(リーダー));
                押す(リーダー, Keys.Left);
                Assert.Equal("2" + 全, ページ(リーダー));
                押す(リーダー, Keys.End);
                Assert.Equal(全.Substring(1) + 全, ページ(リーダー));
                押す(リーダー, Keys.Left);
                Assert.Equal(全.Substring(1) + 全, ページ(リーダー));
                押す(リーダー, Keys.PageUp);
                Assert.Equal("1" + 全, ページ(リーダー));
            }
        }
    }
}
