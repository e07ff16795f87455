namespace AozoraDocumentReader2005
{
    partial class Search
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.dgv検索結果 = new System.Windows.Forms.DataGridView();
            this.ジャンプ = new System.Windows.Forms.DataGridViewButtonColumn();
            this.ページ位置 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.段落初め = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.前後 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgv検索結果)).BeginInit();
            this.SuspendLayout();
            // 
            // txtSearch
            // 
            this.txtSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSearch.ImeMode = System.Windows.Forms.ImeMode.On;
            this.txtSearch.Location = new System.Drawing.Point(83, 17);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(267, 19);
            this.txtSearch.TabIndex = 0;
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.Location = new System.Drawing.Point(356, 12);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(76, 28);
            this.btnSearch.TabIndex = 1;
            this.btnSearch.Text = "検索";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(356, 284);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(76, 28);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "終了";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "検索文字列";
            // 
            // dgv検索結果
            // 
            this.dgv検索結果.AllowUserToAddRows = false;
            this.dgv検索結果.AllowUserToDeleteRows = false;
            this.dgv検索結果.AllowUserToResizeRows = false;
            this.dgv検索結果.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv検索結果.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv検索結果.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ジャンプ,
            this.ページ位置,
            this.段落初め,
            this.前後});
            this.dgv検索結果.Location = new System.Drawing.Point(14, 46);
            this.dgv検索結果.Name = "dgv検索結果";
            this.dgv検索結果.RowHeadersVisible = false;
            this.dgv検索結果.RowTemplate.Height = 21;
            this.dgv検索結果.ShowCellToolTips = false;
            this.dgv検索結果.Size = new System.Drawing.Size(418, 232);
            this.dgv検索結果.TabIndex = 4;
            this.dgv検索結果.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgv検索結果_CellFormatting);
            this.dgv検索結果.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv検索結果_CellContentClick);
            // 
            // ジャンプ
            // 
            this.ジャンプ.HeaderText = "ジャンプ";
            this.ジャンプ.Name = "ジャンプ";
            this.ジャンプ.Text = "ジャンプ";
            this.ジャンプ.UseColumnTextForButtonValue = true;
            this.ジャンプ.Width = 50;
            // 
            // ページ位置
            // 
            this.ページ位置.DataPropertyName = "ページ位置";
            this.ページ位置.HeaderText = "ページ";
            this.ページ位置.Name = "ページ位置";
            this.ページ位置.Width = 60;
            // 
            // 段落初め
            // 
            this.段落初め.DataPropertyName = "段落初め";
            this.段落初め.HeaderText = "段落初め";
            this.段落初め.Name = "段落初め";
            this.段落初め.Width = 150;
            // 
            // 前後
            // 
            this.前後.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.前後.DataPropertyName = "前後";
            this.前後.HeaderText = "前後";
            this.前後.Name = "前後";
            // 
            // Search
            // 
            this.AcceptButton = this.btnSearch;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(444, 324);
            this.Controls.Add(this.dgv検索結果);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.txtSearch);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Search";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "検索";
            ((System.ComponentModel.ISupportInitialize)(this.dgv検索結果)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView dgv検索結果;
        private System.Windows.Forms.DataGridViewButtonColumn ジャンプ;
        private System.Windows.Forms.DataGridViewTextBoxColumn ページ位置;
        private System.Windows.Forms.DataGridViewTextBoxColumn 段落初め;
        private System.Windows.Forms.DataGridViewTextBoxColumn 前後;
    }
}
