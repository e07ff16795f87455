/*
 * Shows a text document as a page-sized grid of characters, in vertical or horizontal writing, and
 * turns pages by mouse, keys or trackbar. Hidden template labels supply the metrics: their sizes
 * give the character, ruby and return-mark cells, and the layout properties combine them with the
 * margins in 基本設定 into line and character pitch and per-page counts. A document opens through
 * ファイル入力, which reads the shared default settings XML, then the document's own XML, then the text
 * into ページ描画クラス. 再構成処理 then recomputes the layout, redraws and refits the trackbar. Each paging
 * action updates the position in ページ描画クラス and redraws with the same long argument list.
 * Per-document settings are saved before another file opens and when the form closes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

namespace AozoraDocumentReader2005
{
    public partial class Reader : Form
    {
        /// <summary>
        /// Usable width between the left and right margins. For example, a client width of 818 with
        /// 横マージン 20 gives 778.
        /// </summary>
        private int 横有効幅
        {
            get { return this.ClientSize.Width - 基本設定.横マージン * 2; }
        }
        /// <summary>
        /// Height left for text after the top and bottom margins and the band reserved for the
        /// trackbar, which is 0 when the trackbar is hidden.
        /// </summary>
        private int 縦有効幅
        {
            get
            {
                return this.ClientSize.Height - 基本設定.縦マージン * 2 - トラックバー高さ;
            }
        }
        /// <summary>
        /// In vertical writing the first line sits at the right edge and later lines move left, so
        /// the start x is the right margin's edge. In horizontal writing it is the left margin.
        /// </summary>
        private int 横開始位置
        {
            get
            {
                if (縦書き == true)
                {
                    return this.ClientSize.Width - 基本設定.横マージン;
                }
                else
                {
                    return 基本設定.横マージン;
                }
            }
        }
        private int 縦開始位置
        {
            get
            {
                return 基本設定.縦マージン;
            }
        }
        /// <summary>
        /// Extent of a character cell across the line. In vertical mode that is the label width; in
        /// horizontal mode the label height. Label margins are subtracted from both. 文字高さ below is
        /// the matching extent along the line.
        /// </summary>
        public int 文字幅
        {
            get
            {
                if (縦書き == true)
                {
                    return lblSeed.Width - lblSeed.Margin.Left - lblSeed.Margin.Right;
                }
                else
                {
                    return lblSeed.Height - lblSeed.Margin.Top - lblSeed.Margin.Bottom;
                }
            }
        }
        private int 文字高さ
        {
            get
            {
                if (縦書き == true)
                {
                    return lblSeed.Height - lblSeed.Margin.Top - lblSeed.Margin.Bottom;
                }
                else
                {
                    return lblSeed.Width - lblSeed.Margin.Left - lblSeed.Margin.Right;
                }
            }
        }
        /// <summary>
        /// The ruby, vertical and trackbar flags live in their menu items' check states, so the
        /// menu ticks and these properties cannot disagree.
        /// </summary>
        public bool ルビ有効
        {
            get
            {
                return tsmルビ表示.Checked;
            }
            set
            {
                tsmルビ表示.Checked = value;
            }
        }
        public bool 縦書き
        {
            get
            {
                return tsm縦書き.Checked;
            }
            set
            {
                tsm縦書き.Checked = value;
            }
        }
        /// <summary>
        /// Hiding or showing the trackbar also decides which control handles keys. A visible
        /// trackbar takes focus and KeyPreview goes off, so the form's KeyDown does not page a
        /// second time.
        /// </summary>
        public bool トラックバー有効
        {
            get
            {
                return tsmトラックバー.Checked;
            }
            set
            {
                tkbPage.Visible = value;
                tsmトラックバー.Checked = value;
                //トラックバーを表示する時はキー押下は無効にする
                this.KeyPreview = !value;
                //キーを受けるのは表示中のトラックバーか、このフォーム（隠したトラックバーに残さない）
                if (value == true)
                {
                    tkbPage.Focus();
                }
                else
                {
                    this.Focus();
                }
            }
        }
        /// <summary>
        /// Mirrors the trackbar's LargeChange. Reader_KeyDown also uses it as the PageUp/PageDown
        /// step.
        /// </summary>
        public int トラックバーラージチェンジ
        {
            get
            {
                return tkbPage.LargeChange;
            }
            set
            {
                tkbPage.LargeChange = value;
            }
        }
        /// <summary>
        /// Band reserved below the text: the trackbar's height plus トラックバーマージン when it is shown,
        /// otherwise 0.
        /// </summary>
        private int トラックバー高さ
        {
            get
            {
                if (トラックバー有効 == true)
                {
                    return tkbPage.Height + トラックバーマージン;
                }
                else
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// Ruby cell width across the line, swapped with height by orientation like the body
        /// metrics. When ruby is off, the trailing block returns 0, so 行差分 leaves no room for ruby.
        /// </summary>
        public int ルビ幅
        {
            get
            {
                if (ルビ有効 == true)
                {
                    if (縦書き == true)
                    {
                        return lblSeedRubi.Width - lblSeedRubi.Margin.Left - lblSeedRubi.Margin.Right;
                    }
                    else
                    {
                        return lblSeedRubi.Height - lblSeedRubi.Margin.Top - lblSeedRubi.Margin.Bottom;
                    }
                }
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// Ruby extent along the line. It is 0 when ruby is off, and 再構成処理 checks for that before
        /// dividing by it.
        /// </summary>
        public int ルビ高さ
        {
            get
            {
                if (ルビ有効 == true)
                {
                    if (縦書き == true)
                    {
                        return lblSeedRubi.Height - lblSeedRubi.Margin.Top - lblSeedRubi.Margin.Bottom;
                    }
                    else
                    {
                        return lblSeedRubi.Width - lblSeedRubi.Margin.Left - lblSeedRubi.Margin.Right;
                    }
                }
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// Controlled by the public field 左ルビ有効 rather than by a menu item. It is 0 while that
        /// field is false.
        /// </summary>
        private int 左ルビ幅
        {
            get
            {
                if (左ルビ有効 == true)
                {
                    if (縦書き == true)
                    {
                        return lblSeedRubiLeft.Width - lblSeedRubiLeft.Margin.Left - lblSeedRubiLeft.Margin.Right;
                    }
                    else
                    {
                        return lblSeedRubiLeft.Height - lblSeedRubiLeft.Margin.Top - lblSeedRubiLeft.Margin.Bottom;
                    }
                }
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// Return-mark metrics swap with orientation like the others, but they use the raw label
        /// size with no margins subtracted.
        /// </summary>
        private int 返り点高さ
        {
            get
            {
                if (縦書き == true)
                {
                    return lblSeedReturn.Height;
                }
                else
                {
                    return lblSeedReturn.Width;
                }
            }
        }
        private int 返り点幅
        {
            get
            {
                if (縦書き == true)
                {
                    return lblSeedReturn.Width;
                }
                else
                {
                    return lblSeedReturn.Height;
                }
            }
        }
        /// <summary>
        /// Pitch from one line to the next: character width, line gap, ruby width and its gap, and
        /// left ruby width and its gap. For example, 文字幅 30, 行間 3, ルビ幅 11 and zero for the rest
        /// gives 44.
        /// </summary>
        private int 行差分
        {
            get
            {
                return 文字幅 + 基本設定.行間 + ルビ幅 + 基本設定.ルビ間 + 左ルビ幅 + 基本設定.左ルビ間;
            }
        }
        /// <summary>
        /// Pitch from one character to the next along a line: cell length plus 文字間.
        /// </summary>
        private int 文字差分
        {
            get
            {
                return 文字高さ + 基本設定.文字間;
            }
        }
        /// <summary>
        /// Lines per page. Vertical lines are laid out across the width, so usable width is divided
        /// by line pitch; horizontal mode divides the height. Integer division drops the remainder:
        /// 778 / 44 gives 17.
        /// </summary>
        private int 行文字数
        {
            get
            {
                if (縦書き == true)
                {
                    return 横有効幅 / 行差分;
                }
                else
                {
                    return 縦有効幅 / 行差分;
                }
            }
        }
        /// <summary>
        /// Characters per line: the usable extent along the line divided by 文字差分, truncated.
        /// </summary>
        private int 列文字数
        {
            get
            {
                if (縦書き == true)
                {
                    return 縦有効幅 / 文字差分;
                }
                else
                {
                    return 横有効幅 / 文字差分;
                }
            }
        }
        /// <summary>
        /// Becomes true once ファイル入力 has read a text. Redrawing, mouse paging, trackbar handling and
        /// saving all check it first.
        /// </summary>
        private bool 読み込み成功;
        private SettingBase 設定 = new SettingBase();
        private SettingBase.Set 基本設定 = new SettingBase.Set();
        private SettingBase.Set デフォルト基本設定;
        /// <summary>
        /// Gap in pixels between the text area and the trackbar. It is used in both トラックバー高さ and
        /// the trackbar's Top in 再構成処理.
        /// </summary>
        private int トラックバーマージン = 20;
        private string ファイル名 = "";
        private PageDrawClass ページ描画クラス = new PageDrawClass();
        public bool 左ルビ有効;
        private Font デフォルトフォント設定;
        private Font デフォルト太字フォント設定;
        private Font デフォルトルビフォント設定;
        private Font デフォルト左ルビフォント設定;
        /// <summary>
        /// Position handed to ページ位置調整 during re-layout. It is filled either by the settings loader
        /// or by 源文字位置計算 from the current page.
        /// </summary>
        private int 源文字位置;
        /// <summary>
        /// True only while the constructor runs. During that time Reader_Resize ignores resizes in
        /// the Normal window state.
        /// </summary>
        private bool 初期処理;
        /// <summary>
        /// Set by every Resize event and cleared whenever that event already rebuilt the layout. It
        /// stays true only when the last Resize was skipped, so ResizeEnd then rebuilds once.
        /// </summary>
        private bool resize;
        /// <summary>
        /// Set true in Reader_FormClosed just before 設定保存 when the window is maximized, and reset
        /// to false after saving. This form instance is passed to the settings writer during that
        /// save.
        /// </summary>
        public bool ウインドウ最大化;
        /// <summary>
        /// Sets the form's initial state and reopens the last document. The flags are assigned
        /// before 基本設定 copies them. Any exception from the sequence is shown in a message box
        /// instead of stopping the form.
        /// </summary>
        public Reader()
        {
            InitializeComponent();
            try
            {
                初期処理 = true;
                // The designer sets StartPosition to Manual, so this saved location is used as
                // given.
                this.DesktopLocation = Properties.Settings.Default.StartPosition;
                // Together with OptimizedDoubleBuffer, this makes repaints draw off-screen first.
                this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                ルビ有効 = true;
                縦書き = true;
                トラックバー有効 = true;
                //初期基本設定
                基本設定.縦書き = 縦書き;
                基本設定.トラックバー有効 = トラックバー有効;
                基本設定.トラックバーラージチェンジ = 10;
                // The current window size is recorded as the starting value of the layout
                // settings.
                基本設定.横幅 = this.Width;
                基本設定.縦幅 = this.Height;
                基本設定.横マージン = 20;
                基本設定.縦マージン = 50;
                基本設定.文字間 = 0;
                基本設定.行間 = 3;
                基本設定.ルビ間 = 0;
                基本設定.左ルビ間 = 0;
                if (string.IsNullOrEmpty(Properties.Settings.Default.CurrentFileName) == false)
                {
                    ファイル名 = Properties.Settings.Default.CurrentFileName;
                    源文字位置 = 0;
                    // Resets the page position before loading, as tsm開く_Click also does.
                    ページ描画クラス.ページ位置リセット();
                    if (true == ファイル入力())
                    {
                        // false keeps the 源文字位置 read from the settings file instead of recomputing
                        // it from a page that has not been laid out yet.
                        再構成処理(false);
                    }
                }
                初期処理 = false;
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message, "エラー",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// Reads the shared default XML from the startup folder first, then the document's own XML,
        /// so the document's values win. Then it reads the text. Returns false, with the title
        /// reset, when a settings read throws, the text file is missing, or the text reader reports
        /// failure.
        /// </summary>
        private bool ファイル入力()
        {
            try
            {
                //基本設定の別設定としてアプリケーションのスタートアップディレクトリに配置する。
                string 設定ファイル名前 = Path.Combine(Application.StartupPath, "AozoraDocumentReaderDefault.xml");
                if (File.Exists(設定ファイル名前) == true)
                {
                    設定.設定読み込み(設定ファイル名前, this, ref 基本設定, ref 源文字位置, lblSeed, lblSeedBold, lblSeedRubi, lblSeedRubiLeft);
                    // The defaults and font snapshot are taken only when the default file exists.
                    // Otherwise the font fields stay null unless set earlier, and the comparisons
                    // in 設定保存 count every font as changed.
                    デフォルト基本設定 = 基本設定;
                    デフォルトフォント設定 = lblSeed.Font;
                    デフォルト太字フォント設定 = lblSeedBold.Font;
                    デフォルトルビフォント設定 = lblSeedRubi.Font;
                    デフォルト左ルビフォント設定 = lblSeedRubiLeft.Font;
                }
                if (string.IsNullOrEmpty(ファイル名) == false)
                {
                    string 設定ファイル名 = 設定ファイル名取得();
                    if (File.Exists(設定ファイル名) == true)
                    {
                        設定.設定読み込み(設定ファイル名, this, ref 基本設定, ref 源文字位置, lblSeed, lblSeedBold, lblSeedRubi, lblSeedRubiLeft);
                    }
                }
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message, "設定ファイル読み込みエラー",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // The && short-circuits, so the text reader is called only for a file that exists.
            if ((File.Exists(ファイル名) == true) && (ページ描画クラス.ファイル読み込み処理(ファイル名) == true))
            {
                this.Text = "青空ドキュメントリーダー" + "　　" + Path.GetFileNameWithoutExtension(ファイル名);
                読み込み成功 = true;
            }
            else
            {
                this.Text = "青空ドキュメントリーダー";
                return false;
            }
            return true;
        }
        /// <summary>
        /// Rebuilds the page after anything that changes the metrics. Passing true first recomputes
        /// 源文字位置 from the current page, so the reader stays at the same place under the new layout.
        /// Passing false uses the stored value, as after a fresh load.
        /// </summary>
        private void 再構成処理(bool 源文字位置計算有)
        {
            if (読み込み成功 == true)
            {
                this.Cursor = Cursors.WaitCursor;
                if (源文字位置計算有 == true)
                {
                    源文字位置 = ページ描画クラス.源文字位置計算();
                }
                int 幅比率;
                if (ルビ高さ > 0)
                {
                    // Integer ratio of character pitch to ruby length. For example, 30 / 11 gives
                    // 2. It falls back to 1 when ruby is off and ルビ高さ is 0.
                    幅比率 = 文字差分 / ルビ高さ;
                }
                else
                {
                    幅比率 = 1;
                }
                ページ描画クラス.ページ位置調整(源文字位置, ルビ有効, 幅比率, 行文字数, 列文字数);
                ページ描画クラス.ページ描画処理(縦書き, this, lblSeed, lblSeedBold, lblSeedRubi, lblSeedReturn, lblPage, ルビ有効, 横開始位置, 縦開始位置, 行文字数, 列文字数, 行差分, 文字差分, ルビ幅, 返り点高さ, 返り点幅, 基本設定);
                // Places the trackbar under the text area, across the usable width.
                tkbPage.Left = 基本設定.横マージン;
                tkbPage.Top = 基本設定.縦マージン + 縦有効幅 + トラックバーマージン;
                tkbPage.Width = 横有効幅;
                if (縦書き == true)
                {
                    // In vertical mode the trackbar runs right to left, with its minimum on the
                    // right side.
                    tkbPage.RightToLeft = RightToLeft.Yes;
                }
                else
                {
                    tkbPage.RightToLeft = RightToLeft.No;
                }
                tkbPage.RightToLeftLayout = 縦書き;
                ページ描画クラス.トラックバー設定(tkbPage);
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// The font handlers start the dialog at the current font. They rebuild with true so the
        /// reading position survives the new metrics.
        /// </summary>
        private void tsm本文_Click(object sender, EventArgs e)
        {
            fdgFont.Font = lblSeed.Font;
            if (fdgFont.ShowDialog() == DialogResult.OK)
            {
                lblSeed.Font = fdgFont.Font;
                再構成処理(true);
            }
        }
        private void tsm太字_Click(object sender, EventArgs e)
        {
            fdgFont.Font = lblSeedBold.Font;
            if (fdgFont.ShowDialog() == DialogResult.OK)
            {
                // A bold font of a different size than the body is allowed only after the user
                // confirms. Cancel leaves the bold label unchanged.
                if (fdgFont.Font.Size != lblSeed.Font.Size)
                {
                    DialogResult 結果 = System.Windows.Forms.MessageBox.Show("本文とフォントサイズが違います。よろしいですか？", "フォント", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (結果 == DialogResult.Cancel)
                    {
                        return;
                    }
                }
                lblSeedBold.Font = fdgFont.Font;
                再構成処理(true);
            }
        }
        private void tsmルビ_Click(object sender, EventArgs e)
        {
            fdgFont.Font = lblSeedRubi.Font;
            if (fdgFont.ShowDialog() == DialogResult.OK)
            {
                // Ruby must be strictly smaller than the body font. With a body size of 18, a ruby
                // size of 18 is rejected.
                if (fdgFont.Font.Size >= lblSeed.Font.Size)
                {
                    System.Windows.Forms.MessageBox.Show("本文より大きなフォントは指定出来ません。", "フォント", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                lblSeedRubi.Font = fdgFont.Font;
                再構成処理(true);
            }
        }
        private void Reader_ResizeEnd(object sender, EventArgs e)
        {
            if (resize == true)
            {
                再構成処理(true);
            }
            resize = false;
        }
        /// <summary>
        /// Maximizing, or any Normal-state resize after startup, rebuilds at once and clears the
        /// resize flag. When 設定.初期最大化 is set, the first such rebuild keeps the loaded position and
        /// clears the flag. Later rebuilds recompute the position from the current page.
        /// </summary>
        private void Reader_Resize(object sender, EventArgs e)
        {
            resize = true;
            if ((WindowState == System.Windows.Forms.FormWindowState.Maximized) || ((初期処理 == false) && (WindowState == FormWindowState.Normal)))
            {
                if (設定.初期最大化 == true)
                {
                    設定.初期最大化 = false;
                    再構成処理(false);
                }
                else
                {
                    再構成処理(true);
                }
                resize = false;
            }
        }
        private void tsm開く_Click(object sender, EventArgs e)
        {
            // The current document's settings and position are saved before another file replaces
            // it.
            if (読み込み成功 == true)
            {
                設定保存();
            }
            if (odgOpen.ShowDialog() == DialogResult.OK)
            {
                ファイル名 = odgOpen.FileName;
                源文字位置 = 0;
                ページ描画クラス.ページ位置リセット();
                if (true == ファイル入力())
                {
                    再構成処理(false);
                }
            }
        }
        /// <summary>
        /// Turns the page from a click position in form client coordinates. Clicks in the top or
        /// bottom margin are ignored. In vertical mode the left half goes to the next page and the
        /// right half to the previous page. In horizontal mode the top half goes back and the
        /// bottom half goes forward. Then the page is redrawn and the trackbar is moved to match.
        /// </summary>
        private void ページ送り(int 横位置, int 縦位置)
        {
            if (読み込み成功 == true)
            {
                //トラックバー等がある場合はメニュー以外のエリアでカーソルを制御
                if (縦位置 < 基本設定.縦マージン || 縦位置 > this.ClientSize.Height - 基本設定.縦マージン)
                {
                    return;
                }
                if (縦書き == true)
                {
                    if (横位置 < this.ClientSize.Width / 2)
                    {
                        ページ描画クラス.次ページ();
                    }
                    else
                    {
                        ページ描画クラス.前ページ();
                    }
                }
                else
                {
                    if (縦位置 < this.ClientSize.Height / 2)
                    {
                        ページ描画クラス.前ページ();
                    }
                    else
                    {
                        ページ描画クラス.次ページ();
                    }
                }
                ページ描画クラス.ページ描画処理(縦書き, this, lblSeed, lblSeedBold, lblSeedRubi, lblSeedReturn, lblPage, ルビ有効, 横開始位置, 縦開始位置, 行文字数, 列文字数, 行差分, 文字差分, ルビ幅, 返り点高さ, 返り点幅, 基本設定);
                ページ描画クラス.トラックバーページ位置変更(tkbPage);
            }
        }
        private void Reader_MouseDown(object sender, MouseEventArgs e)
        {
            ページ送り(e.X, e.Y);
        }
        public void lbl_MouseDown(object sender, MouseEventArgs e)
        {
            //マウスはこのフォームに乗っているものが取得されるので、ラベルのときはそのオフセットを 足す
            int 横位置 = ((Label)sender).Left + e.X;
            int 縦位置 = ((Label)sender).Top + e.Y;
            ページ送り(横位置, 縦位置);
        }
        /// <summary>
        /// Uses the same zones as ページ送り, so the cursor shows which way a click would turn the page.
        /// The margins show the default cursor.
        /// </summary>
        private void ページ送りカーソル(int 横位置, int 縦位置)
        {
            //トラックバー等がある場合はメニュー以外のエリアでカーソルを制御
            if (縦位置 < 基本設定.縦マージン || 縦位置 > this.ClientSize.Height - 基本設定.縦マージン)
            {
                Cursor = Cursors.Default;
                return;
            }
            if (縦書き == true)
            {
                if (横位置 < this.ClientSize.Width / 2)
                {
                    ページ描画クラス.次ページカーソル(this);
                }
                else
                {
                    ページ描画クラス.前ページカーソル(this);
                }
            }
            else
            {
                if (縦位置 < this.ClientSize.Height / 2)
                {
                    ページ描画クラス.前ページカーソル(this);
                }
                else
                {
                    ページ描画クラス.次ページカーソル(this);
                }
            }
        }
        private void Reader_MouseMove(object sender, MouseEventArgs e)
        {
            ページ送りカーソル(e.X, e.Y);
        }
        public void lbl_MouseMove(object sender, MouseEventArgs e)
        {
            //マウスはこのフォームに乗っているものが取得されるので、ラベルのときはそのオフセットを 足す
            int 横位置 = ((Label)sender).Left + e.X;
            int 縦位置 = ((Label)sender).Top + e.Y;
            ページ送りカーソル(横位置, 縦位置);
        }
        /// <summary>
        /// Maps the document's folder to a folder under the startup path, with the drive part
        /// removed. Skipping two characters past ':' drops a drive prefix like "C:\". For example,
        /// C:\books\a.txt gives StartupPath\AozoraDocumentReader2005\books\a.xml. A folder with no
        /// colon is used as it is.
        /// </summary>
        private string 設定ファイル名取得()
        {
            string 開始フォルダ = Path.GetDirectoryName(ファイル名);
            int 開始位置;
            if (開始フォルダ.IndexOf(':') >= 0)
            {
                開始位置 = 開始フォルダ.IndexOf(':') + 2;
            }
            else
            {
                //開始位置無し
                開始位置 = 0;
            }
            string 設定パス = Path.Combine("AozoraDocumentReader2005", 開始フォルダ.Substring(開始位置));
            string 設定フォルダ = Path.Combine(Application.StartupPath, 設定パス);
            return Path.Combine(設定フォルダ, Path.GetFileNameWithoutExtension(ファイル名) + ".xml");
        }
        /// <summary>
        /// Captures the current page position, flags and window size into 基本設定 before writing. The
        /// three booleans tell the writer whether the body or bold, ruby and left-ruby fonts differ
        /// from the default snapshot. Font does not overload !=, so these compare references.
        /// </summary>
        private void 設定保存()
        {
            if (string.IsNullOrEmpty(ファイル名) == false)
            {
                string 設定ファイル名 = 設定ファイル名取得();
                源文字位置 = ページ描画クラス.源文字位置計算();
                基本設定.縦書き = 縦書き;
                基本設定.トラックバー有効 = トラックバー有効;
                基本設定.トラックバーラージチェンジ = トラックバーラージチェンジ;
                基本設定.横幅 = this.Width;
                基本設定.縦幅 = this.Height;
                設定.設定保存元(設定ファイル名,
                    源文字位置,
                    (デフォルトフォント設定 != lblSeed.Font || デフォルト太字フォント設定 != lblSeedBold.Font),
                    (デフォルトルビフォント設定 != lblSeedRubi.Font),
                    (デフォルト左ルビフォント設定 != lblSeedRubiLeft.Font),
                    this, 基本設定, デフォルト基本設定, lblSeed, lblSeedBold, lblSeedRubi, lblSeedRubiLeft);
            }
        }
        private void Reader_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (読み込み成功 == true)
            {
                // A minimized window is restored first, so the saved size and DesktopLocation are
                // not those of the minimized window.
                if (this.WindowState == FormWindowState.Maximized)
                {
                    ウインドウ最大化 = true;
                }
                else if (this.WindowState == FormWindowState.Minimized)
                {
                    this.WindowState = FormWindowState.Normal;
                }
                設定保存();
                // The file name and window position go into the application settings, which the
                // constructor reads to reopen the document.
                Properties.Settings.Default.CurrentFileName = ファイル名;
                Properties.Settings.Default.StartPosition = this.DesktopLocation;
                Properties.Settings.Default.Save();
                ウインドウ最大化 = false;
            }
        }
        /// <summary>
        /// Writes the current settings to the shared default file with position 0 and every font
        /// flag set. It then takes those values as the new default snapshot, so later per-document
        /// saves compare against them.
        /// </summary>
        private void tsm設定適用_Click(object sender, EventArgs e)
        {
            string 設定ファイル名前 = Path.Combine(Application.StartupPath, "AozoraDocumentReaderDefault.xml");
            if (string.IsNullOrEmpty(ファイル名) == false)
            {
                基本設定.縦書き = 縦書き;
                基本設定.トラックバー有効 = トラックバー有効;
                基本設定.トラックバーラージチェンジ = トラックバーラージチェンジ;
                基本設定.横幅 = this.Width;
                基本設定.縦幅 = this.Height;
                //以下の引数は、全部ture固定でよい.ファイルロード時にはラベルにフォントが適用されているため
                設定.設定保存元(設定ファイル名前, 0, true, true, true,
                    this, 基本設定, デフォルト基本設定, lblSeed, lblSeedBold, lblSeedRubi, lblSeedRubiLeft);
                デフォルト基本設定 = 基本設定;
                デフォルトフォント設定 = lblSeed.Font;
                デフォルト太字フォント設定 = lblSeedBold.Font;
                デフォルトルビフォント設定 = lblSeedRubi.Font;
                デフォルト左ルビフォント設定 = lblSeedRubiLeft.Font;
            }
        }
        private void tsmルビ表示_Click(object sender, EventArgs e)
        {
            // Toggling ruby or vertical writing changes every metric, so the page is rebuilt while
            // keeping the position.
            ルビ有効 = !ルビ有効;
            再構成処理(true);
        }
        private void tsm縦書き_Click(object sender, EventArgs e)
        {
            縦書き = !縦書き;
            再構成処理(true);
        }
        private void tsm終了_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// On OK, the dialog's settings replace 基本設定. The large change is copied to the trackbar
        /// before the rebuild.
        /// </summary>
        private void tsm基本設定_Click(object sender, EventArgs e)
        {
            Base 基本設定画面 = new Base(基本設定);
            DialogResult 結果 = 基本設定画面.ShowDialog();
            if (結果 == DialogResult.OK)
            {
                基本設定 = 基本設定画面.設定画面基本設定;
                トラックバーラージチェンジ = 基本設定.トラックバーラージチェンジ;
                再構成処理(true);
            }
        }
        /// <summary>
        /// Releasing the trackbar jumps to its page and redraws. Scroll events while dragging only
        /// update the page number label.
        /// </summary>
        private void tkbPage_MouseUp(object sender, MouseEventArgs e)
        {
            if (読み込み成功 == true)
            {
                ページ描画クラス.トラックバースクロール(tkbPage);
                ページ描画クラス.ページ描画処理(縦書き, this, lblSeed, lblSeedBold, lblSeedRubi, lblSeedReturn, lblPage, ルビ有効, 横開始位置, 縦開始位置, 行文字数, 列文字数, 行差分, 文字差分, ルビ幅, 返り点高さ, 返り点幅, 基本設定);
            }
        }
        private void tsmトラックバー_Click(object sender, EventArgs e)
        {
            トラックバー有効 = !トラックバー有効;
            再構成処理(true);
        }
        private void tkbPage_MouseMove(object sender, MouseEventArgs e)
        {
            // Over the trackbar the cursor is reset, replacing any page-turn cursor.
            Cursor = Cursors.Default;
        }
        private void tkbPage_Scroll(object sender, EventArgs e)
        {
            ページ描画クラス.ページ番号表示(tkbPage.Value, lblPage);
        }
        /// <summary>
        /// The three character classes below pick the special vertical drawing used by the Paint
        /// handlers: punctuation, small kana, and brackets or dashes that are drawn rotated.
        /// </summary>
        private bool 位置修正文字(char 検査文字)
        {
            return ("、。".IndexOf(検査文字) >= 0);
        }
        private bool 位置微修正文字(char 検査文字)
        {
            return ("ぁぃぅぇぉっゃゅょゎァィゥェォッャュョヮ".IndexOf(検査文字) >= 0);
        }
        private bool 回転文字(char 検査文字)
        {
            return ("「」『』（）〔〕〈〉【】［］｛｝…―ー‐＝".IndexOf(検査文字) >= 0);
        }
        /// <summary>
        /// In vertical mode, repaints a label whose first character is in one of the three classes,
        /// using lblSeed's font. Punctuation shifts by half a cell right and up; with a 30×30 cell
        /// that is (15,-15). Small kana shift by a sixth, which is (5,-5). Brackets and dashes turn
        /// 90°. Other characters, and all characters in horizontal mode, keep the label's own
        /// drawing.
        /// </summary>
        public void lbl_Paint(object sender, PaintEventArgs e)
        {
            if (縦書き == true)
            {
                string 描画文字 = ((Label)sender).Text;
                if (位置修正文字(描画文字[0]) == true)
                {
                    Graphics g = e.Graphics;
                    e.Graphics.Clear(lblSeed.BackColor);
                    g.TranslateTransform(文字幅 / 2, -文字高さ / 2);
                    g.DrawString(描画文字, lblSeed.Font, Brushes.Black, 0, 0);
                    return;
                }
                if (位置微修正文字(描画文字[0]) == true)
                {
                    Graphics g = e.Graphics;
                    e.Graphics.Clear(lblSeed.BackColor);
                    g.TranslateTransform(文字幅 / 6, -文字高さ / 6);
                    g.DrawString(描画文字, lblSeed.Font, Brushes.Black, 0, 0);
                    return;
                }
                if (回転文字(描画文字[0]) == true)
                {
                    Graphics g = e.Graphics;
                    e.Graphics.Clear(lblSeed.BackColor);
                    g.RotateTransform(90);
                    // After the 90° clockwise rotation the y axis points left, so -文字幅 moves the
                    // origin across the cell and the sideways glyph lands inside the label.
                    g.DrawString(描画文字, lblSeed.Font, Brushes.Black, -文字高さ / 4, -文字幅);
                    return;
                }
            }
        }
        /// <summary>
        /// Ruby version of lbl_Paint. It uses the ruby label's font and ruby metrics with different
        /// offset factors: a half, a quarter and a third, and a rotated origin of -ルビ幅×6/5.
        /// </summary>
        public void lblRubi_Paint(object sender, PaintEventArgs e)
        {
            if (縦書き == true)
            {
                string 描画文字 = ((Label)sender).Text;
                if (位置修正文字(描画文字[0]) == true)
                {
                    Graphics g = e.Graphics;
                    e.Graphics.Clear(lblSeedRubi.BackColor);
                    g.TranslateTransform(ルビ幅 / 2, -ルビ高さ / 2);
                    g.DrawString(描画文字, lblSeedRubi.Font, Brushes.Black, 0, 0);
                    return;
                }
                if (位置微修正文字(描画文字[0]) == true)
                {
                    Graphics g = e.Graphics;
                    e.Graphics.Clear(lblSeedRubi.BackColor);
                    g.TranslateTransform(ルビ幅 / 4, -ルビ高さ / 3);
                    g.DrawString(描画文字, lblSeedRubi.Font, Brushes.Black, 0, 0);
                    return;
                }
                if (回転文字(描画文字[0]) == true)
                {
                    Graphics g = e.Graphics;
                    e.Graphics.Clear(lblSeedRubi.BackColor);
                    g.RotateTransform(90);
                    g.DrawString(描画文字, lblSeedRubi.Font, Brushes.Black, -ルビ高さ / 4, -ルビ幅 * 6 / 5);
                    return;
                }
            }
        }
        /// <summary>
        /// With the trackbar visible, keys reach it instead of the form. Home and End first move
        /// the slider to its ends. On every key release the page follows the slider and is redrawn.
        /// </summary>
        private void tkbPage_KeyUp(object sender, KeyEventArgs e)
        {
            if (読み込み成功 == true)
            {
                if (e.KeyCode == Keys.Home)
                {
                    tkbPage.Value = tkbPage.Minimum;
                }
                else if (e.KeyCode == Keys.End)
                {
                    tkbPage.Value = tkbPage.Maximum;
                }
                ページ描画クラス.トラックバースクロール(tkbPage);
                ページ描画クラス.ページ描画処理(縦書き, this, lblSeed, lblSeedBold, lblSeedRubi, lblSeedReturn, lblPage, ルビ有効, 横開始位置, 縦開始位置, 行文字数, 列文字数, 行差分, 文字差分, ルビ幅, 返り点高さ, 返り点幅, 基本設定);
            }
        }
        /// <summary>
        /// Redraws after Reader_KeyDown has moved the position. KeyDown only updates the page
        /// number, so the drawing happens once when the key is released.
        /// </summary>
        private void Reader_KeyUp(object sender, KeyEventArgs e)
        {
            if (読み込み成功 == true)
            {
                ページ描画クラス.ページ描画処理(縦書き, this, lblSeed, lblSeedBold, lblSeedRubi, lblSeedReturn, lblPage, ルビ有効, 横開始位置, 縦開始位置, 行文字数, 列文字数, 行差分, 文字差分, ルビ幅, 返り点高さ, 返り点幅, 基本設定);
            }
        }
        /// <summary>
        /// Arrow keys follow the reading direction: Left goes forward in vertical mode, Down goes
        /// forward in horizontal mode. Home, End, PageUp and PageDown work in both modes, and the
        /// page steps use the trackbar's large change.
        /// </summary>
        private void Reader_KeyDown(object sender, KeyEventArgs e)
        {
            if (縦書き == true)
            {
                if (e.KeyCode == Keys.Left)
                {
                    ページ描画クラス.次ページ();
                }
                if (e.KeyCode == Keys.Right)
                {
                    ページ描画クラス.前ページ();
                }
            }
            else
            {
                if (e.KeyCode == Keys.Down)
                {
                    ページ描画クラス.次ページ();
                }
                if (e.KeyCode == Keys.Up)
                {
                    ページ描画クラス.前ページ();
                }
            }
            if (e.KeyCode == Keys.Home)
            {
                ページ描画クラス.ページ位置リセット();
            }
            else if (e.KeyCode == Keys.End)
            {
                ページ描画クラス.最終ページ移動();
            }
            else if (e.KeyCode == Keys.PageUp)
            {
                ページ描画クラス.ページ移動(-トラックバーラージチェンジ);
            }
            else if (e.KeyCode == Keys.PageDown)
            {
                ページ描画クラス.ページ移動(トラックバーラージチェンジ);
            }
            ページ描画クラス.ページ番号表示(this, lblPage);
        }
        /// <summary>
        /// Callback handed to the search dialog. It redraws at the position the search left in
        /// ページ描画クラス and moves the trackbar to match.
        /// </summary>
        private void 検索ジャンプ()
        {
            if (読み込み成功 == true)
            {
                ページ描画クラス.ページ描画処理(縦書き, this, lblSeed, lblSeedBold, lblSeedRubi, lblSeedReturn, lblPage, ルビ有効, 横開始位置, 縦開始位置, 行文字数, 列文字数, 行差分, 文字差分, ルビ幅, 返り点高さ, 返り点幅, 基本設定);
                ページ描画クラス.トラックバーページ位置変更(tkbPage);
            }
        }
        private void tsm検索_Click(object sender, EventArgs e)
        {
            // The modal search dialog shares this form's ページ描画クラス and calls back through the jump
            // delegate.
            Search 検索 = new Search(ページ描画クラス,new Search.jump(検索ジャンプ));
            検索.ShowDialog();
        }
    }
}
