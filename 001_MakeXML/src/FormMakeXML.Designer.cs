namespace MakeXML
{
    partial class FormMakeXML
    {
        /// <summary>
        /// 必要なデザイナー変数です。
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

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMakeXML));
            this.axQTControl1 = new AxQTOControlLib.AxQTControl();
            this.txtXMLname = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtITunesDir = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chkItun = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.clbxFolders = new System.Windows.Forms.CheckedListBox();
            this.btnXMLwrite = new System.Windows.Forms.Button();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.btnItunFoldr = new System.Windows.Forms.Button();
            this.btnCler = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.axQTControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // axQTControl1
            // 
            this.axQTControl1.Enabled = true;
            this.axQTControl1.Location = new System.Drawing.Point(349, 33);
            this.axQTControl1.Name = "axQTControl1";
            this.axQTControl1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axQTControl1.OcxState")));
            this.axQTControl1.Size = new System.Drawing.Size(192, 192);
            this.axQTControl1.TabIndex = 0;
            this.axQTControl1.Visible = false;
            // 
            // txtXMLname
            // 
            this.txtXMLname.Location = new System.Drawing.Point(120, 237);
            this.txtXMLname.Name = "txtXMLname";
            this.txtXMLname.Size = new System.Drawing.Size(133, 19);
            this.txtXMLname.TabIndex = 16;
            this.txtXMLname.Text = "data.xml";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(20, 239);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(79, 12);
            this.label4.TabIndex = 15;
            this.label4.Text = "データファイル名";
            // 
            // txtITunesDir
            // 
            this.txtITunesDir.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtITunesDir.Location = new System.Drawing.Point(117, 204);
            this.txtITunesDir.Name = "txtITunesDir";
            this.txtITunesDir.ReadOnly = true;
            this.txtITunesDir.Size = new System.Drawing.Size(364, 19);
            this.txtITunesDir.TabIndex = 19;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 211);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 12);
            this.label1.TabIndex = 18;
            this.label1.Text = "iTunesフォルダー";
            // 
            // chkItun
            // 
            this.chkItun.AutoSize = true;
            this.chkItun.Location = new System.Drawing.Point(13, 190);
            this.chkItun.Name = "chkItun";
            this.chkItun.Size = new System.Drawing.Size(98, 16);
            this.chkItun.TabIndex = 17;
            this.chkItun.Text = "iTunesを含める";
            this.chkItun.UseVisualStyleBackColor = true;
            this.chkItun.CheckStateChanged += new System.EventHandler(this.chkItun_CheckStateChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(34, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(292, 12);
            this.label3.TabIndex = 22;
            this.label3.Text = "検索するフォルダをD＆D（再帰的に検索する時はチェックする）";
            // 
            // clbxFolders
            // 
            this.clbxFolders.AllowDrop = true;
            this.clbxFolders.FormattingEnabled = true;
            this.clbxFolders.Location = new System.Drawing.Point(25, 33);
            this.clbxFolders.Name = "clbxFolders";
            this.clbxFolders.Size = new System.Drawing.Size(422, 144);
            this.clbxFolders.TabIndex = 21;
            this.clbxFolders.DragDrop += new System.Windows.Forms.DragEventHandler(this.clbxFolders_DragDrop);
            this.clbxFolders.DragEnter += new System.Windows.Forms.DragEventHandler(this.clbxFolders_DragEnter);
            this.clbxFolders.KeyDown += new System.Windows.Forms.KeyEventHandler(this.clbxFolders_KeyDown);
            // 
            // btnXMLwrite
            // 
            this.btnXMLwrite.Location = new System.Drawing.Point(277, 234);
            this.btnXMLwrite.Name = "btnXMLwrite";
            this.btnXMLwrite.Size = new System.Drawing.Size(135, 23);
            this.btnXMLwrite.TabIndex = 20;
            this.btnXMLwrite.Text = "データ書き出し";
            this.btnXMLwrite.UseVisualStyleBackColor = true;
            this.btnXMLwrite.Click += new System.EventHandler(this.btnXMLwrite_Click);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(25, 264);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(516, 13);
            this.progressBar.TabIndex = 24;
            // 
            // btnItunFoldr
            // 
            this.btnItunFoldr.Location = new System.Drawing.Point(494, 204);
            this.btnItunFoldr.Name = "btnItunFoldr";
            this.btnItunFoldr.Size = new System.Drawing.Size(47, 19);
            this.btnItunFoldr.TabIndex = 25;
            this.btnItunFoldr.Text = ">>";
            this.btnItunFoldr.UseVisualStyleBackColor = true;
            this.btnItunFoldr.Click += new System.EventHandler(this.btnItunFoldr_Click);
            // 
            // btnCler
            // 
            this.btnCler.Location = new System.Drawing.Point(453, 33);
            this.btnCler.Name = "btnCler";
            this.btnCler.Size = new System.Drawing.Size(75, 23);
            this.btnCler.TabIndex = 27;
            this.btnCler.Text = "項目削除";
            this.btnCler.UseVisualStyleBackColor = true;
            this.btnCler.Click += new System.EventHandler(this.btnCler_Click);
            // 
            // FormMakeXML
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(549, 289);
            this.Controls.Add(this.btnItunFoldr);
            this.Controls.Add(this.btnCler);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.clbxFolders);
            this.Controls.Add(this.btnXMLwrite);
            this.Controls.Add(this.txtITunesDir);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chkItun);
            this.Controls.Add(this.txtXMLname);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.axQTControl1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMakeXML";
            this.Text = "ライブラリデータ作成";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMakeXML_FormClosing);
            this.Load += new System.EventHandler(this.FormMakeXML_Load);
            ((System.ComponentModel.ISupportInitialize)(this.axQTControl1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private AxQTOControlLib.AxQTControl axQTControl1;
        private System.Windows.Forms.TextBox txtXMLname;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtITunesDir;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkItun;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckedListBox clbxFolders;
        private System.Windows.Forms.Button btnXMLwrite;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Button btnItunFoldr;
        private System.Windows.Forms.Button btnCler;
        public MLTool.FormMain frmMain;
    }
}
