/*
 * Drives the Reader through relayouts caused by font or size changes, through toggled display
 * options and through saved settings. The tests check that the same place, the per-book settings
 * and the shared defaults survive. Book settings live in an .xml next to the book, and the
 * defaults live in AozoraDocumentReaderDefault.xml in the startup folder.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AozoraDocumentReader2005;
using Xunit;
using static AozoraDocumentReader.Tests.試験用;

namespace AozoraDocumentReader.Tests
{
    public class JobTests
    {
        /// <summary>
        /// Two left clicks in the left half move forward twice in vertical writing, reaching page
        /// 3. The helper then returns the source character position of that page, so tests can
        /// check it after a relayout.
        /// </summary>
        static int 三ページ目を開く(Reader リーダー)
        {
            起こす(リーダー, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 50, 300, 0));
            起こす(リーダー, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 50, 300, 0));
            return 部品<PageDrawClass>(リーダー, "ページ描画クラス").源文字位置計算();
        }

        [Fact]
        public void フォントを変えると組み直して場所を保つ()
        {
            using (Reader リーダー = 開く(見本()))
            {
                int 場所 = 三ページ目を開く(リーダー);
                int 前 = ページ数(リーダー);
                Label 本文 = 部品<Label>(リーダー, "lblSeed");
                本文.Font = new Font(本文.Font.FontFamily, 24);
                // Only the seed label's font has changed here, so the test calls the relayout
                // directly.
                呼ぶ(リーダー, "再構成処理", true);
                Assert.True(ページ数(リーダー) > 前);
                Assert.Contains(描画ラベル(リーダー), l => l.Font.Size == 24);
                同じ場所(リーダー, 場所);
            }
        }

        [Fact]
        public void 大きさを変えると組み直して場所を保つ()
        {
            using (Reader リーダー = 開く(見本()))
            {
                int 場所 = 三ページ目を開く(リーダー);
                int 前 = ページ数(リーダー);
                // Halving the width alone triggers the relayout. The test makes no explicit call.
                リーダー.ClientSize = new Size(リーダー.ClientSize.Width / 2, リーダー.ClientSize.Height);
                Assert.True(ページ数(リーダー) > 前);
                同じ場所(リーダー, 場所);
            }
        }

        [Fact]
        public void 現在の設定は設定の無い本の既定になる()
        {
            // The finally block deletes the defaults file, so other tests do not start from these
            // defaults.
            string 既定 = Path.Combine(Application.StartupPath, "AozoraDocumentReaderDefault.xml");
            try
            {
                string 本 = 見本();
                using (Reader リーダー = 開く(本))
                {
                    // The book is switched to horizontal, and that is saved as the default. The
                    // font is changed only after that step.
                    選ぶ(リーダー, "tsm縦書き");
                    選ぶ(リーダー, "tsm設定適用");
                    // 既定の後で本文のフォントだけを変えると、本の設定に残る
                    Label 本文 = 部品<Label>(リーダー, "lblSeed");
                    本文.Font = new Font(本文.Font.FontFamily, 20);
                    // Closing saves the book's own settings, including font size 20.
                    リーダー.Close();
                }
                // A fresh sample book has no settings file of its own. It takes the defaults:
                // horizontal writing, and not the later font.
                using (Reader リーダー = 開く(見本()))
                {
                    Assert.False(リーダー.縦書き);
                    Assert.NotEqual(20, 部品<Label>(リーダー, "lblSeed").Font.Size);
                }
                // The first book reopens with its own saved font.
                using (Reader リーダー = 開く(本))
                {
                    Assert.Equal(20, 部品<Label>(リーダー, "lblSeed").Font.Size);
                }
            }
            finally
            {
                File.Delete(既定);
            }
        }

        [Fact]
        public void ルビとトラックバーの表示を切り替えると組み直す()
        {
            using (Reader リーダー = 開く(見本()))
            {
                float ルビ = 部品<Label>(リーダー, "lblSeedRubi").Font.Size;
                Assert.Contains(描画ラベル(リーダー), l => l.Font.Size == ルビ);
                // With ruby turned off, no label uses the ruby font size. The text starts without
                // the ruby of 小径.
                選ぶ(リーダー, "tsmルビ表示");
                Assert.DoesNotContain(描画ラベル(リーダー), l => l.Font.Size == ルビ);
                Assert.StartsWith("春の小径　私は珈琲を", 本文(リーダー));

                // Hiding the track bar gives its room to the text, so the lowest label moves
                // further down. Once the bar is hidden, the form takes key presses.
                int 下端 = 描画ラベル(リーダー).Max(l => l.Bottom);
                選ぶ(リーダー, "tsmトラックバー");
                Assert.False(部品<TrackBar>(リーダー, "tkbPage").Visible);
                Assert.True(リーダー.KeyPreview);
                Assert.True(描画ラベル(リーダー).Max(l => l.Bottom) > 下端);
            }
        }

        [Fact]
        public void 横書きでは文字が右へ行が下へ並び下半分のクリックで送る()
        {
            using (Reader リーダー = 開く(見本()))
            {
                // In horizontal writing characters go right along a row. The ruby こ of 小径 sits
                // above the characters of the first row.
                選ぶ(リーダー, "tsm縦書き");
                Assert.False(リーダー.縦書き);
                Label 春 = 描画ラベル(リーダー).First(l => l.Text == "春");
                Label の = 描画ラベル(リーダー).First(l => l.Text == "の");
                Label こ = 描画ラベル(リーダー).First(l => l.Text == "こ");
                Assert.Equal(春.Top, の.Top);
                Assert.True(の.Left > 春.Left);
                Assert.True(こ.Top < 春.Top);
                string 全 = "/" + ページ数(リーダー);
                // A click in the lower half moves forward, and a click in the upper half moves
                // back.
                起こす(リーダー, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 300, リーダー.ClientSize.Height - 100, 0));
                Assert.Equal("2" + 全, ページ(リーダー));
                起こす(リーダー, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 300, 100, 0));
                Assert.Equal("1" + 全, ページ(リーダー));
            }
        }

        [Fact]
        public void 本の設定は閉じると保存され次に開くと戻る()
        {
            string 本 = 見本();
            string ページ表示;
            using (Reader リーダー = 開く(本))
            {
                三ページ目を開く(リーダー);
                選ぶ(リーダー, "tsm縦書き");
                Label 本文 = 部品<Label>(リーダー, "lblSeed");
                本文.Font = new Font(本文.Font.FontFamily, 20);
                呼ぶ(リーダー, "再構成処理", true);
                ページ表示 = ページ(リーダー);
                リーダー.Close();
            }
            // Closing writes the book's settings next to it with an .xml extension.
            Assert.True(File.Exists(Path.ChangeExtension(本, ".xml")));
            using (Reader リーダー = 開く(本))
            {
                Assert.False(リーダー.縦書き);
                Assert.Equal(20, 部品<Label>(リーダー, "lblSeed").Font.Size);
                Assert.Equal(ページ表示, ページ(リーダー));
                Assert.NotEqual("1", ページ表示.Split('/')[0]);

                // 読めない設定ファイルは読んだ後に放され、保存で書き直せる
                string 壊れた設定 = Path.ChangeExtension(本を書く(new[] { "壊れた本" }), ".xml");
                // Settings cut off after the opening tag cannot be read, so loading them throws.
                // Writing the file again afterwards works only if the reader has let go of it.
                File.WriteAllText(壊れた設定, "<EverySettings>");
                SettingBase.Set 基本設定 = new SettingBase.Set();
                int 源文字位置 = 0;
                Label ラベル = new Label();
                Assert.ThrowsAny<System.InvalidOperationException>(() => new SettingBase().設定読み込み(壊れた設定, リーダー, ref 基本設定, ref 源文字位置, ラベル, ラベル, ラベル, ラベル));
                File.WriteAllText(壊れた設定, "");
            }
        }
    }
}
