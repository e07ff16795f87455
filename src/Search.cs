/*
 * Implements a dialog that searches the current document and lists the hits in a grid. A search
 * gets its hits from the page drawer's paragraph object. For each hit it briefly marks the source
 * entry, asks the page drawer for the page that holds it, and stores one bound row. Clicking a
 * row's jump button sets 検索マーク on the hit's entries, moves the page drawer to that page, calls the
 * caller's delegate, and then clears the marks.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AozoraDocumentReader2005
{
    public partial class Search : Form
    {
        private List<検索クラス> 検索リスト = new List<検索クラス>();

        // 検索ヒットリスト格納クラス
        private class 検索クラス
        {
            /// <summary>
            /// These are public fields rather than properties, so the grid binding makes no columns
            /// for them; only the three properties below are shown, through the designer columns'
            /// DataPropertyName.
            /// </summary>
            public int 検索源文字リスト位置 = 0;
            public int 検索文字数 = 0;

            private int ページ位置元 = 0;
            public int ページ位置
            {
                get { return ページ位置元; }
                set { ページ位置元 = value; }
            }
            private string 段落初め元 = null;
            public string 段落初め
            {
                get { return 段落初め元; }
                set { 段落初め元 = value; }
            }
            private string 前後元 = null;
            public string 前後
            {
                get { return 前後元; }
                set { 前後元 = value; }
            }
            public int 検索文字リスト位置 = 0;  // ページ位置にマークする場所。
        }

        private PageDrawClass ページ描画クラス;
        private ParagraphClass 段落クラス;

        string 検索文字列;
        private 検索クラス 検索クラス結果;
        private jump ジャンプメソッド;

        public delegate void jump();

        public Search(PageDrawClass ページ描画クラス, jump ジャンプメソッド)
        {
            InitializeComponent();
            this.ページ描画クラス = ページ描画クラス;
            dgv検索結果.DataSource = null;
            this.ジャンプメソッド = ジャンプメソッド;
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            検索文字列 = txtSearch.Text;
            検索();

            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        private void 検索()
        {
            if (!string.IsNullOrEmpty(検索文字列))
            {
                #region 見出し退避
                int 検索結果列数 = dgv検索結果.Columns.Count;
                string[] ヘッダーテキスト = new string[検索結果列数];
                int[] 列幅 = new int[検索結果列数];

                for (int i = 0; i < 検索結果列数; i++)
                {
                    ヘッダーテキスト[i] = dgv検索結果.Columns[i].HeaderText;
                    列幅[i] = dgv検索結果.Columns[i].Width;
                }
                #endregion

                // Read at each search, so the page drawer's current paragraph object is used; the
                // click handler relies on this field, which is set before any row can exist.
                段落クラス = ページ描画クラス.段落クラス;
                段落クラス.検索(検索文字列);

                if (段落クラス.検索源文字位置リスト.Count > 0)
                {
                    検索リスト.Clear();
                    int 検索源文字リスト位置;
                    検索クラス 検索クラス;

                    foreach (検索セット 検索セット in 段落クラス.検索源文字位置リスト)
                    {
                        検索源文字リスト位置 = 検索セット.検索源文字位置;
                        検索クラス = new 検索クラス();

                        検索クラス.検索源文字リスト位置 = 検索源文字リスト位置;
                        検索クラス.段落初め = 検索セット.段落初め;
                        検索クラス.前後 = 検索セット.前後;
                        検索クラス.検索文字数 = 検索セット.検索文字数;

                        // The mark is on only for the マーク位置検索 call and is cleared right after, so
                        // this hit's entry is the one this loop has marked while the page position
                        // is looked up.
                        段落クラス.源文字マークセット(検索源文字リスト位置, true);
                        検索クラス.ページ位置 = ページ描画クラス.マーク位置検索(out 検索クラス.検索文字リスト位置);
                        段落クラス.源文字マークセット(検索源文字リスト位置, false);

                        検索リスト.Add(検索クラス);
                    }

                    // Set to null first because the same 検索リスト instance is assigned on every
                    // search; this forces the grid to bind again.
                    dgv検索結果.DataSource = null;
                    dgv検索結果.DataSource = 検索リスト;

                    #region 見出し再設定
                    int i;
                    for (i = 0; i < 検索結果列数; i++)
                    {
                        dgv検索結果.Columns[i].HeaderText = ヘッダーテキスト[i];
                        dgv検索結果.Columns[i].Width = 列幅[i];
                    }

                    // After the loop i equals the saved column count, so i - 1 is the last column,
                    // which is set back to Fill.
                    dgv検索結果.Columns[i - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    #endregion
                }
                else
                {
                    // With no hits, 検索リスト and the grid keep the previous results.
                    MessageBox.Show("見つかりませんでした。", "未検出", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        private void dgv検索結果_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Columns are matched by header text, which is why the headers saved before rebinding
            // are put back.
            if (dgv検索結果.Columns[e.ColumnIndex].HeaderText == "ジャンプ")
            {
                if (e.RowIndex >= 0 && e.RowIndex < dgv検索結果.Rows.Count)
                {
                    this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                    検索クラス結果 = dgv検索結果.Rows[e.RowIndex].DataBoundItem as 検索クラス;
                    // 検索マーク stays on the hit's 検索文字数 entries only while ジャンプメソッド runs, and is
                    // cleared afterwards.
                    for (int i = 0; i < 検索クラス結果.検索文字数; i++)
                    {
                        段落クラス.源文字検索マークセット(検索クラス結果.検索源文字リスト位置 + i, true);
                    }

                    ページ描画クラス.ページ位置設定(検索クラス結果.ページ位置);

                    ジャンプメソッド();

                    for (int i = 0; i < 検索クラス結果.検索文字数; i++)
                    {
                        段落クラス.源文字検索マークセット(検索クラス結果.検索源文字リスト位置 + i, false);
                    }

                    this.Cursor = System.Windows.Forms.Cursors.Default;
                }
            }
        }

        private void dgv検索結果_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Stored page positions start at zero, and the display adds one, so position 0 shows
            // as page 1.
            if (dgv検索結果.Columns[e.ColumnIndex].HeaderText == "ページ")
            {
                if (e.Value != null)
                {
                    e.Value = (int)e.Value + 1;
                }
            }
        }
    }
}
