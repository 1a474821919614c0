/*
 * Pops up a borderless tip window in the bottom-right corner of the primary screen's work area and
 * shows the message passed to the constructor. On load it positions the form, keeps it on top and
 * fades it in over one second with AnimateWindow. It also hooks FormClosing so the same call fades
 * the window out when it closes. Only a left click on the close picture closes it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WinFormConfigSoft
{
    public class FrmShowTips : Form
    {

        private const Int32 AW_HIDE = 0x10000;
        private const Int32 AW_ACTIVE = 0x20000;
        private const Int32 AW_BLEND = 0x80000;
        private System.Windows.Forms.PictureBox btnColse;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel ptop;
        private System.Windows.Forms.RichTextBox txtTips;
        /// <summary>
        /// Adds extra window-style and extended-style bits to the base parameters; the getter runs
        /// whenever the window handle is created, so the bits are applied every time.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.Style |= 0x40000000;
                cp.ExStyle |= 0x08000000;
                return cp;
            }
        }
        [DllImport("user32")]
        private static extern bool AnimateWindow(IntPtr hwnd, int dwTime, int dwFlags);
        public string tipsStr = string.Empty;
        private System.ComponentModel.IContainer components = null;
        public FrmShowTips(string msg)
        {
            tipsStr = msg;
            InitializeComponent();
        }
        /// <summary>
        /// The cast assumes Click carries MouseEventArgs, as it does for a mouse click on the
        /// PictureBox; right or middle clicks return without closing.
        /// </summary>
        private void btnColse_Click(object sender, EventArgs e)
        {
            MouseEventArgs me = (MouseEventArgs)e;
            if (me.Button != MouseButtons.Left) return;//只有是鼠标左键触发才关闭
            this.Close();
        }

        private void FrmShowTips_Load(object sender, EventArgs e)
        {
            this.Icon = Properties.Resources.LOGO;
            //获得屏幕工作区域范围
            int x = Screen.PrimaryScreen.WorkingArea.Right - this.Width;
            int y = Screen.PrimaryScreen.WorkingArea.Bottom - this.Height;
            // The form's right and bottom edges meet the work area's. For example, a work area
            // ending at (1920, 1040) and a 271x156 form give a location of (1649, 884).
            Location = new Point(x, y);
            TopMost = true;
            // A 1000 ms fade-in, to match the fade-out below.
            AnimateWindow(this.Handle, 1000, AW_ACTIVE | AW_BLEND);
            // Registered here, where the handle already exists, so the closing fade runs before
            // the window is destroyed.
            this.FormClosing += (obj, arg) =>
            {
                AnimateWindow(this.Handle, 1000, AW_HIDE | AW_BLEND);
            };
            this.txtTips.Text = tipsStr;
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
            this.btnColse = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ptop = new System.Windows.Forms.Panel();
            this.txtTips = new System.Windows.Forms.RichTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.btnColse)).BeginInit();
            this.ptop.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnColse
            // 
            this.btnColse.BackColor = System.Drawing.Color.Transparent;
            this.btnColse.Image = WinFormConfigSoft.Properties.Resources.icon_close;
            this.btnColse.Location = new System.Drawing.Point(234, 3);
            this.btnColse.Name = "btnColse";
            this.btnColse.Size = new System.Drawing.Size(34, 31);
            this.btnColse.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnColse.TabIndex = 0;
            this.btnColse.TabStop = false;
            this.btnColse.Click += new System.EventHandler(this.btnColse_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(11, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(122, 21);
            this.label1.TabIndex = 1;
            this.label1.Text = "语音播报提醒您";
            // 
            // ptop
            // 
            this.ptop.BackColor = System.Drawing.Color.FromArgb(47, 128, 237);
            this.ptop.Controls.Add(this.btnColse);
            this.ptop.Controls.Add(this.label1);
            this.ptop.Dock = System.Windows.Forms.DockStyle.Top;
            this.ptop.Location = new System.Drawing.Point(0, 0);
            this.ptop.Name = "ptop";
            this.ptop.Size = new System.Drawing.Size(271, 39);
            this.ptop.TabIndex = 3;
            // 
            // txtTips
            // 
            this.txtTips.BackColor = System.Drawing.Color.White;
            this.txtTips.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtTips.Dock = System.Windows.Forms.DockStyle.Right;
            this.txtTips.Location = new System.Drawing.Point(29, 39);
            this.txtTips.Name = "txtTips";
            this.txtTips.ReadOnly = true;
            this.txtTips.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.txtTips.Size = new System.Drawing.Size(242, 117);
            this.txtTips.TabIndex = 4;
            this.txtTips.TabStop = false;
            this.txtTips.Text = "";
            // 
            // FrmShowTips
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(271, 156);
            this.Controls.Add(this.txtTips);
            this.Controls.Add(this.ptop);
            this.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "FrmShowTips";
            this.Text = "语音播报";
            this.Load += new System.EventHandler(this.FrmShowTips_Load);
            ((System.ComponentModel.ISupportInitialize)(this.btnColse)).EndInit();
            this.ptop.ResumeLayout(false);
            this.ptop.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
