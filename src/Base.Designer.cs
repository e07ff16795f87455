namespace AozoraDocumentReader2005
{
    partial class Base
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
            this.label1 = new System.Windows.Forms.Label();
            this.nud横マージン = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.nud縦マージン = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.nud文字間 = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.nud行間 = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.nudルビ間 = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.nud左ルビ間 = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.nudトラックバーラージチェンジ = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nud横マージン)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud縦マージン)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud文字間)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud行間)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudルビ間)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud左ルビ間)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudトラックバーラージチェンジ)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "横マージン";
            // 
            // nud横マージン
            // 
            this.nud横マージン.Location = new System.Drawing.Point(170, 14);
            this.nud横マージン.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.nud横マージン.Name = "nud横マージン";
            this.nud横マージン.Size = new System.Drawing.Size(80, 19);
            this.nud横マージン.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "縦マージン";
            // 
            // nud縦マージン
            // 
            this.nud縦マージン.Location = new System.Drawing.Point(170, 41);
            this.nud縦マージン.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.nud縦マージン.Name = "nud縦マージン";
            this.nud縦マージン.Size = new System.Drawing.Size(80, 19);
            this.nud縦マージン.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 71);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "文字間";
            // 
            // nud文字間
            // 
            this.nud文字間.Location = new System.Drawing.Point(170, 68);
            this.nud文字間.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nud文字間.Name = "nud文字間";
            this.nud文字間.Size = new System.Drawing.Size(80, 19);
            this.nud文字間.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 98);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "行間";
            // 
            // nud行間
            // 
            this.nud行間.Location = new System.Drawing.Point(170, 95);
            this.nud行間.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nud行間.Name = "nud行間";
            this.nud行間.Size = new System.Drawing.Size(80, 19);
            this.nud行間.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 125);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 8;
            this.label5.Text = "ルビ間";
            // 
            // nudルビ間
            // 
            this.nudルビ間.Location = new System.Drawing.Point(170, 122);
            this.nudルビ間.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nudルビ間.Name = "nudルビ間";
            this.nudルビ間.Size = new System.Drawing.Size(80, 19);
            this.nudルビ間.TabIndex = 9;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 152);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 10;
            this.label6.Text = "左ルビ間";
            // 
            // nud左ルビ間
            // 
            this.nud左ルビ間.Location = new System.Drawing.Point(170, 149);
            this.nud左ルビ間.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nud左ルビ間.Name = "nud左ルビ間";
            this.nud左ルビ間.Size = new System.Drawing.Size(80, 19);
            this.nud左ルビ間.TabIndex = 11;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 179);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(161, 12);
            this.label7.TabIndex = 12;
            this.label7.Text = "トラックバーラージチェンジ";
            // 
            // nudトラックバーラージチェンジ
            // 
            this.nudトラックバーラージチェンジ.Location = new System.Drawing.Point(170, 176);
            this.nudトラックバーラージチェンジ.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nudトラックバーラージチェンジ.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudトラックバーラージチェンジ.Name = "nudトラックバーラージチェンジ";
            this.nudトラックバーラージチェンジ.Size = new System.Drawing.Size(80, 19);
            this.nudトラックバーラージチェンジ.TabIndex = 13;
            this.nudトラックバーラージチェンジ.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(92, 207);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(76, 28);
            this.btnOK.TabIndex = 14;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(174, 207);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(76, 28);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // Base
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(262, 247);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.nudトラックバーラージチェンジ);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.nud左ルビ間);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.nudルビ間);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.nud行間);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.nud文字間);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.nud縦マージン);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.nud横マージン);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Base";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "基本設定";
            ((System.ComponentModel.ISupportInitialize)(this.nud横マージン)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud縦マージン)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud文字間)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud行間)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudルビ間)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud左ルビ間)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudトラックバーラージチェンジ)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown nud横マージン;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown nud縦マージン;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown nud文字間;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown nud行間;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown nudルビ間;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown nud左ルビ間;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown nudトラックバーラージチェンジ;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
