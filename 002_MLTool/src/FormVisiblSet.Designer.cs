namespace MLTool
{
    partial class FormVisiblSet
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormVisiblSet));
            this.dgvVis = new System.Windows.Forms.DataGridView();
            this.Column01 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column02 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column03 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column04 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column05 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column06 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column07 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column08 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column09 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column10 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column11 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column12 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column13 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rdoText = new System.Windows.Forms.RadioButton();
            this.rdoWithPic = new System.Windows.Forms.RadioButton();
            this.txtIMpath = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnIMserch = new System.Windows.Forms.Button();
            this.btnIMcheck = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvVis)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvVis
            // 
            this.dgvVis.AllowUserToAddRows = false;
            this.dgvVis.AllowUserToDeleteRows = false;
            this.dgvVis.AllowUserToOrderColumns = true;
            this.dgvVis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvVis.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvVis.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column01,
            this.Column02,
            this.Column03,
            this.Column04,
            this.Column05,
            this.Column06,
            this.Column07,
            this.Column08,
            this.Column09,
            this.Column10,
            this.Column11,
            this.Column12,
            this.Column13});
            this.dgvVis.Location = new System.Drawing.Point(12, 75);
            this.dgvVis.Name = "dgvVis";
            this.dgvVis.RowTemplate.Height = 21;
            this.dgvVis.Size = new System.Drawing.Size(780, 81);
            this.dgvVis.TabIndex = 0;
            // 
            // Column01
            // 
            this.Column01.HeaderText = "01";
            this.Column01.Name = "Column01";
            this.Column01.Width = 50;
            // 
            // Column02
            // 
            this.Column02.HeaderText = "02";
            this.Column02.Name = "Column02";
            this.Column02.Width = 50;
            // 
            // Column03
            // 
            this.Column03.HeaderText = "03";
            this.Column03.Name = "Column03";
            this.Column03.Width = 50;
            // 
            // Column04
            // 
            this.Column04.HeaderText = "04";
            this.Column04.Name = "Column04";
            this.Column04.Width = 50;
            // 
            // Column05
            // 
            this.Column05.HeaderText = "05";
            this.Column05.Name = "Column05";
            this.Column05.Width = 50;
            // 
            // Column06
            // 
            this.Column06.HeaderText = "06";
            this.Column06.Name = "Column06";
            // 
            // Column07
            // 
            this.Column07.HeaderText = "07";
            this.Column07.Name = "Column07";
            // 
            // Column08
            // 
            this.Column08.HeaderText = "08";
            this.Column08.Name = "Column08";
            // 
            // Column09
            // 
            this.Column09.HeaderText = "09";
            this.Column09.Name = "Column09";
            // 
            // Column10
            // 
            this.Column10.HeaderText = "10";
            this.Column10.Name = "Column10";
            // 
            // Column11
            // 
            this.Column11.HeaderText = "11";
            this.Column11.Name = "Column11";
            // 
            // Column12
            // 
            this.Column12.HeaderText = "12";
            this.Column12.Name = "Column12";
            // 
            // Column13
            // 
            this.Column13.HeaderText = "Column13";
            this.Column13.Name = "Column13";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(66, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(181, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "チェックを外せば表示されなくなります。";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(66, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(217, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "項目欄をドラッグすれば表示順が変わります。";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.SystemColors.Control;
            this.label3.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.Location = new System.Drawing.Point(325, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(364, 15);
            this.label3.TabIndex = 3;
            this.label3.Text = "ここでの設定は、再起動後に有効になります。";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rdoText);
            this.groupBox2.Controls.Add(this.rdoWithPic);
            this.groupBox2.Location = new System.Drawing.Point(12, 179);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(204, 35);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "歌集のフォーマット";
            // 
            // rdoText
            // 
            this.rdoText.AutoSize = true;
            this.rdoText.Location = new System.Drawing.Point(121, 16);
            this.rdoText.Name = "rdoText";
            this.rdoText.Size = new System.Drawing.Size(77, 16);
            this.rdoText.TabIndex = 1;
            this.rdoText.Text = "コメントのみ";
            this.rdoText.UseVisualStyleBackColor = true;
            // 
            // rdoWithPic
            // 
            this.rdoWithPic.AutoSize = true;
            this.rdoWithPic.Checked = true;
            this.rdoWithPic.Location = new System.Drawing.Point(18, 16);
            this.rdoWithPic.Name = "rdoWithPic";
            this.rdoWithPic.Size = new System.Drawing.Size(98, 16);
            this.rdoWithPic.TabIndex = 0;
            this.rdoWithPic.TabStop = true;
            this.rdoWithPic.Text = "歌詞・写真付き";
            this.rdoWithPic.UseVisualStyleBackColor = true;
            // 
            // txtIMpath
            // 
            this.txtIMpath.Location = new System.Drawing.Point(263, 193);
            this.txtIMpath.Name = "txtIMpath";
            this.txtIMpath.ReadOnly = true;
            this.txtIMpath.Size = new System.Drawing.Size(330, 19);
            this.txtIMpath.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(268, 171);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(78, 12);
            this.label4.TabIndex = 7;
            this.label4.Text = "InfoMasterパス";
            // 
            // btnIMserch
            // 
            this.btnIMserch.Location = new System.Drawing.Point(605, 193);
            this.btnIMserch.Name = "btnIMserch";
            this.btnIMserch.Size = new System.Drawing.Size(75, 23);
            this.btnIMserch.TabIndex = 8;
            this.btnIMserch.Text = "検索";
            this.btnIMserch.UseVisualStyleBackColor = true;
            this.btnIMserch.Click += new System.EventHandler(this.btnIMserch_Click);
            // 
            // btnIMcheck
            // 
            this.btnIMcheck.Location = new System.Drawing.Point(692, 193);
            this.btnIMcheck.Name = "btnIMcheck";
            this.btnIMcheck.Size = new System.Drawing.Size(75, 23);
            this.btnIMcheck.TabIndex = 9;
            this.btnIMcheck.Text = "起動確認";
            this.btnIMcheck.UseVisualStyleBackColor = true;
            this.btnIMcheck.Click += new System.EventHandler(this.btnIMcheck_Click);
            // 
            // FormVisiblSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(779, 226);
            this.Controls.Add(this.btnIMcheck);
            this.Controls.Add(this.btnIMserch);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtIMpath);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dgvVis);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormVisiblSet";
            this.Text = "データ表示設定";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormVisiblSet_FormClosing);
            this.Load += new System.EventHandler(this.FormVisiblSet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvVis)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView dgvVis;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column01;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column02;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column03;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column04;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column05;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column06;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column07;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column08;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column09;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column10;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column11;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column12;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column13;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rdoText;
        private System.Windows.Forms.RadioButton rdoWithPic;
        private System.Windows.Forms.TextBox txtIMpath;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnIMserch;
        private System.Windows.Forms.Button btnIMcheck;
    }
}
