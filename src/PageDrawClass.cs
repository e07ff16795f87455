/*
 * Lays out one page of the PageClass line breaks as Label controls on the Reader form. Each
 * visible character gets a label, each ruby character gets one, and each return mark gets one.
 * Every draw first disposes the labels left from the previous page. Row and column indexes become
 * pixel offsets, and 座標 swaps the axes for vertical writing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace AozoraDocumentReader2005
{
    public class PageDrawClass : PageClass
    {
        /// <summary>
        /// Holds every label this class has added to the form, so that the next draw can remove all
        /// of them.
        /// </summary>
        private List<Label> 描画ラベルリスト = new List<Label>();

        /// <summary>
        /// In vertical writing rows run across the X axis and characters run down the Y axis. In
        /// horizontal writing the two axes are the other way round.
        /// </summary>
        private Point 座標(bool 縦書き, int 行位置, int 列位置)
        {
            if (縦書き == true)
            {
                return new Point(行位置, 列位置);
            }
            else
            {
                return new Point(列位置, 行位置);
            }
        }

        /// <summary>
        /// The new label copies its font and size from the seed label. Its location is moved back
        /// by the seed's top and left margins. Mouse down and move are sent to the Reader's
        /// handlers, so a click on a character acts like a click on the page.
        /// </summary>
        private Label ラベル追加(Reader リーダークラス, Label 元ラベル, string 文字, Point 位置, Color 背景色, PaintEventHandler 描画処理)
        {
            Label ラベル = new Label();
            ラベル.Font = 元ラベル.Font;
            ラベル.Size = 元ラベル.Size;
            ラベル.Location = new Point(位置.X - 元ラベル.Margin.Left, 位置.Y - 元ラベル.Margin.Top);
            ラベル.Text = 文字;
            ラベル.BackColor = 背景色;
            ラベル.Paint += 描画処理;
            ラベル.MouseDown += new MouseEventHandler(リーダークラス.lbl_MouseDown);
            ラベル.MouseMove += new MouseEventHandler(リーダークラス.lbl_MouseMove);
            リーダークラス.Controls.Add(ラベル);
            描画ラベルリスト.Add(ラベル);
            return ラベル;
        }

        public void ページ描画処理(bool 縦書き, Reader リーダークラス, Label lblSeed, Label lblSeedBold, Label lblSeedRubi, Label lblSeedReturn, Label lblPage, bool ルビ有効, int 横開始位置, int 縦開始位置, int 行文字数, int 列文字数, int 行差分, int 文字差分, int ルビ幅, int 返り点高さ, int 返り点幅, SettingBase.Set 基本設定)
        {
            // Layout stays suspended while many controls are removed and added. It is resumed once
            // the page label has been set.
            リーダークラス.SuspendLayout();
            foreach (Label ラベル in 描画ラベルリスト)
            {
                リーダークラス.Controls.Remove(ラベル);
                ラベル.Dispose();
            }
            描画ラベルリスト.Clear();
            // The column pitch minus the character spacing gives the height of one glyph. Return
            // marks use this height to sit at the foot of the character.
            int 文字高さ = 文字差分 - 基本設定.文字間;
            for (int 行番号 = 0; 行番号 < 行文字数; 行番号++)
            {
                //行の中はルビ、ルビ間、文字の順（縦書きは右から、横書きは上から）
                int ルビ行位置;
                int 文字行位置;
                if (縦書き == true)
                {
                    // In vertical writing, row 0 starts at 横開始位置 and each further row moves left
                    // by 行差分. The ruby strip lies rightmost, with the character strip left of it.
                    // For example, with start 500, pitch 40, ruby width 10, ruby gap 0 and
                    // character width 20, row 1 has its ruby at 450 and its characters at 430.
                    ルビ行位置 = 横開始位置 - 行番号 * 行差分 - ルビ幅;
                    文字行位置 = ルビ行位置 - 基本設定.ルビ間 - リーダークラス.文字幅;
                }
                else
                {
                    // In horizontal writing rows move down from 縦開始位置. The ruby strip lies above
                    // the character strip.
                    ルビ行位置 = 縦開始位置 + 行番号 * 行差分;
                    文字行位置 = ルビ行位置 + ルビ幅 + 基本設定.ルビ間;
                }
                //行は次の行の先頭まで（ぶら下がり文字を含む）
                for (int 列番号 = 0; (終端(行番号, 列番号) == false) && ((終端(行番号 + 1, 0) == true) || (文字位置(行番号, 列番号) < 文字位置(行番号 + 1, 0))); 列番号++)
                {
                    文字セット 文字 = 文字リスト[文字位置(行番号, 列番号)];
                    // A newline gets no label, but it still uses up its column index.
                    if (文字.文字 == "\n")
                    {
                        continue;
                    }
                    int 列位置;
                    if (縦書き == true)
                    {
                        列位置 = 縦開始位置 + 列番号 * 文字差分;
                    }
                    else
                    {
                        列位置 = 横開始位置 + 列番号 * 文字差分;
                    }
                    if (ルビ有効 == true)
                    {
                        // Ruby characters are stacked down the column from the character's own
                        // column position, one ルビ高さ apart.
                        for (int i = 0; i < 文字.ルビ.Count; i++)
                        {
                            //ルビと返り点は文字のラベルに隠れないよう前面に置く
                            ラベル追加(リーダークラス, lblSeedRubi, 文字.ルビ[i].ToString(), 座標(縦書き, ルビ行位置, 列位置 + i * リーダークラス.ルビ高さ), lblSeedRubi.BackColor, リーダークラス.lblRubi_Paint).BringToFront();
                        }
                    }
                    if ((文字.レ != '\0') || (文字.一二 != '\0'))
                    {
                        //返り点は文字の左下
                        Point 返り点位置;
                        if (縦書き == true)
                        {
                            返り点位置 = new Point(文字行位置, 列位置 + 文字高さ - 返り点高さ);
                        }
                        else
                        {
                            返り点位置 = new Point(列位置, 文字行位置 + リーダークラス.文字幅 - 返り点幅);
                        }
                        // The two mark fields are joined and any '\0' is dropped. For example, 一二
                        // '二' with レ '\0' gives "二".
                        string 返り点 = (文字.一二.ToString() + 文字.レ.ToString()).Replace("\0", "");
                        ラベル追加(リーダークラス, lblSeedReturn, 返り点, 返り点位置, lblSeedReturn.BackColor, null).BringToFront();
                    }
                    Label 元ラベル = lblSeed;
                    if (文字.太字 == true)
                    {
                        元ラベル = lblSeedBold;
                    }
                    Color 背景色 = 元ラベル.BackColor;
                    // A character whose source position the search has marked gets a yellow
                    // background.
                    if ((文字.源文字セット有 == true) && (段落クラス.源文字検索マークゲット(文字.源文字セット位置) == true))
                    {
                        背景色 = Color.Yellow;
                    }
                    ラベル追加(リーダークラス, 元ラベル, 文字.文字, 座標(縦書き, 文字行位置, 列位置), 背景色, リーダークラス.lbl_Paint);
                }
            }
            ページ番号表示(リーダークラス, lblPage);
            リーダークラス.ResumeLayout();
        }

        public void ページ番号表示(Reader リーダークラス, Label ページラベル)
        {
            ページラベル.Text = ページ表示();
        }
    }
}
