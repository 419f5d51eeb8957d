namespace PhotoBridgeTray
{
    partial class Form1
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.labelIP = new System.Windows.Forms.Label();
            this.textBoxIP = new System.Windows.Forms.TextBox();
            this.labelWeb = new System.Windows.Forms.Label();
            this.textBoxWebAddress = new System.Windows.Forms.TextBox();
            this.labelInfo = new System.Windows.Forms.Label();
            this.textBoxPhotoRootPath = new System.Windows.Forms.TextBox();
            this.labelPhotoPath = new System.Windows.Forms.Label();
            this.labelStatus = new System.Windows.Forms.Label();
            this.linkLabelWeb = new System.Windows.Forms.LinkLabel();
            this.pictureBoxQR = new System.Windows.Forms.PictureBox();
            this.comboBoxIP = new System.Windows.Forms.ComboBox();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxQR)).BeginInit();
            this.SuspendLayout();
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "照片看看状态器";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ViewToolStripMenuItem,
            this.ExitToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(123, 48);
            // 
            // ViewToolStripMenuItem
            // 
            this.ViewToolStripMenuItem.Name = "ViewToolStripMenuItem";
            this.ViewToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.ViewToolStripMenuItem.Text = "查看信息";
            this.ViewToolStripMenuItem.Click += new System.EventHandler(this.ViewToolStripMenuItem_Click);
            // 
            // ExitToolStripMenuItem
            // 
            this.ExitToolStripMenuItem.Name = "ExitToolStripMenuItem";
            this.ExitToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.ExitToolStripMenuItem.Text = "退出";
            this.ExitToolStripMenuItem.Click += new System.EventHandler(this.ExitToolStripMenuItem_Click);
            // 
            // labelIP
            // 
            this.labelIP.Location = new System.Drawing.Point(4, 36);
            this.labelIP.Name = "labelIP";
            this.labelIP.Size = new System.Drawing.Size(101, 17);
            this.labelIP.TabIndex = 1;
            this.labelIP.Text = "IP地址";
            this.labelIP.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxIP
            // 
            this.textBoxIP.BackColor = System.Drawing.Color.White;
            this.textBoxIP.Location = new System.Drawing.Point(120, 10);
            this.textBoxIP.Name = "textBoxIP";
            this.textBoxIP.ReadOnly = true;
            this.textBoxIP.Size = new System.Drawing.Size(137, 20);
            this.textBoxIP.TabIndex = 2;
            this.textBoxIP.Visible = false;
            // 
            // labelWeb
            // 
            this.labelWeb.Location = new System.Drawing.Point(-2, 72);
            this.labelWeb.Name = "labelWeb";
            this.labelWeb.Size = new System.Drawing.Size(108, 13);
            this.labelWeb.TabIndex = 3;
            this.labelWeb.Text = "Web服务地址";
            this.labelWeb.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxWebAddress
            // 
            this.textBoxWebAddress.BackColor = System.Drawing.Color.White;
            this.textBoxWebAddress.Location = new System.Drawing.Point(120, 68);
            this.textBoxWebAddress.Name = "textBoxWebAddress";
            this.textBoxWebAddress.ReadOnly = true;
            this.textBoxWebAddress.Size = new System.Drawing.Size(228, 20);
            this.textBoxWebAddress.TabIndex = 4;
            // 
            // labelInfo
            // 
            this.labelInfo.Location = new System.Drawing.Point(15, 185);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(475, 52);
            this.labelInfo.TabIndex = 5;
            this.labelInfo.Text = "labelStatus";
            this.labelInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxPhotoRootPath
            // 
            this.textBoxPhotoRootPath.BackColor = System.Drawing.Color.White;
            this.textBoxPhotoRootPath.Location = new System.Drawing.Point(120, 107);
            this.textBoxPhotoRootPath.Name = "textBoxPhotoRootPath";
            this.textBoxPhotoRootPath.ReadOnly = true;
            this.textBoxPhotoRootPath.Size = new System.Drawing.Size(228, 20);
            this.textBoxPhotoRootPath.TabIndex = 6;
            // 
            // labelPhotoPath
            // 
            this.labelPhotoPath.Location = new System.Drawing.Point(1, 112);
            this.labelPhotoPath.Name = "labelPhotoPath";
            this.labelPhotoPath.Size = new System.Drawing.Size(105, 13);
            this.labelPhotoPath.TabIndex = 7;
            this.labelPhotoPath.Text = "照片存放主目录";
            this.labelPhotoPath.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelStatus
            // 
            this.labelStatus.Location = new System.Drawing.Point(18, 144);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(469, 39);
            this.labelStatus.TabIndex = 8;
            this.labelStatus.Text = "labelStatus";
            this.labelStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // linkLabelWeb
            // 
            this.linkLabelWeb.AutoSize = true;
            this.linkLabelWeb.Location = new System.Drawing.Point(180, 240);
            this.linkLabelWeb.Name = "linkLabelWeb";
            this.linkLabelWeb.Size = new System.Drawing.Size(142, 13);
            this.linkLabelWeb.TabIndex = 9;
            this.linkLabelWeb.TabStop = true;
            this.linkLabelWeb.Text = "http://photo.example";
            this.linkLabelWeb.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelWeb_LinkClicked);
            // 
            // pictureBoxQR
            // 
            this.pictureBoxQR.Location = new System.Drawing.Point(365, 14);
            this.pictureBoxQR.Name = "pictureBoxQR";
            this.pictureBoxQR.Size = new System.Drawing.Size(125, 125);
            this.pictureBoxQR.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxQR.TabIndex = 10;
            this.pictureBoxQR.TabStop = false;
            // 
            // comboBoxIP
            // 
            this.comboBoxIP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxIP.FormattingEnabled = true;
            this.comboBoxIP.Location = new System.Drawing.Point(120, 36);
            this.comboBoxIP.Name = "comboBoxIP";
            this.comboBoxIP.Size = new System.Drawing.Size(228, 21);
            this.comboBoxIP.TabIndex = 11;
            this.comboBoxIP.SelectedIndexChanged += new System.EventHandler(this.comboBoxIP_SelectedIndexChanged);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(511, 271);
            this.Controls.Add(this.comboBoxIP);
            this.Controls.Add(this.pictureBoxQR);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.labelPhotoPath);
            this.Controls.Add(this.textBoxPhotoRootPath);
            this.Controls.Add(this.linkLabelWeb);
            this.Controls.Add(this.textBoxWebAddress);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.labelIP);
            this.Controls.Add(this.labelWeb);
            this.Controls.Add(this.textBoxIP);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "照片看看PC端";
            this.MinimumSizeChanged += new System.EventHandler(this.Form1_MinimumSizeChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxQR)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ViewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ExitToolStripMenuItem;
        private System.Windows.Forms.Label labelIP;
        private System.Windows.Forms.TextBox textBoxIP;
        private System.Windows.Forms.Label labelWeb;
        private System.Windows.Forms.TextBox textBoxWebAddress;
        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.TextBox textBoxPhotoRootPath;
        private System.Windows.Forms.Label labelPhotoPath;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.LinkLabel linkLabelWeb;
        private System.Windows.Forms.PictureBox pictureBoxQR;
        private System.Windows.Forms.ComboBox comboBoxIP;
    }
}
