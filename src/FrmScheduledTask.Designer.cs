using System.Windows.Forms;
namespace WinFormConfigSoft
{
    partial class FrmScheduledTask
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel pbottom;
        private System.Windows.Forms.Panel pMain;
        private System.Windows.Forms.Panel pbody;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel ptop;
        private System.Windows.Forms.Panel panel2;

        private System.Windows.Forms.PictureBox btnAddTasks;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel pleft;
        private System.Windows.Forms.DataGridView dgvOnList;
        private System.Windows.Forms.Panel pleftTitle;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblTips;
        private System.Windows.Forms.DataGridViewTextBoxColumn cNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn cTaskName;
        private System.Windows.Forms.DataGridViewTextBoxColumn cChannel;
        private System.Windows.Forms.DataGridViewTextBoxColumn cCondition;
        private System.Windows.Forms.DataGridViewTextBoxColumn cValidity;
        private System.Windows.Forms.DataGridViewTextBoxColumn cRecMsg;
        private System.Windows.Forms.DataGridViewLinkColumn cEdit;
        private System.Windows.Forms.DataGridViewLinkColumn cDelete;
        private System.Windows.Forms.DataGridViewTextBoxColumn cSerialNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn cDeviceName;
        private System.Windows.Forms.DataGridViewTextBoxColumn cIP;
        private System.Windows.Forms.DataGridViewTextBoxColumn cDIP;
        private System.Windows.Forms.DataGridViewTextBoxColumn MacAddress;
        private System.Windows.Forms.DataGridViewImageColumn colIcon;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DataGridView dgvDevice;

        public System.Collections.Generic.List<string> macList = new System.Collections.Generic.List<string>();
        public System.Collections.Generic.List<string> serNameList = new System.Collections.Generic.List<string>();
        public System.Collections.Generic.List<string> taskNameList = new System.Collections.Generic.List<string>();
        public int fileNameIndex = 0;
        private System.Windows.Forms.PictureBox btnStop;
        private System.Windows.Forms.PictureBox btnImplement;
        private System.Windows.Forms.PictureBox btnExitTask;
        private System.Windows.Forms.PictureBox btnWaitStop;
        private System.Windows.Forms.PictureBox btnReboot;

        public static System.Collections.Generic.List<FileNameInfo> fileNameInfos = new System.Collections.Generic.List<FileNameInfo>();
        public static System.Collections.Generic.List<OCCHInfo> oCCHInfos = new System.Collections.Generic.List<OCCHInfo>();
        public static System.Collections.Generic.List<STACHInfo> sTACHInfos = new System.Collections.Generic.List<STACHInfo>();
        public bool NetIsFirst = true;
        public bool SerialIsFirst = true;
        public int curRowIndex = 0;

        System.Collections.Generic.List<CDeviceInfo> onlineDevice = new System.Collections.Generic.List<CDeviceInfo>();

        /// <summary>
        /// 清理所有正在使用的资源。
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

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            this.pbottom = new System.Windows.Forms.Panel();
            this.lblTips = new System.Windows.Forms.Label();
            this.pMain = new System.Windows.Forms.Panel();
            this.pbody = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dgvDevice = new System.Windows.Forms.DataGridView();
            this.cNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cTaskName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cChannel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cCondition = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cValidity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cRecMsg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cEdit = new System.Windows.Forms.DataGridViewLinkColumn();
            this.cDelete = new System.Windows.Forms.DataGridViewLinkColumn();
            this.panel3 = new System.Windows.Forms.Panel();
            this.ptop = new System.Windows.Forms.Panel();
            this.btnExitTask = new System.Windows.Forms.PictureBox();
            this.btnWaitStop = new System.Windows.Forms.PictureBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnAddTasks = new System.Windows.Forms.PictureBox();
            this.btnReboot = new System.Windows.Forms.PictureBox();
            this.btnImplement = new System.Windows.Forms.PictureBox();
            this.btnStop = new System.Windows.Forms.PictureBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.pleft = new System.Windows.Forms.Panel();
            this.dgvOnList = new System.Windows.Forms.DataGridView();
            this.cSerialNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cDeviceName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cIP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cDIP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MacAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIcon = new System.Windows.Forms.DataGridViewImageColumn();
            this.pleftTitle = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.pbottom.SuspendLayout();
            this.pMain.SuspendLayout();
            this.pbody.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDevice)).BeginInit();
            this.ptop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnExitTask)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnWaitStop)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddTasks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReboot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnImplement)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStop)).BeginInit();
            this.pleft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOnList)).BeginInit();
            this.pleftTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbottom
            // 
            this.pbottom.BackColor = System.Drawing.SystemColors.Highlight;
            this.pbottom.Controls.Add(this.lblTips);
            this.pbottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pbottom.Location = new System.Drawing.Point(0, 633);
            this.pbottom.Name = "pbottom";
            this.pbottom.Size = new System.Drawing.Size(1255, 36);
            this.pbottom.TabIndex = 0;
            // 
            // lblTips
            // 
            this.lblTips.AutoSize = true;
            this.lblTips.BackColor = System.Drawing.SystemColors.Highlight;
            this.lblTips.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTips.ForeColor = System.Drawing.Color.White;
            this.lblTips.Location = new System.Drawing.Point(18, 8);
            this.lblTips.Name = "lblTips";
            this.lblTips.Size = new System.Drawing.Size(42, 21);
            this.lblTips.TabIndex = 7;
            this.lblTips.Text = "提示";
            this.lblTips.Visible = false;
            // 
            // pMain
            // 
            this.pMain.Controls.Add(this.pbody);
            this.pMain.Controls.Add(this.panel3);
            this.pMain.Controls.Add(this.ptop);
            this.pMain.Controls.Add(this.panel4);
            this.pMain.Controls.Add(this.pleft);
            this.pMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pMain.Location = new System.Drawing.Point(0, 0);
            this.pMain.Name = "pMain";
            this.pMain.Size = new System.Drawing.Size(1255, 633);
            this.pMain.TabIndex = 1;
            // 
            // pbody
            // 
            this.pbody.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.pbody.Controls.Add(this.panel1);
            this.pbody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbody.Location = new System.Drawing.Point(300, 62);
            this.pbody.Name = "pbody";
            this.pbody.Size = new System.Drawing.Size(955, 571);
            this.pbody.TabIndex = 9;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dgvDevice);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(955, 571);
            this.panel1.TabIndex = 1;
            // 
            // dgvDevice
            // 
            this.dgvDevice.AllowUserToAddRows = false;
            this.dgvDevice.AllowUserToDeleteRows = false;
            this.dgvDevice.AllowUserToResizeColumns = false;
            this.dgvDevice.AllowUserToResizeRows = false;
            this.dgvDevice.BackgroundColor = System.Drawing.Color.White;
            this.dgvDevice.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvDevice.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.RaisedHorizontal;
            this.dgvDevice.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDevice.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDevice.ColumnHeadersHeight = 50;
            this.dgvDevice.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvDevice.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cNumber,
            this.cTaskName,
            this.cChannel,
            this.cCondition,
            this.cValidity,
            this.cRecMsg,
            this.cEdit,
            this.cDelete});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDevice.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvDevice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDevice.EnableHeadersVisualStyles = false;
            this.dgvDevice.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.dgvDevice.Location = new System.Drawing.Point(0, 0);
            this.dgvDevice.Name = "dgvDevice";
            this.dgvDevice.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDevice.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvDevice.RowHeadersVisible = false;
            this.dgvDevice.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvDevice.RowTemplate.Height = 50;
            this.dgvDevice.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDevice.Size = new System.Drawing.Size(955, 571);
            this.dgvDevice.TabIndex = 31;
            this.dgvDevice.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDevice_CellClick);
            this.dgvDevice.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDevice_CellDoubleClick);
            // 
            // cNumber
            // 
            this.cNumber.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.cNumber.HeaderText = "序号";
            this.cNumber.Name = "cNumber";
            this.cNumber.ReadOnly = true;
            this.cNumber.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cNumber.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cNumber.Width = 60;
            // 
            // cTaskName
            // 
            this.cTaskName.HeaderText = "任务名称";
            this.cTaskName.Name = "cTaskName";
            this.cTaskName.ReadOnly = true;
            this.cTaskName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cTaskName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cTaskName.Width = 150;
            // 
            // cChannel
            // 
            this.cChannel.HeaderText = "控制通道";
            this.cChannel.Name = "cChannel";
            this.cChannel.ReadOnly = true;
            this.cChannel.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cChannel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cChannel.Visible = false;
            this.cChannel.Width = 150;
            // 
            // cCondition
            // 
            this.cCondition.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.cCondition.HeaderText = "执行条件";
            this.cCondition.Name = "cCondition";
            this.cCondition.ReadOnly = true;
            this.cCondition.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cCondition.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // cValidity
            // 
            this.cValidity.HeaderText = "有效期";
            this.cValidity.Name = "cValidity";
            this.cValidity.ReadOnly = true;
            this.cValidity.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cValidity.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cValidity.Width = 200;
            // 
            // cRecMsg
            // 
            this.cRecMsg.HeaderText = "接收信息";
            this.cRecMsg.Name = "cRecMsg";
            this.cRecMsg.Visible = false;
            // 
            // cEdit
            // 
            this.cEdit.ActiveLinkColor = System.Drawing.Color.Blue;
            this.cEdit.HeaderText = "操作";
            this.cEdit.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.cEdit.LinkColor = System.Drawing.Color.Blue;
            this.cEdit.Name = "cEdit";
            this.cEdit.ReadOnly = true;
            this.cEdit.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cEdit.Text = "编辑";
            this.cEdit.UseColumnTextForLinkValue = true;
            this.cEdit.VisitedLinkColor = System.Drawing.Color.Blue;
            this.cEdit.Width = 50;
            // 
            // cDelete
            // 
            this.cDelete.HeaderText = "";
            this.cDelete.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.cDelete.LinkColor = System.Drawing.Color.Red;
            this.cDelete.Name = "cDelete";
            this.cDelete.ReadOnly = true;
            this.cDelete.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cDelete.Text = "删除";
            this.cDelete.UseColumnTextForLinkValue = true;
            this.cDelete.VisitedLinkColor = System.Drawing.Color.Red;
            this.cDelete.Width = 50;
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(300, 57);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(955, 5);
            this.panel3.TabIndex = 8;
            // 
            // ptop
            // 
            this.ptop.BackColor = System.Drawing.Color.White;
            this.ptop.Controls.Add(this.btnExitTask);
            this.ptop.Controls.Add(this.btnWaitStop);
            this.ptop.Controls.Add(this.panel2);
            this.ptop.Controls.Add(this.btnReboot);
            this.ptop.Controls.Add(this.btnImplement);
            this.ptop.Controls.Add(this.btnStop);
            this.ptop.Dock = System.Windows.Forms.DockStyle.Top;
            this.ptop.Location = new System.Drawing.Point(300, 0);
            this.ptop.Name = "ptop";
            this.ptop.Size = new System.Drawing.Size(955, 57);
            this.ptop.TabIndex = 7;
            // 
            // btnExitTask
            // 
            this.btnExitTask.BackColor = System.Drawing.Color.White;
            this.btnExitTask.Image = global::WinFormConfigSoft.Properties.Resources.btnExitTask;
            this.btnExitTask.Location = new System.Drawing.Point(411, 12);
            this.btnExitTask.Name = "btnExitTask";
            this.btnExitTask.Size = new System.Drawing.Size(95, 35);
            this.btnExitTask.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnExitTask.TabIndex = 0;
            this.btnExitTask.TabStop = false;
            this.btnExitTask.Click += new System.EventHandler(this.btnExitTask_Click);
            // 
            // btnWaitStop
            // 
            this.btnWaitStop.BackColor = System.Drawing.Color.White;
            this.btnWaitStop.Image = global::WinFormConfigSoft.Properties.Resources.btnWaitStop;
            this.btnWaitStop.Location = new System.Drawing.Point(209, 12);
            this.btnWaitStop.Name = "btnWaitStop";
            this.btnWaitStop.Size = new System.Drawing.Size(95, 35);
            this.btnWaitStop.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnWaitStop.TabIndex = 0;
            this.btnWaitStop.TabStop = false;
            this.btnWaitStop.Click += new System.EventHandler(this.btnWaitStop_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnAddTasks);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(806, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(149, 57);
            this.panel2.TabIndex = 3;
            // 
            // btnAddTasks
            // 
            this.btnAddTasks.Image = global::WinFormConfigSoft.Properties.Resources.btnAdd3;
            this.btnAddTasks.Location = new System.Drawing.Point(29, 12);
            this.btnAddTasks.Name = "btnAddTasks";
            this.btnAddTasks.Size = new System.Drawing.Size(108, 32);
            this.btnAddTasks.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnAddTasks.TabIndex = 0;
            this.btnAddTasks.TabStop = false;
            this.btnAddTasks.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnReboot
            // 
            this.btnReboot.BackColor = System.Drawing.Color.White;
            this.btnReboot.Image = global::WinFormConfigSoft.Properties.Resources.btnReboot;
            this.btnReboot.Location = new System.Drawing.Point(108, 12);
            this.btnReboot.Name = "btnReboot";
            this.btnReboot.Size = new System.Drawing.Size(95, 35);
            this.btnReboot.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnReboot.TabIndex = 0;
            this.btnReboot.TabStop = false;
            this.btnReboot.Click += new System.EventHandler(this.btnReboot_Click);
            // 
            // btnImplement
            // 
            this.btnImplement.BackColor = System.Drawing.Color.White;
            this.btnImplement.Image = global::WinFormConfigSoft.Properties.Resources.btnStartTask;
            this.btnImplement.Location = new System.Drawing.Point(7, 12);
            this.btnImplement.Name = "btnImplement";
            this.btnImplement.Size = new System.Drawing.Size(95, 35);
            this.btnImplement.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnImplement.TabIndex = 0;
            this.btnImplement.TabStop = false;
            this.btnImplement.Click += new System.EventHandler(this.btnImplement_Click);
            // 
            // btnStop
            // 
            this.btnStop.BackColor = System.Drawing.Color.White;
            this.btnStop.Image = global::WinFormConfigSoft.Properties.Resources.btnStopTask;
            this.btnStop.Location = new System.Drawing.Point(310, 12);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(95, 35);
            this.btnStop.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnStop.TabIndex = 0;
            this.btnStop.TabStop = false;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // panel4
            // 
            this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel4.Location = new System.Drawing.Point(295, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(5, 633);
            this.panel4.TabIndex = 6;
            // 
            // pleft
            // 
            this.pleft.BackColor = System.Drawing.Color.White;
            this.pleft.Controls.Add(this.dgvOnList);
            this.pleft.Controls.Add(this.pleftTitle);
            this.pleft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pleft.Location = new System.Drawing.Point(0, 0);
            this.pleft.Name = "pleft";
            this.pleft.Size = new System.Drawing.Size(295, 633);
            this.pleft.TabIndex = 5;
            // 
            // dgvOnList
            // 
            this.dgvOnList.AllowUserToAddRows = false;
            this.dgvOnList.AllowUserToDeleteRows = false;
            this.dgvOnList.AllowUserToResizeColumns = false;
            this.dgvOnList.AllowUserToResizeRows = false;
            this.dgvOnList.BackgroundColor = System.Drawing.Color.White;
            this.dgvOnList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvOnList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.RaisedHorizontal;
            this.dgvOnList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvOnList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvOnList.ColumnHeadersHeight = 50;
            this.dgvOnList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvOnList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cSerialNumber,
            this.cDeviceName,
            this.cIP,
            this.cDIP,
            this.MacAddress,
            this.colIcon});
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvOnList.DefaultCellStyle = dataGridViewCellStyle5;
            this.dgvOnList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvOnList.EnableHeadersVisualStyles = false;
            this.dgvOnList.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.dgvOnList.Location = new System.Drawing.Point(0, 57);
            this.dgvOnList.Name = "dgvOnList";
            this.dgvOnList.ReadOnly = true;
            this.dgvOnList.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvOnList.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvOnList.RowHeadersVisible = false;
            this.dgvOnList.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvOnList.RowTemplate.Height = 30;
            this.dgvOnList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvOnList.Size = new System.Drawing.Size(295, 576);
            this.dgvOnList.TabIndex = 19;
            this.dgvOnList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvOnList_CellClick);
            // 
            // cSerialNumber
            // 
            this.cSerialNumber.HeaderText = "序号";
            this.cSerialNumber.Name = "cSerialNumber";
            this.cSerialNumber.ReadOnly = true;
            this.cSerialNumber.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.cSerialNumber.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cSerialNumber.Width = 60;
            // 
            // cDeviceName
            // 
            this.cDeviceName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.cDeviceName.HeaderText = "设备名称";
            this.cDeviceName.Name = "cDeviceName";
            this.cDeviceName.ReadOnly = true;
            this.cDeviceName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // cIP
            // 
            this.cIP.HeaderText = "IP地址";
            this.cIP.Name = "cIP";
            this.cIP.ReadOnly = true;
            this.cIP.Visible = false;
            // 
            // cDIP
            // 
            this.cDIP.HeaderText = "目的IP";
            this.cDIP.Name = "cDIP";
            this.cDIP.ReadOnly = true;
            this.cDIP.Visible = false;
            // 
            // MacAddress
            // 
            this.MacAddress.HeaderText = "MAC地址";
            this.MacAddress.Name = "MacAddress";
            this.MacAddress.ReadOnly = true;
            this.MacAddress.Visible = false;
            // 
            // colIcon
            // 
            this.colIcon.HeaderText = "";
            this.colIcon.Name = "colIcon";
            this.colIcon.ReadOnly = true;
            this.colIcon.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colIcon.Width = 50;
            // 
            // pleftTitle
            // 
            this.pleftTitle.Controls.Add(this.label1);
            this.pleftTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pleftTitle.Location = new System.Drawing.Point(0, 0);
            this.pleftTitle.Name = "pleftTitle";
            this.pleftTitle.Size = new System.Drawing.Size(295, 57);
            this.pleftTitle.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(89, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 25);
            this.label1.TabIndex = 1;
            this.label1.Text = "设备列表";
            // 
            // FrmScheduledTask
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1255, 669);
            this.Controls.Add(this.pMain);
            this.Controls.Add(this.pbottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmScheduledTask";
            this.Text = "FrmScheduledTask";
            this.Load += new System.EventHandler(this.FrmScheduledTask_Load);
            this.pbottom.ResumeLayout(false);
            this.pbottom.PerformLayout();
            this.pMain.ResumeLayout(false);
            this.pbody.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDevice)).EndInit();
            this.ptop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnExitTask)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnWaitStop)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnAddTasks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReboot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnImplement)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStop)).EndInit();
            this.pleft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvOnList)).EndInit();
            this.pleftTitle.ResumeLayout(false);
            this.pleftTitle.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion


    }
}
