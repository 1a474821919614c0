namespace WinFormConfigSoft
{
    partial class FrmTaskManagementDetails
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pMain = new System.Windows.Forms.Panel();
            this.btnUp2 = new System.Windows.Forms.PictureBox();
            this.btnUp = new System.Windows.Forms.PictureBox();
            this.btnAddCondition = new System.Windows.Forms.PictureBox();
            this.btnAddAction2 = new System.Windows.Forms.PictureBox();
            this.btnDown2 = new System.Windows.Forms.PictureBox();
            this.btnAddAction = new System.Windows.Forms.PictureBox();
            this.btnDown = new System.Windows.Forms.PictureBox();
            this.dgvExecConditionsList = new System.Windows.Forms.DataGridView();
            this.aMarkerType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.aWorkingMode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.aTriggerCondition = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.aDelete = new System.Windows.Forms.DataGridViewLinkColumn();
            this.aEdit = new System.Windows.Forms.DataGridViewLinkColumn();
            this.aMsg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.ptop = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSearch = new WinFormConfigSoft.RoundButton();
            this.dgvExecOutPut2 = new System.Windows.Forms.DataGridView();
            this.dgvExecOutPut = new System.Windows.Forms.DataGridView();
            this.label6 = new System.Windows.Forms.Label();
            this.ckinfinite = new System.Windows.Forms.CheckBox();
            this.txtTaskLoopCount = new System.Windows.Forms.TextBox();
            this.txtTaskName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lblTaskName = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cChannel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cExecCondition = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cOutput = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cInchingDelay = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cVolume = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cLoopCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cDelayT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cDelete = new System.Windows.Forms.DataGridViewLinkColumn();
            this.cEdit = new System.Windows.Forms.DataGridViewLinkColumn();
            this.cMsg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cChannel2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cExecCondition2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cOutPut2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cInchingDelay2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cVolume2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cLoopCount2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cDelayT2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cDelete2 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.cEdit2 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.cMsg2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnUp2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddCondition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddAction2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDown2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddAction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvExecConditionsList)).BeginInit();
            this.ptop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvExecOutPut2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvExecOutPut)).BeginInit();
            this.SuspendLayout();
            // 
            // pMain
            // 
            this.pMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pMain.Controls.Add(this.btnUp2);
            this.pMain.Controls.Add(this.btnUp);
            this.pMain.Controls.Add(this.btnAddCondition);
            this.pMain.Controls.Add(this.btnAddAction2);
            this.pMain.Controls.Add(this.btnDown2);
            this.pMain.Controls.Add(this.btnAddAction);
            this.pMain.Controls.Add(this.btnDown);
            this.pMain.Controls.Add(this.dgvExecConditionsList);
            this.pMain.Controls.Add(this.label7);
            this.pMain.Controls.Add(this.label5);
            this.pMain.Controls.Add(this.label3);
            this.pMain.Controls.Add(this.ptop);
            this.pMain.Controls.Add(this.btnSearch);
            this.pMain.Controls.Add(this.dgvExecOutPut2);
            this.pMain.Controls.Add(this.dgvExecOutPut);
            this.pMain.Controls.Add(this.label6);
            this.pMain.Controls.Add(this.ckinfinite);
            this.pMain.Controls.Add(this.txtTaskLoopCount);
            this.pMain.Controls.Add(this.txtTaskName);
            this.pMain.Controls.Add(this.label4);
            this.pMain.Controls.Add(this.lblTaskName);
            this.pMain.Controls.Add(this.label2);
            this.pMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pMain.Location = new System.Drawing.Point(0, 0);
            this.pMain.Name = "pMain";
            this.pMain.Size = new System.Drawing.Size(967, 761);
            this.pMain.TabIndex = 0;
            // 
            // btnUp2
            // 
            this.btnUp2.Image = global::WinFormConfigSoft.Properties.Resources.btnUp;
            this.btnUp2.Location = new System.Drawing.Point(670, 526);
            this.btnUp2.Name = "btnUp2";
            this.btnUp2.Size = new System.Drawing.Size(91, 30);
            this.btnUp2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnUp2.TabIndex = 61;
            this.btnUp2.TabStop = false;
            this.btnUp2.Click += new System.EventHandler(this.btnUp2_Click);
            // 
            // btnUp
            // 
            this.btnUp.Image = global::WinFormConfigSoft.Properties.Resources.btnUp;
            this.btnUp.Location = new System.Drawing.Point(670, 289);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(91, 30);
            this.btnUp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnUp.TabIndex = 61;
            this.btnUp.TabStop = false;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnAddCondition
            // 
            this.btnAddCondition.Image = global::WinFormConfigSoft.Properties.Resources.btnCondition;
            this.btnAddCondition.Location = new System.Drawing.Point(864, 97);
            this.btnAddCondition.Name = "btnAddCondition";
            this.btnAddCondition.Size = new System.Drawing.Size(91, 30);
            this.btnAddCondition.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnAddCondition.TabIndex = 61;
            this.btnAddCondition.TabStop = false;
            this.btnAddCondition.Click += new System.EventHandler(this.btnAddCondition_Click);
            // 
            // btnAddAction2
            // 
            this.btnAddAction2.Image = global::WinFormConfigSoft.Properties.Resources.btnAdd;
            this.btnAddAction2.Location = new System.Drawing.Point(864, 526);
            this.btnAddAction2.Name = "btnAddAction2";
            this.btnAddAction2.Size = new System.Drawing.Size(91, 30);
            this.btnAddAction2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnAddAction2.TabIndex = 61;
            this.btnAddAction2.TabStop = false;
            this.btnAddAction2.Click += new System.EventHandler(this.btnAddAction2_Click);
            // 
            // btnDown2
            // 
            this.btnDown2.Image = global::WinFormConfigSoft.Properties.Resources.btnDown;
            this.btnDown2.Location = new System.Drawing.Point(767, 526);
            this.btnDown2.Name = "btnDown2";
            this.btnDown2.Size = new System.Drawing.Size(91, 30);
            this.btnDown2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnDown2.TabIndex = 61;
            this.btnDown2.TabStop = false;
            this.btnDown2.Click += new System.EventHandler(this.btnDown2_Click);
            // 
            // btnAddAction
            // 
            this.btnAddAction.Image = global::WinFormConfigSoft.Properties.Resources.btnAdd;
            this.btnAddAction.Location = new System.Drawing.Point(864, 289);
            this.btnAddAction.Name = "btnAddAction";
            this.btnAddAction.Size = new System.Drawing.Size(91, 30);
            this.btnAddAction.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnAddAction.TabIndex = 61;
            this.btnAddAction.TabStop = false;
            this.btnAddAction.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDown
            // 
            this.btnDown.Image = global::WinFormConfigSoft.Properties.Resources.btnDown;
            this.btnDown.Location = new System.Drawing.Point(767, 289);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(91, 30);
            this.btnDown.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnDown.TabIndex = 61;
            this.btnDown.TabStop = false;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // dgvExecConditionsList
            // 
            this.dgvExecConditionsList.AllowUserToAddRows = false;
            this.dgvExecConditionsList.AllowUserToDeleteRows = false;
            this.dgvExecConditionsList.AllowUserToResizeColumns = false;
            this.dgvExecConditionsList.AllowUserToResizeRows = false;
            this.dgvExecConditionsList.BackgroundColor = System.Drawing.Color.White;
            this.dgvExecConditionsList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvExecConditionsList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.RaisedHorizontal;
            this.dgvExecConditionsList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            dataGridViewCellStyle10.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle10.ForeColor = System.Drawing.Color.DimGray;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvExecConditionsList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle10;
            this.dgvExecConditionsList.ColumnHeadersHeight = 30;
            this.dgvExecConditionsList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvExecConditionsList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.aMarkerType,
            this.aWorkingMode,
            this.aTriggerCondition,
            this.aDelete,
            this.aEdit,
            this.aMsg});
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle11.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvExecConditionsList.DefaultCellStyle = dataGridViewCellStyle11;
            this.dgvExecConditionsList.EnableHeadersVisualStyles = false;
            this.dgvExecConditionsList.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.dgvExecConditionsList.Location = new System.Drawing.Point(15, 133);
            this.dgvExecConditionsList.Name = "dgvExecConditionsList";
            this.dgvExecConditionsList.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle12.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvExecConditionsList.RowHeadersDefaultCellStyle = dataGridViewCellStyle12;
            this.dgvExecConditionsList.RowHeadersVisible = false;
            this.dgvExecConditionsList.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvExecConditionsList.RowTemplate.Height = 30;
            this.dgvExecConditionsList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvExecConditionsList.Size = new System.Drawing.Size(940, 145);
            this.dgvExecConditionsList.TabIndex = 60;
            this.dgvExecConditionsList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvExecConditionsList_CellClick);
            this.dgvExecConditionsList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvExecConditionsList_CellDoubleClick);
            // 
            // aMarkerType
            // 
            this.aMarkerType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.aMarkerType.HeaderText = "触发类型";
            this.aMarkerType.Name = "aMarkerType";
            this.aMarkerType.ReadOnly = true;
            this.aMarkerType.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.aMarkerType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.aMarkerType.Width = 150;
            // 
            // aWorkingMode
            // 
            this.aWorkingMode.HeaderText = "控制模式";
            this.aWorkingMode.Name = "aWorkingMode";
            this.aWorkingMode.ReadOnly = true;
            this.aWorkingMode.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.aWorkingMode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.aWorkingMode.Width = 150;
            // 
            // aTriggerCondition
            // 
            this.aTriggerCondition.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.aTriggerCondition.HeaderText = "触发条件";
            this.aTriggerCondition.Name = "aTriggerCondition";
            this.aTriggerCondition.ReadOnly = true;
            this.aTriggerCondition.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.aTriggerCondition.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // aDelete
            // 
            this.aDelete.HeaderText = "操作";
            this.aDelete.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.aDelete.LinkColor = System.Drawing.Color.Red;
            this.aDelete.Name = "aDelete";
            this.aDelete.ReadOnly = true;
            this.aDelete.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.aDelete.Text = "删除";
            this.aDelete.TrackVisitedState = false;
            this.aDelete.UseColumnTextForLinkValue = true;
            this.aDelete.VisitedLinkColor = System.Drawing.Color.Red;
            this.aDelete.Width = 50;
            // 
            // aEdit
            // 
            this.aEdit.ActiveLinkColor = System.Drawing.Color.Blue;
            this.aEdit.HeaderText = "";
            this.aEdit.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.aEdit.Name = "aEdit";
            this.aEdit.ReadOnly = true;
            this.aEdit.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.aEdit.Text = "修改";
            this.aEdit.UseColumnTextForLinkValue = true;
            this.aEdit.VisitedLinkColor = System.Drawing.Color.Blue;
            this.aEdit.Width = 50;
            // 
            // aMsg
            // 
            this.aMsg.HeaderText = "";
            this.aMsg.Name = "aMsg";
            this.aMsg.Visible = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.Location = new System.Drawing.Point(12, 530);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(90, 22);
            this.label7.TabIndex = 59;
            this.label7.Text = "结束流程表";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.Location = new System.Drawing.Point(12, 297);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(90, 22);
            this.label5.TabIndex = 59;
            this.label5.Text = "运行流程表";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(12, 101);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(106, 22);
            this.label3.TabIndex = 59;
            this.label3.Text = "执行条件列表";
            // 
            // ptop
            // 
            this.ptop.Controls.Add(this.btnClose);
            this.ptop.Controls.Add(this.label1);
            this.ptop.Dock = System.Windows.Forms.DockStyle.Top;
            this.ptop.Location = new System.Drawing.Point(0, 0);
            this.ptop.Name = "ptop";
            this.ptop.Size = new System.Drawing.Size(965, 42);
            this.ptop.TabIndex = 52;
            this.ptop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ptop_MouseDown);
            this.ptop.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ptop_MouseMove);
            this.ptop.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ptop_MouseUp);
            // 
            // btnClose
            // 
            this.btnClose.Image = global::WinFormConfigSoft.Properties.Resources.btn_close1;
            this.btnClose.Location = new System.Drawing.Point(925, 5);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(30, 30);
            this.btnClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnClose.TabIndex = 31;
            this.btnClose.TabStop = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(11, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 26);
            this.label1.TabIndex = 0;
            this.label1.Text = "任务详情";
            // 
            // btnSearch
            // 
            this.btnSearch.EnterBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(149)))), ((int)(((byte)(255)))));
            this.btnSearch.EnterForeColor = System.Drawing.Color.White;
            this.btnSearch.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnSearch.FlatAppearance.BorderSize = 0;
            this.btnSearch.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSearch.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearch.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSearch.HoverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(128)))), ((int)(((byte)(237)))));
            this.btnSearch.HoverForeColor = System.Drawing.Color.White;
            this.btnSearch.Location = new System.Drawing.Point(818, 713);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.PressBackColor = System.Drawing.Color.DodgerBlue;
            this.btnSearch.PressForeColor = System.Drawing.Color.White;
            this.btnSearch.Radius = 10;
            this.btnSearch.Size = new System.Drawing.Size(137, 37);
            this.btnSearch.TabIndex = 51;
            this.btnSearch.Text = "保存到设备";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // dgvExecOutPut2
            // 
            this.dgvExecOutPut2.AllowUserToAddRows = false;
            this.dgvExecOutPut2.AllowUserToDeleteRows = false;
            this.dgvExecOutPut2.AllowUserToResizeColumns = false;
            this.dgvExecOutPut2.AllowUserToResizeRows = false;
            this.dgvExecOutPut2.BackgroundColor = System.Drawing.Color.White;
            this.dgvExecOutPut2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvExecOutPut2.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.RaisedHorizontal;
            this.dgvExecOutPut2.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            dataGridViewCellStyle13.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle13.ForeColor = System.Drawing.Color.DimGray;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvExecOutPut2.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle13;
            this.dgvExecOutPut2.ColumnHeadersHeight = 30;
            this.dgvExecOutPut2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvExecOutPut2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cChannel2,
            this.cExecCondition2,
            this.cOutPut2,
            this.cInchingDelay2,
            this.cVolume2,
            this.cLoopCount2,
            this.cDelayT2,
            this.cDelete2,
            this.cEdit2,
            this.cMsg2});
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle14.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle14.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle14.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvExecOutPut2.DefaultCellStyle = dataGridViewCellStyle14;
            this.dgvExecOutPut2.EnableHeadersVisualStyles = false;
            this.dgvExecOutPut2.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.dgvExecOutPut2.Location = new System.Drawing.Point(16, 562);
            this.dgvExecOutPut2.Name = "dgvExecOutPut2";
            this.dgvExecOutPut2.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle15.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle15.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            dataGridViewCellStyle15.SelectionBackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle15.SelectionForeColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvExecOutPut2.RowHeadersDefaultCellStyle = dataGridViewCellStyle15;
            this.dgvExecOutPut2.RowHeadersVisible = false;
            this.dgvExecOutPut2.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvExecOutPut2.RowTemplate.Height = 30;
            this.dgvExecOutPut2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvExecOutPut2.Size = new System.Drawing.Size(939, 145);
            this.dgvExecOutPut2.TabIndex = 50;
            this.dgvExecOutPut2.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvExecOutPut2_CellClick);
            this.dgvExecOutPut2.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvExecOutPut2_CellDoubleClick);
            // 
            // dgvExecOutPut
            // 
            this.dgvExecOutPut.AllowUserToAddRows = false;
            this.dgvExecOutPut.AllowUserToDeleteRows = false;
            this.dgvExecOutPut.AllowUserToResizeColumns = false;
            this.dgvExecOutPut.AllowUserToResizeRows = false;
            this.dgvExecOutPut.BackgroundColor = System.Drawing.Color.White;
            this.dgvExecOutPut.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvExecOutPut.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.RaisedHorizontal;
            this.dgvExecOutPut.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            dataGridViewCellStyle7.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.DimGray;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvExecOutPut.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.dgvExecOutPut.ColumnHeadersHeight = 30;
            this.dgvExecOutPut.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvExecOutPut.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cChannel,
            this.cExecCondition,
            this.cOutput,
            this.cInchingDelay,
            this.cVolume,
            this.cLoopCount,
            this.cDelayT,
            this.cDelete,
            this.cEdit,
            this.cMsg});
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvExecOutPut.DefaultCellStyle = dataGridViewCellStyle8;
            this.dgvExecOutPut.EnableHeadersVisualStyles = false;
            this.dgvExecOutPut.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.dgvExecOutPut.Location = new System.Drawing.Point(16, 326);
            this.dgvExecOutPut.Name = "dgvExecOutPut";
            this.dgvExecOutPut.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvExecOutPut.RowHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.dgvExecOutPut.RowHeadersVisible = false;
            this.dgvExecOutPut.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvExecOutPut.RowTemplate.Height = 30;
            this.dgvExecOutPut.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvExecOutPut.Size = new System.Drawing.Size(939, 194);
            this.dgvExecOutPut.TabIndex = 50;
            this.dgvExecOutPut.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvExecOutPut_CellClick);
            this.dgvExecOutPut.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvExecOutPut_CellDoubleClick);
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Gray;
            this.label6.Location = new System.Drawing.Point(11, 284);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(944, 1);
            this.label6.TabIndex = 48;
            // 
            // ckinfinite
            // 
            this.ckinfinite.AutoSize = true;
            this.ckinfinite.Location = new System.Drawing.Point(571, 292);
            this.ckinfinite.Name = "ckinfinite";
            this.ckinfinite.Size = new System.Drawing.Size(93, 25);
            this.ckinfinite.TabIndex = 46;
            this.ckinfinite.Text = "无限循环";
            this.ckinfinite.UseVisualStyleBackColor = true;
            this.ckinfinite.CheckedChanged += new System.EventHandler(this.ckinfinite_CheckedChanged);
            // 
            // txtTaskLoopCount
            // 
            this.txtTaskLoopCount.BackColor = System.Drawing.Color.White;
            this.txtTaskLoopCount.Location = new System.Drawing.Point(462, 289);
            this.txtTaskLoopCount.MaxLength = 7;
            this.txtTaskLoopCount.Name = "txtTaskLoopCount";
            this.txtTaskLoopCount.Size = new System.Drawing.Size(103, 29);
            this.txtTaskLoopCount.TabIndex = 41;
            this.txtTaskLoopCount.TabStop = false;
            this.txtTaskLoopCount.Text = "1";
            this.txtTaskLoopCount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtlowerthan_KeyPress);
            // 
            // txtTaskName
            // 
            this.txtTaskName.BackColor = System.Drawing.Color.White;
            this.txtTaskName.Location = new System.Drawing.Point(92, 58);
            this.txtTaskName.Name = "txtTaskName";
            this.txtTaskName.Size = new System.Drawing.Size(295, 29);
            this.txtTaskName.TabIndex = 40;
            this.txtTaskName.TabStop = false;
            this.txtTaskName.TextChanged += new System.EventHandler(this.txtTaskName_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(382, 293);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(74, 21);
            this.label4.TabIndex = 37;
            this.label4.Text = "循环次数";
            // 
            // lblTaskName
            // 
            this.lblTaskName.AutoSize = true;
            this.lblTaskName.Location = new System.Drawing.Point(12, 61);
            this.lblTaskName.Name = "lblTaskName";
            this.lblTaskName.Size = new System.Drawing.Size(74, 21);
            this.lblTaskName.TabIndex = 39;
            this.lblTaskName.Text = "任务名称";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Gray;
            this.label2.Location = new System.Drawing.Point(12, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(1140, 1);
            this.label2.TabIndex = 35;
            // 
            // cChannel
            // 
            this.cChannel.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.cChannel.HeaderText = "通道";
            this.cChannel.Name = "cChannel";
            this.cChannel.ReadOnly = true;
            this.cChannel.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cChannel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // cExecCondition
            // 
            this.cExecCondition.HeaderText = "执行类型";
            this.cExecCondition.Name = "cExecCondition";
            this.cExecCondition.ReadOnly = true;
            this.cExecCondition.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cExecCondition.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cExecCondition.Visible = false;
            this.cExecCondition.Width = 150;
            // 
            // cOutput
            // 
            this.cOutput.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.cOutput.HeaderText = "输出";
            this.cOutput.Name = "cOutput";
            this.cOutput.ReadOnly = true;
            this.cOutput.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cOutput.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // cInchingDelay
            // 
            this.cInchingDelay.HeaderText = "点动延时";
            this.cInchingDelay.Name = "cInchingDelay";
            this.cInchingDelay.ReadOnly = true;
            this.cInchingDelay.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cInchingDelay.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cInchingDelay.Visible = false;
            // 
            // cVolume
            // 
            this.cVolume.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.cVolume.HeaderText = "音量";
            this.cVolume.Name = "cVolume";
            this.cVolume.ReadOnly = true;
            this.cVolume.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cVolume.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // cLoopCount
            // 
            this.cLoopCount.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.cLoopCount.HeaderText = "循环次数";
            this.cLoopCount.Name = "cLoopCount";
            this.cLoopCount.ReadOnly = true;
            this.cLoopCount.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cLoopCount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // cDelayT
            // 
            this.cDelayT.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.cDelayT.HeaderText = "延时";
            this.cDelayT.Name = "cDelayT";
            this.cDelayT.ReadOnly = true;
            this.cDelayT.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cDelayT.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // cDelete
            // 
            this.cDelete.HeaderText = "操作";
            this.cDelete.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.cDelete.LinkColor = System.Drawing.Color.Red;
            this.cDelete.Name = "cDelete";
            this.cDelete.ReadOnly = true;
            this.cDelete.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cDelete.Text = "删除";
            this.cDelete.TrackVisitedState = false;
            this.cDelete.UseColumnTextForLinkValue = true;
            this.cDelete.VisitedLinkColor = System.Drawing.Color.Red;
            this.cDelete.Width = 50;
            // 
            // cEdit
            // 
            this.cEdit.ActiveLinkColor = System.Drawing.Color.Blue;
            this.cEdit.HeaderText = "";
            this.cEdit.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.cEdit.Name = "cEdit";
            this.cEdit.ReadOnly = true;
            this.cEdit.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cEdit.Text = "修改";
            this.cEdit.UseColumnTextForLinkValue = true;
            this.cEdit.VisitedLinkColor = System.Drawing.Color.Blue;
            this.cEdit.Width = 50;
            // 
            // cMsg
            // 
            this.cMsg.HeaderText = "";
            this.cMsg.Name = "cMsg";
            this.cMsg.ReadOnly = true;
            this.cMsg.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cMsg.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cMsg.Visible = false;
            // 
            // cChannel2
            // 
            this.cChannel2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.cChannel2.HeaderText = "通道";
            this.cChannel2.Name = "cChannel2";
            this.cChannel2.ReadOnly = true;
            this.cChannel2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cChannel2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // cExecCondition2
            // 
            this.cExecCondition2.HeaderText = "执行类型";
            this.cExecCondition2.Name = "cExecCondition2";
            this.cExecCondition2.ReadOnly = true;
            this.cExecCondition2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cExecCondition2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cExecCondition2.Visible = false;
            this.cExecCondition2.Width = 150;
            // 
            // cOutPut2
            // 
            this.cOutPut2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.cOutPut2.HeaderText = "输出";
            this.cOutPut2.Name = "cOutPut2";
            this.cOutPut2.ReadOnly = true;
            this.cOutPut2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cOutPut2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // cInchingDelay2
            // 
            this.cInchingDelay2.HeaderText = "点动延时";
            this.cInchingDelay2.Name = "cInchingDelay2";
            this.cInchingDelay2.ReadOnly = true;
            this.cInchingDelay2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cInchingDelay2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cInchingDelay2.Visible = false;
            // 
            // cVolume2
            // 
            this.cVolume2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.cVolume2.HeaderText = "音量";
            this.cVolume2.Name = "cVolume2";
            this.cVolume2.ReadOnly = true;
            this.cVolume2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cVolume2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // cLoopCount2
            // 
            this.cLoopCount2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.cLoopCount2.HeaderText = "循环次数";
            this.cLoopCount2.Name = "cLoopCount2";
            this.cLoopCount2.ReadOnly = true;
            this.cLoopCount2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cLoopCount2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // cDelayT2
            // 
            this.cDelayT2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.cDelayT2.HeaderText = "延时";
            this.cDelayT2.Name = "cDelayT2";
            this.cDelayT2.ReadOnly = true;
            this.cDelayT2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cDelayT2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // cDelete2
            // 
            this.cDelete2.HeaderText = "操作";
            this.cDelete2.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.cDelete2.LinkColor = System.Drawing.Color.Red;
            this.cDelete2.Name = "cDelete2";
            this.cDelete2.ReadOnly = true;
            this.cDelete2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cDelete2.Text = "删除";
            this.cDelete2.TrackVisitedState = false;
            this.cDelete2.UseColumnTextForLinkValue = true;
            this.cDelete2.VisitedLinkColor = System.Drawing.Color.Red;
            this.cDelete2.Width = 50;
            // 
            // cEdit2
            // 
            this.cEdit2.ActiveLinkColor = System.Drawing.Color.Blue;
            this.cEdit2.HeaderText = "";
            this.cEdit2.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.cEdit2.Name = "cEdit2";
            this.cEdit2.ReadOnly = true;
            this.cEdit2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cEdit2.Text = "修改";
            this.cEdit2.UseColumnTextForLinkValue = true;
            this.cEdit2.VisitedLinkColor = System.Drawing.Color.Blue;
            this.cEdit2.Width = 50;
            // 
            // cMsg2
            // 
            this.cMsg2.HeaderText = "";
            this.cMsg2.Name = "cMsg2";
            this.cMsg2.ReadOnly = true;
            this.cMsg2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cMsg2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cMsg2.Visible = false;
            // 
            // FrmTaskManagementDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(967, 761);
            this.Controls.Add(this.pMain);
            this.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "FrmTaskManagementDetails";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "任务详情";
            this.Load += new System.EventHandler(this.FrmTaskManagementDetails_Load);
            this.pMain.ResumeLayout(false);
            this.pMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnUp2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddCondition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddAction2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDown2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddAction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvExecConditionsList)).EndInit();
            this.ptop.ResumeLayout(false);
            this.ptop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvExecOutPut2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvExecOutPut)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pMain;
        private System.Windows.Forms.Panel ptop;
        private System.Windows.Forms.PictureBox btnClose;
        private System.Windows.Forms.Label label1;
        private RoundButton btnSearch;
        private System.Windows.Forms.DataGridView dgvExecOutPut;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox ckinfinite;
        private System.Windows.Forms.TextBox txtTaskLoopCount;
        private System.Windows.Forms.TextBox txtTaskName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblTaskName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DataGridView dgvExecConditionsList;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DataGridViewTextBoxColumn aMarkerType;
        private System.Windows.Forms.DataGridViewTextBoxColumn aWorkingMode;
        private System.Windows.Forms.DataGridViewTextBoxColumn aTriggerCondition;
        private System.Windows.Forms.DataGridViewLinkColumn aDelete;
        private System.Windows.Forms.DataGridViewLinkColumn aEdit;
        private System.Windows.Forms.DataGridViewTextBoxColumn aMsg;
        private System.Windows.Forms.PictureBox btnUp;
        private System.Windows.Forms.PictureBox btnDown;
        private System.Windows.Forms.PictureBox btnAddAction;
        private System.Windows.Forms.PictureBox btnAddCondition;
        private System.Windows.Forms.PictureBox btnUp2;
        private System.Windows.Forms.PictureBox btnAddAction2;
        private System.Windows.Forms.PictureBox btnDown2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.DataGridView dgvExecOutPut2;
        private System.Windows.Forms.DataGridViewTextBoxColumn cChannel2;
        private System.Windows.Forms.DataGridViewTextBoxColumn cExecCondition2;
        private System.Windows.Forms.DataGridViewTextBoxColumn cOutPut2;
        private System.Windows.Forms.DataGridViewTextBoxColumn cInchingDelay2;
        private System.Windows.Forms.DataGridViewTextBoxColumn cVolume2;
        private System.Windows.Forms.DataGridViewTextBoxColumn cLoopCount2;
        private System.Windows.Forms.DataGridViewTextBoxColumn cDelayT2;
        private System.Windows.Forms.DataGridViewLinkColumn cDelete2;
        private System.Windows.Forms.DataGridViewLinkColumn cEdit2;
        private System.Windows.Forms.DataGridViewTextBoxColumn cMsg2;
        private System.Windows.Forms.DataGridViewTextBoxColumn cChannel;
        private System.Windows.Forms.DataGridViewTextBoxColumn cExecCondition;
        private System.Windows.Forms.DataGridViewTextBoxColumn cOutput;
        private System.Windows.Forms.DataGridViewTextBoxColumn cInchingDelay;
        private System.Windows.Forms.DataGridViewTextBoxColumn cVolume;
        private System.Windows.Forms.DataGridViewTextBoxColumn cLoopCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn cDelayT;
        private System.Windows.Forms.DataGridViewLinkColumn cDelete;
        private System.Windows.Forms.DataGridViewLinkColumn cEdit;
        private System.Windows.Forms.DataGridViewTextBoxColumn cMsg;
    }
}
