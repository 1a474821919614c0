namespace WinFormConfigSoft
{
    partial class FrmMain
    {
        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.panelMenu = new System.Windows.Forms.Panel();
            this.lblLogs = new System.Windows.Forms.Label();
            this.img_logs = new System.Windows.Forms.PictureBox();
            this.lblDevice = new System.Windows.Forms.Label();
            this.img_device = new System.Windows.Forms.PictureBox();
            this.img_timing = new System.Windows.Forms.PictureBox();
            this.img_real = new System.Windows.Forms.PictureBox();
            this.lblTiming = new System.Windows.Forms.Label();
            this.lblReal = new System.Windows.Forms.Label();
            this.panelMain = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btn_close = new System.Windows.Forms.PictureBox();
            this.btn_min = new System.Windows.Forms.PictureBox();
            this.btn_max = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panelTitle = new System.Windows.Forms.Panel();
            this.panelMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.img_logs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.img_device)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.img_timing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.img_real)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btn_close)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_min)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_max)).BeginInit();
            this.panelTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMenu
            // 
            this.panelMenu.BackColor = System.Drawing.Color.White;
            this.panelMenu.Controls.Add(this.lblLogs);
            this.panelMenu.Controls.Add(this.img_logs);
            this.panelMenu.Controls.Add(this.lblDevice);
            this.panelMenu.Controls.Add(this.img_device);
            this.panelMenu.Controls.Add(this.img_timing);
            this.panelMenu.Controls.Add(this.img_real);
            this.panelMenu.Controls.Add(this.lblTiming);
            this.panelMenu.Controls.Add(this.lblReal);
            this.panelMenu.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMenu.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelMenu.Location = new System.Drawing.Point(0, 56);
            this.panelMenu.Name = "panelMenu";
            this.panelMenu.Size = new System.Drawing.Size(1255, 73);
            this.panelMenu.TabIndex = 1;
            // 
            // lblLogs
            // 
            this.lblLogs.AutoSize = true;
            this.lblLogs.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.lblLogs.Location = new System.Drawing.Point(417, 25);
            this.lblLogs.Name = "lblLogs";
            this.lblLogs.Size = new System.Drawing.Size(74, 21);
            this.lblLogs.TabIndex = 3;
            this.lblLogs.Text = "通讯日志";
            this.lblLogs.Click += new System.EventHandler(this.img_logs_Click);
            this.lblLogs.MouseLeave += new System.EventHandler(this.lblLogs_MouseLeave);
            this.lblLogs.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblLogs_MouseMove);
            // 
            // img_logs
            // 
            this.img_logs.Image = global::WinFormConfigSoft.Properties.Resources.icon_logs;
            this.img_logs.Location = new System.Drawing.Point(392, 24);
            this.img_logs.Name = "img_logs";
            this.img_logs.Size = new System.Drawing.Size(22, 22);
            this.img_logs.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.img_logs.TabIndex = 2;
            this.img_logs.TabStop = false;
            this.img_logs.Click += new System.EventHandler(this.img_logs_Click);
            this.img_logs.MouseLeave += new System.EventHandler(this.img_logs_MouseLeave);
            this.img_logs.MouseMove += new System.Windows.Forms.MouseEventHandler(this.img_logs_MouseMove);
            // 
            // lblDevice
            // 
            this.lblDevice.AutoSize = true;
            this.lblDevice.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.lblDevice.Location = new System.Drawing.Point(305, 25);
            this.lblDevice.Name = "lblDevice";
            this.lblDevice.Size = new System.Drawing.Size(74, 21);
            this.lblDevice.TabIndex = 0;
            this.lblDevice.Text = "设备管理";
            this.lblDevice.Click += new System.EventHandler(this.img_device_Click);
            this.lblDevice.MouseLeave += new System.EventHandler(this.lblDevice_MouseLeave);
            this.lblDevice.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblDevice_MouseMove);
            // 
            // img_device
            // 
            this.img_device.Image = ((System.Drawing.Image)(resources.GetObject("img_device.Image")));
            this.img_device.Location = new System.Drawing.Point(280, 24);
            this.img_device.Name = "img_device";
            this.img_device.Size = new System.Drawing.Size(22, 22);
            this.img_device.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.img_device.TabIndex = 1;
            this.img_device.TabStop = false;
            this.img_device.Click += new System.EventHandler(this.img_device_Click);
            this.img_device.MouseLeave += new System.EventHandler(this.img_device_MouseLeave);
            this.img_device.MouseMove += new System.Windows.Forms.MouseEventHandler(this.img_device_MouseMove);
            // 
            // img_timing
            // 
            this.img_timing.Image = global::WinFormConfigSoft.Properties.Resources.icon_timing;
            this.img_timing.Location = new System.Drawing.Point(161, 24);
            this.img_timing.Name = "img_timing";
            this.img_timing.Size = new System.Drawing.Size(22, 22);
            this.img_timing.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.img_timing.TabIndex = 1;
            this.img_timing.TabStop = false;
            this.img_timing.Click += new System.EventHandler(this.img_timing_Click);
            this.img_timing.MouseLeave += new System.EventHandler(this.img_timing_MouseLeave);
            this.img_timing.MouseMove += new System.Windows.Forms.MouseEventHandler(this.img_timing_MouseMove);
            // 
            // img_real
            // 
            this.img_real.Image = global::WinFormConfigSoft.Properties.Resources.icon_real_selected;
            this.img_real.Location = new System.Drawing.Point(47, 25);
            this.img_real.Name = "img_real";
            this.img_real.Size = new System.Drawing.Size(22, 22);
            this.img_real.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.img_real.TabIndex = 1;
            this.img_real.TabStop = false;
            this.img_real.Click += new System.EventHandler(this.img_real_Click);
            this.img_real.MouseLeave += new System.EventHandler(this.img_real_MouseLeave);
            this.img_real.MouseMove += new System.Windows.Forms.MouseEventHandler(this.img_real_MouseMove);
            // 
            // lblTiming
            // 
            this.lblTiming.AutoSize = true;
            this.lblTiming.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.lblTiming.Location = new System.Drawing.Point(186, 25);
            this.lblTiming.Name = "lblTiming";
            this.lblTiming.Size = new System.Drawing.Size(74, 21);
            this.lblTiming.TabIndex = 0;
            this.lblTiming.Text = "任务管理";
            this.lblTiming.Click += new System.EventHandler(this.img_timing_Click);
            this.lblTiming.MouseLeave += new System.EventHandler(this.lblTiming_MouseLeave);
            this.lblTiming.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblTiming_MouseMove);
            // 
            // lblReal
            // 
            this.lblReal.AutoSize = true;
            this.lblReal.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.lblReal.Location = new System.Drawing.Point(72, 26);
            this.lblReal.Name = "lblReal";
            this.lblReal.Size = new System.Drawing.Size(69, 20);
            this.lblReal.TabIndex = 0;
            this.lblReal.Text = "实时控制";
            this.lblReal.Click += new System.EventHandler(this.img_real_Click);
            this.lblReal.MouseLeave += new System.EventHandler(this.lblReal_MouseLeave);
            this.lblReal.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblReal_MouseMove);
            // 
            // panelMain
            // 
            this.panelMain.BackColor = System.Drawing.Color.White;
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 134);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(1255, 674);
            this.panelMain.TabIndex = 2;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.Control;
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 129);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1255, 5);
            this.panel2.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(110, 31);
            this.label1.TabIndex = 0;
            this.label1.Text = "语音播报";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btn_close);
            this.panel1.Controls.Add(this.btn_min);
            this.panel1.Controls.Add(this.btn_max);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(1096, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(159, 56);
            this.panel1.TabIndex = 1;
            // 
            // btn_close
            // 
            this.btn_close.Image = ((System.Drawing.Image)(resources.GetObject("btn_close.Image")));
            this.btn_close.Location = new System.Drawing.Point(116, 12);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(30, 30);
            this.btn_close.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btn_close.TabIndex = 3;
            this.btn_close.TabStop = false;
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
            // 
            // btn_min
            // 
            this.btn_min.Image = ((System.Drawing.Image)(resources.GetObject("btn_min.Image")));
            this.btn_min.Location = new System.Drawing.Point(22, 12);
            this.btn_min.Name = "btn_min";
            this.btn_min.Size = new System.Drawing.Size(30, 30);
            this.btn_min.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btn_min.TabIndex = 4;
            this.btn_min.TabStop = false;
            this.btn_min.Click += new System.EventHandler(this.btn_min_Click);
            // 
            // btn_max
            // 
            this.btn_max.Image = ((System.Drawing.Image)(resources.GetObject("btn_max.Image")));
            this.btn_max.Location = new System.Drawing.Point(69, 12);
            this.btn_max.Name = "btn_max";
            this.btn_max.Size = new System.Drawing.Size(30, 30);
            this.btn_max.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btn_max.TabIndex = 2;
            this.btn_max.TabStop = false;
            this.btn_max.Tag = "1";
            this.btn_max.Click += new System.EventHandler(this.btn_max_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(119, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "V2.0.20";
            // 
            // panelTitle
            // 
            this.panelTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(128)))), ((int)(((byte)(237)))));
            this.panelTitle.Controls.Add(this.label2);
            this.panelTitle.Controls.Add(this.panel1);
            this.panelTitle.Controls.Add(this.label1);
            this.panelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTitle.ForeColor = System.Drawing.Color.White;
            this.panelTitle.Location = new System.Drawing.Point(0, 0);
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.Size = new System.Drawing.Size(1255, 56);
            this.panelTitle.TabIndex = 0;
            this.panelTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelTitle_MouseDown);
            this.panelTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelTitle_MouseMove);
            this.panelTitle.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelTitle_MouseUp);
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.ClientSize = new System.Drawing.Size(1255, 808);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panelMenu);
            this.Controls.Add(this.panelTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "语音播报V2.0.20";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.panelMenu.ResumeLayout(false);
            this.panelMenu.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.img_logs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.img_device)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.img_timing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.img_real)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btn_close)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_min)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_max)).EndInit();
            this.panelTitle.ResumeLayout(false);
            this.panelTitle.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelMenu;
        private System.Windows.Forms.Label lblDevice;
        private System.Windows.Forms.Label lblTiming;
        private System.Windows.Forms.Label lblReal;
        private System.Windows.Forms.PictureBox img_device;
        private System.Windows.Forms.PictureBox img_timing;
        private System.Windows.Forms.PictureBox img_real;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.PictureBox img_logs;
        private System.Windows.Forms.Label lblLogs;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox btn_close;
        private System.Windows.Forms.PictureBox btn_min;
        private System.Windows.Forms.PictureBox btn_max;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panelTitle;
    }
}
