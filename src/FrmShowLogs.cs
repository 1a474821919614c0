/*
 * Shows a window of log text and lets the user pause, clear or export it. On load it sets the
 * shared NetworkRelay.LogStop flag to true, empties FrmRealTime.Logs, shows the exPlain text and
 * registers ShowLogs as the NetworkRelay.ShowLogs callback. After that, log text from elsewhere
 * reaches the text box through that delegate. The stop button flips LogStop between false and
 * true, and closing the form sets it to false. Export writes whatever the text box currently holds
 * through the static SaveAsMap.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Diagnostics;

namespace WinFormConfigSoft
{
    public class FrmShowLogs : Form
    {
        private RoundButton btnExportLogs;
        private RoundButton btnClearLog;
        private System.Windows.Forms.Panel pbtn;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtShowLogs;
        private System.Windows.Forms.Panel panel2;
        private RoundButton btnLogStop;
        /// <summary>
        /// Shown in the text box on load until the first non-empty ShowLogs call replaces it, so an
        /// export made before any log arrives contains this text.
        /// </summary>
        public string exPlain = "说明：\r\n1、使用本软件，设备的工作模式会被更改为TCP Client模式\r\n2、DI(开关量)的状态上传被设置为触发上传(单个通道)模式\r\n3、本软件会启用设备的DHCP功能\r\n4、版本号：V2.0.20\r\n";
        private System.ComponentModel.IContainer components = null;

        public FrmShowLogs()
        {
            // Form-level painting flags that reduce flicker when the window is resized;
            // UpdateStyles pushes them to the window.
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.UpdateStyles();
            InitializeComponent();

            // TextBox.DoubleBuffered is protected, so it can only be switched on through
            // reflection, and this must run after InitializeComponent has created txtShowLogs.
            Type t = this.txtShowLogs.GetType();
            PropertyInfo pi = t.GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic);
            pi.SetValue(this.txtShowLogs, true, null);
        }

        private void FrmShowLogs_Load(object sender, EventArgs e)
        {
            this.Icon = Properties.Resources.LOGO;
            NetworkRelay.LogStop = true;
            FrmRealTime.Logs = "";
            txtShowLogs.Text = exPlain;
            // From here on, calls made through NetworkRelay.ShowLogs update this form's text box.
            NetworkRelay.ShowLogs = new NetworkRelay.Showdgv(ShowLogs);
        }

        /// <summary>
        /// May be called from a non-UI thread, so the update is marshalled with Invoke, which
        /// blocks the caller until the UI thread has run it. Each call replaces the whole text
        /// instead of appending to it, then puts the caret at the end and scrolls there so the
        /// newest lines stay visible. Null or empty messages leave the text unchanged.
        /// </summary>
        private void ShowLogs(string msg)
        {
            try
            {
                this.Invoke((EventHandler)delegate
                {
                    if (!string.IsNullOrEmpty(msg))
                    {
                        txtShowLogs.Text = msg;
                        txtShowLogs.Select(txtShowLogs.TextLength, 0);
                        txtShowLogs.ScrollToCaret();
                    }
                });
            }
            catch (Exception ex)
            {
                // Any exception from Invoke or the update, such as a call made after the form's
                // handle is gone, only goes to debug output.
                Debug.Print("异常位置：FrmShowLogs ---->> ShowLogs，异常信息：{0}", ex.Message);
            }
        }

        private void btnExportLogs_Click(object sender, EventArgs e)
        {
            string txt = txtShowLogs.Text;
            SaveAsMap(txt);
        }

        /// <summary>
        /// Static, so it can save any text, not only this form's. FileMode.Create truncates an
        /// existing file after the dialog has already asked to confirm overwriting it, and
        /// WriteLine adds a line break after the text. Cancelling returns without a message, while
        /// any I/O error is shown in a message box.
        /// </summary>
        public static void SaveAsMap(string str)
        {
            try
            {
                SaveFileDialog sfd = new SaveFileDialog();
                string filePath = string.Empty;
                //设置对话框标题   
                sfd.Title = "请选择保存文件路径";
                sfd.Filter = "所有文件(*)|*.*";
                //设置默认文件名（可选）   
                sfd.FileName = "Logs.txt";
                //文件同名时提示覆盖    
                sfd.OverwritePrompt = true;
                sfd.RestoreDirectory = true;
                //点了保存按钮进入   
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    filePath = sfd.FileName.ToString();
                    FileStream mStream = new FileStream(filePath, FileMode.Create);
                    StreamWriter mSw = new StreamWriter(mStream);
                    mSw.WriteLine(str);
                    mSw.Flush();
                    mSw.Close();
                    mStream.Close();
                    MessageBox.Show("日志导出成功！");
                }
                else
                {
                    return;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        private void btnClearLog_Click(object sender, EventArgs e)
        {
            txtShowLogs.Clear();
            // Empties the shared FrmRealTime.Logs as well as the visible text, as the load handler
            // does.
            FrmRealTime.Logs = "";
        }

        private void btnLogStop_Click(object sender, EventArgs e)
        {
            // The caption holds the state. With its initial caption, LogStop is true; the first
            // click sets it to false and changes the caption, and the next click sets both back.
            if (btnLogStop.Text == "停止显示")
            {
                btnLogStop.Text = "恢复显示";
                NetworkRelay.LogStop = false;
            }
            else
            {
                btnLogStop.Text = "停止显示";
                NetworkRelay.LogStop = true;
            }
        }

        private void FrmShowLogs_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Leaves LogStop false after the form closes, the same value as after the stop
            // button's first click.
            NetworkRelay.LogStop = false;
        }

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
            this.btnExportLogs = new RoundButton();
            this.btnClearLog = new RoundButton();
            this.pbtn = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnLogStop = new RoundButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtShowLogs = new System.Windows.Forms.TextBox();
            this.pbtn.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnExportLogs
            // 
            this.btnExportLogs.EnterBackColor = System.Drawing.Color.FromArgb(56, 149, 255);
            this.btnExportLogs.EnterForeColor = System.Drawing.Color.White;
            this.btnExportLogs.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.btnExportLogs.FlatAppearance.BorderSize = 0;
            this.btnExportLogs.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnExportLogs.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnExportLogs.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExportLogs.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnExportLogs.HoverBackColor = System.Drawing.Color.FromArgb(47, 128, 237);
            this.btnExportLogs.HoverForeColor = System.Drawing.Color.White;
            this.btnExportLogs.Location = new System.Drawing.Point(112, 21);
            this.btnExportLogs.Name = "btnExportLogs";
            this.btnExportLogs.PressBackColor = System.Drawing.Color.DodgerBlue;
            this.btnExportLogs.PressForeColor = System.Drawing.Color.White;
            this.btnExportLogs.Radius = 10;
            this.btnExportLogs.Size = new System.Drawing.Size(101, 37);
            this.btnExportLogs.TabIndex = 12;
            this.btnExportLogs.Text = "导出日志";
            this.btnExportLogs.UseVisualStyleBackColor = true;
            this.btnExportLogs.Click += new System.EventHandler(this.btnExportLogs_Click);
            // 
            // btnClearLog
            // 
            this.btnClearLog.EnterBackColor = System.Drawing.Color.FromArgb(56, 149, 255);
            this.btnClearLog.EnterForeColor = System.Drawing.Color.White;
            this.btnClearLog.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.btnClearLog.FlatAppearance.BorderSize = 0;
            this.btnClearLog.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnClearLog.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnClearLog.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClearLog.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClearLog.HoverBackColor = System.Drawing.Color.FromArgb(47, 128, 237);
            this.btnClearLog.HoverForeColor = System.Drawing.Color.White;
            this.btnClearLog.Location = new System.Drawing.Point(219, 21);
            this.btnClearLog.Name = "btnClearLog";
            this.btnClearLog.PressBackColor = System.Drawing.Color.DodgerBlue;
            this.btnClearLog.PressForeColor = System.Drawing.Color.White;
            this.btnClearLog.Radius = 10;
            this.btnClearLog.Size = new System.Drawing.Size(101, 37);
            this.btnClearLog.TabIndex = 13;
            this.btnClearLog.Text = "清除日志";
            this.btnClearLog.UseVisualStyleBackColor = true;
            this.btnClearLog.Click += new System.EventHandler(this.btnClearLog_Click);
            // 
            // pbtn
            // 
            this.pbtn.Controls.Add(this.panel2);
            this.pbtn.Dock = System.Windows.Forms.DockStyle.Top;
            this.pbtn.Location = new System.Drawing.Point(0, 0);
            this.pbtn.Name = "pbtn";
            this.pbtn.Size = new System.Drawing.Size(582, 83);
            this.pbtn.TabIndex = 14;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnClearLog);
            this.panel2.Controls.Add(this.btnLogStop);
            this.panel2.Controls.Add(this.btnExportLogs);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(250, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(332, 83);
            this.panel2.TabIndex = 0;
            // 
            // btnLogStop
            // 
            this.btnLogStop.EnterBackColor = System.Drawing.Color.FromArgb(56, 149, 255);
            this.btnLogStop.EnterForeColor = System.Drawing.Color.White;
            this.btnLogStop.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.btnLogStop.FlatAppearance.BorderSize = 0;
            this.btnLogStop.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnLogStop.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnLogStop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLogStop.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnLogStop.HoverBackColor = System.Drawing.Color.FromArgb(47, 128, 237);
            this.btnLogStop.HoverForeColor = System.Drawing.Color.White;
            this.btnLogStop.Location = new System.Drawing.Point(5, 21);
            this.btnLogStop.Name = "btnLogStop";
            this.btnLogStop.PressBackColor = System.Drawing.Color.DodgerBlue;
            this.btnLogStop.PressForeColor = System.Drawing.Color.White;
            this.btnLogStop.Radius = 10;
            this.btnLogStop.Size = new System.Drawing.Size(101, 37);
            this.btnLogStop.TabIndex = 12;
            this.btnLogStop.Text = "停止显示";
            this.btnLogStop.UseVisualStyleBackColor = true;
            this.btnLogStop.Click += new System.EventHandler(this.btnLogStop_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtShowLogs);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 83);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(582, 520);
            this.panel1.TabIndex = 15;
            // 
            // txtShowLogs
            // 
            this.txtShowLogs.BackColor = System.Drawing.SystemColors.Control;
            this.txtShowLogs.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtShowLogs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtShowLogs.Location = new System.Drawing.Point(0, 0);
            this.txtShowLogs.Multiline = true;
            this.txtShowLogs.Name = "txtShowLogs";
            this.txtShowLogs.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtShowLogs.Size = new System.Drawing.Size(582, 520);
            this.txtShowLogs.TabIndex = 1;
            // 
            // FrmShowLogs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(582, 603);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pbtn);
            this.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(5);
            this.MaximizeBox = false;
            this.Name = "FrmShowLogs";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "日志";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmShowLogs_FormClosing);
            this.Load += new System.EventHandler(this.FrmShowLogs_Load);
            this.pbtn.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
