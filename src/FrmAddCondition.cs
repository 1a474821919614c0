/*
 * A borderless dialog that builds one execution-condition string for a task: a timed condition
 * ("T:"), a digital-input condition ("DI:") or a power-on condition ("ST:"). On load it registers
 * the seven weekday checkboxes and looks up the current device, then, when cMsg holds an existing
 * condition, parses it to prefill the controls. The three condition checkboxes uncheck one another
 * through their CheckedChanged handlers, so at most one is checked at a time. Confirm assembles
 * the string from the controls and closes the form. It passes the string to
 * NetworkRelay.ShowExecConditions when cMsg is empty, or to NetworkRelay.ModifyExecConditions when
 * it is not. currDevInfo, currMac and cMsg are static, so every instance shares them and each new
 * instance overwrites them.
 */
namespace WinFormConfigSoft
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// 新增任务控制条件
    /// </summary>
    public class FrmAddCondition : Form
    {
        /// <summary>
        /// 当前选择设备信息
        /// </summary>
        public static CDeviceInfo currDevInfo = new CDeviceInfo();

        /// <summary>
        /// 当前MAC地址
        /// </summary>
        public static string currMac = "";

        /// <summary>
        /// 选择条件
        /// </summary>
        public static string cMsg = "";

        /// <summary>
        /// 星期List
        /// </summary>
        public List<CheckBox> week = new List<CheckBox>();

        /// <summary>
        /// 鼠标是否按下
        /// </summary>
        private bool isMouse = false;

        /// <summary>
        /// 初始的X坐标
        /// </summary>
        private int originX = 0;

        /// <summary>
        /// 初始的Y坐标
        /// </summary>
        private int originY = 0;

        /// <summary>
        /// 鼠标的X坐标
        /// </summary>
        private int mouseX = 0;

        /// <summary>
        /// 鼠标的Y坐标
        /// </summary>
        private int mouseY = 0;

        /// <summary>
        /// 发送的命令
        /// </summary>
        private string strCmd = string.Empty;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="msg">属性事件文本</param>
        public FrmAddCondition(string msg)
        {
            // cMsg is static and set before the controls exist, so the last constructed dialog
            // decides for all of them. An empty message means a new condition is being added, and
            // any other text means an existing one is being edited; both InitCondition and
            // btnConfirm_Click read it.
            cMsg = msg;
            this.InitializeComponent();
        }

        /// <summary>
        /// 关闭窗体
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // The handler is wired to the PictureBox Click event, and the cast assumes that event
            // carries MouseEventArgs. Only a left click closes the dialog.
            MouseEventArgs mevent = (MouseEventArgs)e;
            if(mevent.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // 关闭此窗口
                this.Close();
            }
        }

        /// <summary>
        /// 鼠标按下事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void ptop_MouseDown(object sender, MouseEventArgs e)
        {
            // The drag starts here. It records the form position at press time and the pointer
            // position as form location plus the offset inside the title panel, and MouseMove
            // measures movement from both.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                this.isMouse = true;

                this.originX = this.Location.X;
                this.originY = this.Location.Y;

                this.mouseX = this.originX + e.X;
                this.mouseY = this.originY + e.Y;
            }
        }

        /// <summary>
        /// 鼠标移动事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void ptop_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.isMouse)
            {
                // xx and yy are how far the pointer has moved since the press. Example: form at
                // (100,100) and press at e.X=10 give mouseX=110. A move to e.X=30 gives
                // xx=30+100-110=20, so x=120. A later move to e.X=15 with the form now at 120
                // gives xx=25, so x=125, because originX stays fixed until the next press.
                int xx = e.X + this.Location.X - mouseX;
                int yy = e.Y + this.Location.Y - mouseY;

                int x = this.originX + xx;
                int y = this.originY + yy;
                this.Location = new Point(x, y);
            }
        }

        /// <summary>
        /// 鼠标按键抬起
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void ptop_MouseUp(object sender, MouseEventArgs e)
        {
            // Clearing the flag stops MouseMove from repositioning the form until the next left
            // press.
            if (this.isMouse)
            {
                this.isMouse = false;
            }
        }

        /// <summary>
        /// 窗体加载
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void FrmAddCondition_Load(object sender, EventArgs e)
        {
            // AddWeek must run before InitCondition, because InitWeek, GetWeek and the select-all
            // logic all work through the week list.
            this.AddWeek();
            // Setting a default working mode here lets the edit path override it later with the
            // mode parsed from cMsg.
            if(this.cbWorkingMode.Items.Count > 0)
                this.cbWorkingMode.SelectedIndex = 0;
            // GetCurrDevInfo replaces the static currDevInfo. A device with zero input channels
            // has nothing to list under digital input, so that option is hidden.
            GetCurrDevInfo();
            if (currDevInfo.InputChNum == 0)
                this.ckSwitchingValue.Visible = false;

            // 初始化条件
            this.InitCondition();
        }

        /// <summary>
        /// 根据添加或修改时条件消息不同完成界面初始化
        /// </summary>
        private void InitCondition()
        {
            // 如果消息为空返回
            if (string.IsNullOrEmpty(cMsg)) return;

            // "ST:" also contains "T:", so it is excluded here to keep power-on conditions out of
            // this branch. Example: "[T:3,1|3|5,08:30:00]" loses its brackets and prefix and
            // splits into "3", "1|3|5" and "08:30:00".
            if (cMsg.Contains("T:") && !cMsg.Contains("ST:")) // 定时
            {
                this.ckTimingControl.Checked = true;
                // 解析信息T:1,2|3|4|5,120
                string[] tmpArr = cMsg.Replace("T:", "").Replace("[", "").Replace("]", "").Split(',');

                // The parsed mode id is turned back into combo text. With DropDownList style,
                // assigning Text selects the matching item.
                this.cbWorkingMode.Text = NetworkRelay.GetWorkingMode(tmpArr[0]);
                // For "1|3|5" this gives "1", "3" and "5", which InitWeek uses to tick the
                // matching boxes.
                string[] arrWeek = tmpArr[1].Split('|');
                // 星期栏为"7"则为单次执行模式，反之则是周循环模式（可只选一天）
                if (tmpArr[1] != "7")
                {
                    // Checking this radio button raises rbweekly_CheckedChanged, which switches
                    // the picker to a time-only spinner and shows the weekday boxes before
                    // InitWeek ticks them.
                    this.rbweekly.Checked = true;
                    this.InitWeek(arrWeek);
                }
                else
                {
                    // rbSingle is checked by default in the designer, so this assignment normally
                    // raises no change event and the picker keeps its current format.
                    this.rbSingle.Checked = true;
                }

                // 初始化日期时间。注意与计划任务的格式有区别
                this.dtselector.Value = Convert.ToDateTime(tmpArr[2]);
            }
            else if (cMsg.Contains("DI:"))     // 开关量
            {
                // Checking this box runs ckSwitchingValue_CheckedChanged, which fills cbSwitching
                // with DI1..DIn. That must happen before the index below is set. Example:
                // "DI:4,2,1" splits into "4", "2" and "1", so channel 2 selects index 1 ("DI2")
                // and "1" ticks the signal box.
                this.ckSwitchingValue.Checked = true;
                // 解析信息DI:1,2,0
                string[] tmpArr = cMsg.Replace("DI:", "").Replace("[", "").Replace("]", "").Split(',');

                this.cbWorkingMode.Text = NetworkRelay.GetWorkingMode(tmpArr[0]);
                if (this.cbSwitching.Items.Count > 0)
                    this.cbSwitching.SelectedIndex = Convert.ToInt32(tmpArr[1]) - 1;
                // The third field decides both boxes together: "0" ticks no-signal, and any other
                // value ticks signal.
                this.ckYSignal.Checked = tmpArr[2] != "0" ? true : false;
                this.ckNSignal.Checked = tmpArr[2] != "0" ? false : true;
            } 
            else if (cMsg.Contains("ST:") && !cMsg.Contains("RST:"))     // 上电启动
            {
                // "RST:" contains "ST:" and is excluded. Only the checkbox is set here; its
                // handler forces working mode index 0 and locks the combo, so the stored mode is
                // not read.
                this.ckPowerOn.Checked = true;
            }
        }

        /// <summary>
        /// 初始化星期几
        /// </summary>
        /// <param name="arrWeek">星期几集合</param>
        private void InitWeek(string[] arrWeek)
        {
            // Each token "0" to "6" ticks the weekday box with that number, and other tokens fall
            // to the default case and are ignored. Every tick raises the shared weekday handler,
            // which keeps the select-all box in step.
            foreach (var item in arrWeek)
            {
                // 初始化星期
                switch (item)
                {
                    case "0":
                        this.ckWeek0.Checked = true;
                        break;
                    case "1":
                        this.ckWeek1.Checked = true;
                        break;
                    case "2":
                        this.ckWeek2.Checked = true;
                        break;
                    case "3":
                        this.ckWeek3.Checked = true;
                        break;
                    case "4":
                        this.ckWeek4.Checked = true;
                        break;
                    case "5":
                        this.ckWeek5.Checked = true;
                        break;
                    case "6":
                        this.ckWeek6.Checked = true;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 获取选中设备信息
        /// </summary>
        private static void GetCurrDevInfo()
        {
            currMac = FrmTaskManagementDetails.curMac;
            //当前选择MAC不为空
            if (!string.IsNullOrEmpty(currMac))
            {
                //获取当前选中设备信息
                currDevInfo = FrmMain.LstDviceInfo.FirstOrDefault(x => x.MAC.Equals(currMac));
            }
            else//当前选择MAC为空=串口
            {
                //获取当前选中设备信息
                currDevInfo = FrmMain.LstSerialDviceInfo.FirstOrDefault(x => x.IP.Equals("255.255.255.255"));
            }
        }

        /// <summary>
        /// 添加星期
        /// </summary>
        public void AddWeek()
        {
            // The insertion order makes list index i match weekday number i in the condition
            // string, so GetWeek, InitWeek and the select-all logic depend on it. The method
            // appends without clearing, so it is called once, from Load.
            this.week.Add(this.ckWeek0);
            this.week.Add(this.ckWeek1);
            this.week.Add(this.ckWeek2);
            this.week.Add(this.ckWeek3);
            this.week.Add(this.ckWeek4);
            this.week.Add(this.ckWeek5);
            this.week.Add(this.ckWeek6);
        }

        /// <summary>
        /// 定时控制切换
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void ckTimingControl_CheckedChanged(object sender, EventArgs e)
        {
            if (ckTimingControl.Checked)
            {
                // The working-mode combo is re-enabled because checking power-on disables it.
                // Unchecking the other two conditions raises their handlers, which hide their
                // panels.
                this.cbWorkingMode.Enabled = true;
                pTimingControl.Visible = true;
                // 如果开关量已选中将其关闭
                if (this.ckSwitchingValue.Checked)
                    this.ckSwitchingValue.Checked = false;
                if (pSwitchingValue.Visible)
                    pSwitchingValue.Visible = false;
                if (this.ckPowerOn.Checked)
                    this.ckPowerOn.Checked = false;
            }
            else
            {
                // Unchecking only hides the panel. If no condition is left checked, confirm builds
                // no new string.
                if (pTimingControl.Visible)
                    pTimingControl.Visible = false;
            }
        }

        /// <summary>
        /// 选择单次执行模式
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void rbSingle_CheckedChanged(object sender, EventArgs e)
        {
            // In single-run mode the picker shows date and minutes. The initial designer format
            // "yyyy/MM/dd HH:mm:ss" stays until one of the radio handlers runs.
            this.dtselector.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dtselector.Format = DateTimePickerFormat.Custom;
            this.dtselector.ShowUpDown = false;
            this.dtselector.Width = 180;
            // 隐藏周控制
            for (int i = 0; i < week.Count; i++)
            {
                // The weekday boxes are only hidden and keep their ticks. Single-run confirm never
                // reads them.
                week[i].Visible = false;
            }
            this.ckAll.Visible = false;
        }

        /// <summary>
        /// 选择周循环模式
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void rbweekly_CheckedChanged(object sender, EventArgs e)
        {
            // Weekly mode edits only the time of day; confirm formats Value with "HH:mm:ss" and
            // drops the date.
            this.dtselector.CustomFormat = "HH:mm:ss";
            this.dtselector.Format = DateTimePickerFormat.Custom;
            this.dtselector.ShowUpDown = true;
            this.dtselector.Width = 100;

            // 显示周控制
            for (int i = 0; i < week.Count; i++)
            {
                week[i].Visible = true;
            }
            this.ckAll.Visible = true;
        }

        /// <summary>
        /// 开关量
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void ckSwitchingValue_CheckedChanged(object sender, EventArgs e)
        {
            if (ckSwitchingValue.Checked)
            {
                this.cbWorkingMode.Enabled = true;
                // The list is rebuilt every time the box is checked, so clearing it first prevents
                // duplicate channels.
                if(this.cbSwitching.Items.Count > 0)
                    this.cbSwitching.Items.Clear();
                // The channel count decides the items. For example, InputChNum 4 yields DI1, DI2,
                // DI3 and DI4, and the "DI" prefix is what confirm strips with Substring(2).
                for (int i = 1; i < currDevInfo.InputChNum + 1; i++)
                {
                    this.cbSwitching.Items.Add(string.Format("DI{0}",i));
                }
                if(this.cbSwitching.Items.Count > 0)
                    this.cbSwitching.SelectedIndex = 0;
                this.pSwitchingValue.Visible = true;
                // 如果定时控制已选中将其关闭
                if (this.ckTimingControl.Checked)
                    this.ckTimingControl.Checked = false;
                if(pTimingControl.Visible)
                    pTimingControl.Visible = false;
                if (this.ckPowerOn.Checked)
                    this.ckPowerOn.Checked = false;
            }
            else
            {
                if (pSwitchingValue.Visible)
                    pSwitchingValue.Visible = false;
            }
        }

        /// <summary>
        /// 有信号
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void ckYSignal_Click(object sender, EventArgs e)
        {
            // These Click handlers make the two signal boxes mutually exclusive but still allow
            // both to be unchecked, which confirm rejects with a message.
            if (ckYSignal.Checked)
            {
                this.ckNSignal.Checked = false;
            }
        }

        /// <summary>
        /// 无信号
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void ckNSignal_Click(object sender, EventArgs e)
        {
            if (ckNSignal.Checked)
            {
                this.ckYSignal.Checked = false;
            }
        }

        /// <summary>
        /// 设备上电或重启
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void ckPowerOn_CheckedChanged(object sender, EventArgs e)
        {
            if (ckPowerOn.Checked)
            {
                // Power-on forces the first working mode and locks the combo, so an "ST:"
                // condition always carries the id for "启动任务", which is "3".
                this.cbWorkingMode.SelectedIndex = 0;
                this.cbWorkingMode.Enabled = false;
                if (this.ckTimingControl.Checked)
                    this.ckTimingControl.Checked = false;
                if (pTimingControl.Visible)
                    pTimingControl.Visible = false;
                if (this.ckSwitchingValue.Checked)
                    this.ckSwitchingValue.Checked = false;
                if (pSwitchingValue.Visible)
                    pSwitchingValue.Visible = false;
            }
            else
            {
                // Unlocking restores mode selection for the other condition types.
                this.cbWorkingMode.Enabled = true;
            }
        }

        /// <summary>
        /// 确认控制条件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // 定时控制
            if (this.ckTimingControl.Checked)
            {
                // Single-run output is "T:<mode>,7,<date time>", and weekly output is, for
                // example, "T:3,1|3|5,08:30:00". Both match what InitCondition parses.
                StringBuilder sb = new StringBuilder();
                sb.Append("T:");
                // 工作模式
                string mode = this.GetWorkingModelId(this.cbWorkingMode.Text.ToString());
                sb.Append(mode + ",");
                // 单次执行
                if (this.rbSingle.Checked)
                {
                    // "7" stands in the day field for a single run. InitCondition relies on it to
                    // tell single runs from weekly ones, which may hold a single day.
                    sb.Append("7,");
                    // The date comes from the culture's default ToString with dashes turned into
                    // slashes. A value printed as yyyy-MM-dd HH:mm:ss becomes yyyy/MM/dd HH:mm:ss.
                    string dateTime = this.dtselector.Value.ToString().Replace("-","/");
                    sb.Append(dateTime);
                }//周循环
                else
                {
                    // GetWeek returns a string with a trailing '|', for example "1|3|5|", and the
                    // next line cuts that last character. An empty result shows a prompt and
                    // returns, leaving the dialog open.
                    string week = this.GetWeek();
                    if (string.IsNullOrEmpty(week)) { MessageBox.Show("请选择星期！", "语音播报"); return; }
                    sb.Append(week.Substring(0, week.Length - 1) + ",");
                    sb.Append(this.dtselector.Value.ToString("HH:mm:ss"));
                }

                this.strCmd = sb.ToString();
            }

            // 开关量
            if (this.ckSwitchingValue.Checked)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("DI:");
                // 工作模式
                string mode = this.GetWorkingModelId(this.cbWorkingMode.Text.ToString());
                sb.Append(mode + ",");
                // The item text after "DI" is the channel, so "DI3" gives "3" and "DI12" gives "12".
                string chanelIndex = this.cbSwitching.Text.Substring(2);
                // The channel number is the same 1-based value that InitCondition turns back into
                // an index by subtracting one.
                sb.Append(chanelIndex + ",");
                // 有信号
                if (this.ckYSignal.Checked)
                {
                    // "1" means signal and "0" means no signal, the same convention InitCondition
                    // reads back.
                    sb.Append("1");
                }else if (this.ckNSignal.Checked)   // 无信号
                {
                    sb.Append("0");
                }
                else
                {
                    // Returning here keeps the dialog open so the user can pick a signal state.
                    MessageBox.Show("请选择是否有信号！", "语音播报"); return;
                }

                this.strCmd = sb.ToString();
            }

            // 上电打开
            if (this.ckPowerOn.Checked)
            {
                // For example, "ST:3". No other fields follow.
                StringBuilder sb = new StringBuilder();
                sb.Append("ST:");
                // 工作模式
                string mode = this.GetWorkingModelId(this.cbWorkingMode.Text.ToString());
                sb.Append(mode);

                this.strCmd = sb.ToString();
            }

            // The form closes before the callback runs. The three blocks above are separate ifs,
            // and the checkboxes are exclusive, so at most one of them set strCmd. If none was
            // checked, the earlier value, empty at first, is sent.
            this.Close();
            // An empty cMsg means the dialog was opened to add a condition, so the new string goes
            // to the add callback. Otherwise it replaces the edited one. A null delegate is
            // skipped.
            if (string.IsNullOrEmpty(cMsg))
            {
                // 选中属性事件指示信息
                NetworkRelay.ShowExecConditions?.Invoke(strCmd);
            }
            else
            {
                NetworkRelay.ModifyExecConditions?.Invoke(strCmd);
            }
        }

        /// <summary>
        /// 获取星期几
        /// </summary>
        /// <returns>星期几</returns>
        private string GetWeek()
        {
            // Each ticked box appends its index and a '|'. Ticking boxes 1, 3 and 5 gives
            // "1|3|5|", and no ticks gives an empty string.
            string strWeek = string.Empty;
            for (int i = 0; i < week.Count; i++)
            {
                if (week[i].Checked)
                {
                    strWeek = strWeek + i.ToString() + "|";
                }
            }
            return strWeek;
        }

        /// <summary>
        /// 获取工作模式ID
        /// </summary>
        /// <param name="model">工作模式名称</param>
        /// <returns>工作模式id</returns>
        private string GetWorkingModelId(string model)
        {
            // The five combo texts map to ids "3" to "7", and any other text yields an empty
            // string. The reverse mapping comes from NetworkRelay.GetWorkingMode in InitCondition.
            string id = string.Empty;
            switch (model)
            {
                case "启动任务":
                    id = "3";
                    break;
                case "重新启动":
                    id = "4";
                    break;
                case "等待停止":
                    id = "5";
                    break;
                case "停止任务":
                    id = "6";
                    break;
                case "退出任务":
                    id = "7";
                    break;
                default:
                    break;
            }
            return id;
        }

        /// <summary>
        /// 全选
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void ckAll_Click(object sender, EventArgs e)
        {
            // This handles Click, not CheckedChanged, so the weekday handler setting ckAll.Checked
            // does not loop back here. Each box set below raises the weekday handler, which leaves
            // ckAll consistent.
            if (this.ckAll.Checked)
            {
                for (int i = 0; i < week.Count; i++)
                {
                    week[i].Checked = true;
                }
            }
            else
            {
                for (int i = 0; i < week.Count; i++)
                {
                    week[i].Checked = false;
                }
            }
        }

        /// <summary>
        /// 周检查
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void ckWeek1_CheckedChanged(object sender, EventArgs e)
        {
            // All seven weekday boxes share this handler. Select-all is ticked only when all seven
            // are ticked, which relies on the week list holding exactly the seven boxes.
            int count = 0;
            for (int i = 0; i < week.Count; i++)
            {
                if(week[i].Checked)
                    count++;
            }
            if (count == 7)
            {
                this.ckAll.Checked = true;
            }
            else
            {
                this.ckAll.Checked = false;
            }
        }

        #region 控件生成代码

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(
            bool disposing)
        {
            // components holds designer-created components, and it is disposed only on an explicit
            // Dispose, not during finalization.
            if (disposing
                && (components != null))
            {
                components.Dispose();
            }
    
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pMain = new System.Windows.Forms.Panel();
            this.pbody = new System.Windows.Forms.Panel();
            this.cbWorkingMode = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pTimingControl = new System.Windows.Forms.Panel();
            this.ckWeek5 = new System.Windows.Forms.CheckBox();
            this.lblexecTime = new System.Windows.Forms.Label();
            this.ckWeek4 = new System.Windows.Forms.CheckBox();
            this.ckWeek3 = new System.Windows.Forms.CheckBox();
            this.ckWeek2 = new System.Windows.Forms.CheckBox();
            this.ckAll = new System.Windows.Forms.CheckBox();
            this.ckWeek1 = new System.Windows.Forms.CheckBox();
            this.dtselector = new System.Windows.Forms.DateTimePicker();
            this.rbweekly = new System.Windows.Forms.RadioButton();
            this.rbSingle = new System.Windows.Forms.RadioButton();
            this.ckWeek0 = new System.Windows.Forms.CheckBox();
            this.ckWeek6 = new System.Windows.Forms.CheckBox();
            this.pSwitchingValue = new System.Windows.Forms.Panel();
            this.ckNSignal = new System.Windows.Forms.CheckBox();
            this.ckYSignal = new System.Windows.Forms.CheckBox();
            this.cbSwitching = new System.Windows.Forms.ComboBox();
            this.lblSwitching = new System.Windows.Forms.Label();
            this.ckTimingControl = new System.Windows.Forms.CheckBox();
            this.ckSwitchingValue = new System.Windows.Forms.CheckBox();
            this.ptop = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ckPowerOn = new System.Windows.Forms.CheckBox();
            this.btnConfirm = new WinFormConfigSoft.RoundButton();
            this.pMain.SuspendLayout();
            this.pbody.SuspendLayout();
            this.pTimingControl.SuspendLayout();
            this.pSwitchingValue.SuspendLayout();
            this.ptop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            this.SuspendLayout();
            // 
            // pMain
            // 
            this.pMain.BackColor = System.Drawing.Color.White;
            this.pMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pMain.Controls.Add(this.pbody);
            this.pMain.Controls.Add(this.ptop);
            this.pMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pMain.Location = new System.Drawing.Point(0, 0);
            this.pMain.Margin = new System.Windows.Forms.Padding(5);
            this.pMain.Name = "pMain";
            this.pMain.Size = new System.Drawing.Size(607, 229);
            this.pMain.TabIndex = 0;
            // 
            // pbody
            // 
            this.pbody.Controls.Add(this.btnConfirm);
            this.pbody.Controls.Add(this.cbWorkingMode);
            this.pbody.Controls.Add(this.label2);
            this.pbody.Controls.Add(this.pTimingControl);
            this.pbody.Controls.Add(this.pSwitchingValue);
            this.pbody.Controls.Add(this.ckTimingControl);
            this.pbody.Controls.Add(this.ckPowerOn);
            this.pbody.Controls.Add(this.ckSwitchingValue);
            this.pbody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbody.Location = new System.Drawing.Point(0, 50);
            this.pbody.Name = "pbody";
            this.pbody.Size = new System.Drawing.Size(605, 177);
            this.pbody.TabIndex = 59;
            // 
            // cbWorkingMode
            // 
            this.cbWorkingMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbWorkingMode.FormattingEnabled = true;
            this.cbWorkingMode.Items.AddRange(new object[] {
            "启动任务",
            "重新启动",
            "等待停止",
            "停止任务",
            "退出任务"});
            this.cbWorkingMode.Location = new System.Drawing.Point(490, 11);
            this.cbWorkingMode.Name = "cbWorkingMode";
            this.cbWorkingMode.Size = new System.Drawing.Size(104, 29);
            this.cbWorkingMode.TabIndex = 57;
            this.cbWorkingMode.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(410, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 21);
            this.label2.TabIndex = 25;
            this.label2.Text = "控制模式";
            // 
            // pTimingControl
            // 
            this.pTimingControl.Controls.Add(this.ckWeek5);
            this.pTimingControl.Controls.Add(this.lblexecTime);
            this.pTimingControl.Controls.Add(this.ckWeek4);
            this.pTimingControl.Controls.Add(this.ckWeek3);
            this.pTimingControl.Controls.Add(this.ckWeek2);
            this.pTimingControl.Controls.Add(this.ckAll);
            this.pTimingControl.Controls.Add(this.ckWeek1);
            this.pTimingControl.Controls.Add(this.dtselector);
            this.pTimingControl.Controls.Add(this.rbweekly);
            this.pTimingControl.Controls.Add(this.rbSingle);
            this.pTimingControl.Controls.Add(this.ckWeek0);
            this.pTimingControl.Controls.Add(this.ckWeek6);
            this.pTimingControl.Location = new System.Drawing.Point(16, 49);
            this.pTimingControl.Name = "pTimingControl";
            this.pTimingControl.Size = new System.Drawing.Size(578, 74);
            this.pTimingControl.TabIndex = 47;
            this.pTimingControl.Visible = false;
            // 
            // ckWeek5
            // 
            this.ckWeek5.AutoSize = true;
            this.ckWeek5.Location = new System.Drawing.Point(343, 46);
            this.ckWeek5.Name = "ckWeek5";
            this.ckWeek5.Size = new System.Drawing.Size(61, 25);
            this.ckWeek5.TabIndex = 25;
            this.ckWeek5.Text = "周五";
            this.ckWeek5.UseVisualStyleBackColor = true;
            this.ckWeek5.Visible = false;
            this.ckWeek5.CheckedChanged += new System.EventHandler(this.ckWeek1_CheckedChanged);
            // 
            // lblexecTime
            // 
            this.lblexecTime.AutoSize = true;
            this.lblexecTime.Location = new System.Drawing.Point(204, 9);
            this.lblexecTime.Name = "lblexecTime";
            this.lblexecTime.Size = new System.Drawing.Size(74, 21);
            this.lblexecTime.TabIndex = 25;
            this.lblexecTime.Text = "执行时间";
            // 
            // ckWeek4
            // 
            this.ckWeek4.AutoSize = true;
            this.ckWeek4.Location = new System.Drawing.Point(276, 46);
            this.ckWeek4.Name = "ckWeek4";
            this.ckWeek4.Size = new System.Drawing.Size(61, 25);
            this.ckWeek4.TabIndex = 25;
            this.ckWeek4.Text = "周四";
            this.ckWeek4.UseVisualStyleBackColor = true;
            this.ckWeek4.Visible = false;
            this.ckWeek4.CheckedChanged += new System.EventHandler(this.ckWeek1_CheckedChanged);
            // 
            // ckWeek3
            // 
            this.ckWeek3.AutoSize = true;
            this.ckWeek3.Location = new System.Drawing.Point(209, 46);
            this.ckWeek3.Name = "ckWeek3";
            this.ckWeek3.Size = new System.Drawing.Size(61, 25);
            this.ckWeek3.TabIndex = 25;
            this.ckWeek3.Text = "周三";
            this.ckWeek3.UseVisualStyleBackColor = true;
            this.ckWeek3.Visible = false;
            this.ckWeek3.CheckedChanged += new System.EventHandler(this.ckWeek1_CheckedChanged);
            // 
            // ckWeek2
            // 
            this.ckWeek2.AutoSize = true;
            this.ckWeek2.Location = new System.Drawing.Point(142, 46);
            this.ckWeek2.Name = "ckWeek2";
            this.ckWeek2.Size = new System.Drawing.Size(61, 25);
            this.ckWeek2.TabIndex = 25;
            this.ckWeek2.Text = "周二";
            this.ckWeek2.UseVisualStyleBackColor = true;
            this.ckWeek2.Visible = false;
            this.ckWeek2.CheckedChanged += new System.EventHandler(this.ckWeek1_CheckedChanged);
            // 
            // ckAll
            // 
            this.ckAll.AutoSize = true;
            this.ckAll.Location = new System.Drawing.Point(8, 46);
            this.ckAll.Name = "ckAll";
            this.ckAll.Size = new System.Drawing.Size(61, 25);
            this.ckAll.TabIndex = 25;
            this.ckAll.Text = "全选";
            this.ckAll.UseVisualStyleBackColor = true;
            this.ckAll.Visible = false;
            this.ckAll.Click += new System.EventHandler(this.ckAll_Click);
            // 
            // ckWeek1
            // 
            this.ckWeek1.AutoSize = true;
            this.ckWeek1.Location = new System.Drawing.Point(75, 46);
            this.ckWeek1.Name = "ckWeek1";
            this.ckWeek1.Size = new System.Drawing.Size(61, 25);
            this.ckWeek1.TabIndex = 25;
            this.ckWeek1.Text = "周一";
            this.ckWeek1.UseVisualStyleBackColor = true;
            this.ckWeek1.Visible = false;
            this.ckWeek1.CheckedChanged += new System.EventHandler(this.ckWeek1_CheckedChanged);
            // 
            // dtselector
            // 
            this.dtselector.CustomFormat = "yyyy/MM/dd HH:mm:ss";
            this.dtselector.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtselector.Location = new System.Drawing.Point(284, 6);
            this.dtselector.Name = "dtselector";
            this.dtselector.Size = new System.Drawing.Size(194, 29);
            this.dtselector.TabIndex = 24;
            this.dtselector.Value = new System.DateTime(2023, 6, 7, 11, 26, 34, 0);
            // 
            // rbweekly
            // 
            this.rbweekly.AutoSize = true;
            this.rbweekly.Location = new System.Drawing.Point(106, 7);
            this.rbweekly.Name = "rbweekly";
            this.rbweekly.Size = new System.Drawing.Size(92, 25);
            this.rbweekly.TabIndex = 23;
            this.rbweekly.Text = "星期循环";
            this.rbweekly.UseVisualStyleBackColor = true;
            this.rbweekly.CheckedChanged += new System.EventHandler(this.rbweekly_CheckedChanged);
            // 
            // rbSingle
            // 
            this.rbSingle.AutoSize = true;
            this.rbSingle.Checked = true;
            this.rbSingle.Location = new System.Drawing.Point(8, 7);
            this.rbSingle.Name = "rbSingle";
            this.rbSingle.Size = new System.Drawing.Size(92, 25);
            this.rbSingle.TabIndex = 23;
            this.rbSingle.TabStop = true;
            this.rbSingle.Text = "单次执行";
            this.rbSingle.UseVisualStyleBackColor = true;
            this.rbSingle.CheckedChanged += new System.EventHandler(this.rbSingle_CheckedChanged);
            // 
            // ckWeek0
            // 
            this.ckWeek0.AutoSize = true;
            this.ckWeek0.Location = new System.Drawing.Point(477, 46);
            this.ckWeek0.Name = "ckWeek0";
            this.ckWeek0.Size = new System.Drawing.Size(61, 25);
            this.ckWeek0.TabIndex = 25;
            this.ckWeek0.Text = "周日";
            this.ckWeek0.UseVisualStyleBackColor = true;
            this.ckWeek0.Visible = false;
            this.ckWeek0.CheckedChanged += new System.EventHandler(this.ckWeek1_CheckedChanged);
            // 
            // ckWeek6
            // 
            this.ckWeek6.AutoSize = true;
            this.ckWeek6.Location = new System.Drawing.Point(410, 46);
            this.ckWeek6.Name = "ckWeek6";
            this.ckWeek6.Size = new System.Drawing.Size(61, 25);
            this.ckWeek6.TabIndex = 25;
            this.ckWeek6.Text = "周六";
            this.ckWeek6.UseVisualStyleBackColor = true;
            this.ckWeek6.Visible = false;
            this.ckWeek6.CheckedChanged += new System.EventHandler(this.ckWeek1_CheckedChanged);
            // 
            // pSwitchingValue
            // 
            this.pSwitchingValue.Controls.Add(this.ckNSignal);
            this.pSwitchingValue.Controls.Add(this.ckYSignal);
            this.pSwitchingValue.Controls.Add(this.cbSwitching);
            this.pSwitchingValue.Controls.Add(this.lblSwitching);
            this.pSwitchingValue.Location = new System.Drawing.Point(16, 49);
            this.pSwitchingValue.Name = "pSwitchingValue";
            this.pSwitchingValue.Size = new System.Drawing.Size(578, 74);
            this.pSwitchingValue.TabIndex = 56;
            this.pSwitchingValue.Visible = false;
            // 
            // ckNSignal
            // 
            this.ckNSignal.AutoSize = true;
            this.ckNSignal.Location = new System.Drawing.Point(300, 7);
            this.ckNSignal.Name = "ckNSignal";
            this.ckNSignal.Size = new System.Drawing.Size(77, 25);
            this.ckNSignal.TabIndex = 27;
            this.ckNSignal.Text = "无信号";
            this.ckNSignal.UseVisualStyleBackColor = true;
            this.ckNSignal.Click += new System.EventHandler(this.ckNSignal_Click);
            // 
            // ckYSignal
            // 
            this.ckYSignal.AutoSize = true;
            this.ckYSignal.Location = new System.Drawing.Point(217, 7);
            this.ckYSignal.Name = "ckYSignal";
            this.ckYSignal.Size = new System.Drawing.Size(77, 25);
            this.ckYSignal.TabIndex = 27;
            this.ckYSignal.Text = "有信号";
            this.ckYSignal.UseVisualStyleBackColor = true;
            this.ckYSignal.Click += new System.EventHandler(this.ckYSignal_Click);
            // 
            // cbSwitching
            // 
            this.cbSwitching.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSwitching.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cbSwitching.FormattingEnabled = true;
            this.cbSwitching.Location = new System.Drawing.Point(96, 5);
            this.cbSwitching.Name = "cbSwitching";
            this.cbSwitching.Size = new System.Drawing.Size(103, 29);
            this.cbSwitching.TabIndex = 26;
            // 
            // lblSwitching
            // 
            this.lblSwitching.AutoSize = true;
            this.lblSwitching.Location = new System.Drawing.Point(5, 8);
            this.lblSwitching.Name = "lblSwitching";
            this.lblSwitching.Size = new System.Drawing.Size(74, 21);
            this.lblSwitching.TabIndex = 25;
            this.lblSwitching.Text = "选择通道";
            // 
            // ckTimingControl
            // 
            this.ckTimingControl.AutoSize = true;
            this.ckTimingControl.Location = new System.Drawing.Point(25, 13);
            this.ckTimingControl.Name = "ckTimingControl";
            this.ckTimingControl.Size = new System.Drawing.Size(93, 25);
            this.ckTimingControl.TabIndex = 53;
            this.ckTimingControl.Text = "定时控制";
            this.ckTimingControl.UseVisualStyleBackColor = true;
            this.ckTimingControl.CheckedChanged += new System.EventHandler(this.ckTimingControl_CheckedChanged);
            // 
            // ckSwitchingValue
            // 
            this.ckSwitchingValue.AutoSize = true;
            this.ckSwitchingValue.Location = new System.Drawing.Point(124, 13);
            this.ckSwitchingValue.Name = "ckSwitchingValue";
            this.ckSwitchingValue.Size = new System.Drawing.Size(109, 25);
            this.ckSwitchingValue.TabIndex = 54;
            this.ckSwitchingValue.Text = "开关量控制";
            this.ckSwitchingValue.UseVisualStyleBackColor = true;
            this.ckSwitchingValue.CheckedChanged += new System.EventHandler(this.ckSwitchingValue_CheckedChanged);
            // 
            // ptop
            // 
            this.ptop.Controls.Add(this.btnClose);
            this.ptop.Controls.Add(this.label1);
            this.ptop.Dock = System.Windows.Forms.DockStyle.Top;
            this.ptop.Location = new System.Drawing.Point(0, 0);
            this.ptop.Name = "ptop";
            this.ptop.Size = new System.Drawing.Size(605, 50);
            this.ptop.TabIndex = 1;
            this.ptop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ptop_MouseDown);
            this.ptop.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ptop_MouseMove);
            this.ptop.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ptop_MouseUp);
            // 
            // btnClose
            // 
            this.btnClose.Image = global::WinFormConfigSoft.Properties.Resources.btn_close1;
            this.btnClose.Location = new System.Drawing.Point(560, 8);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(34, 31);
            this.btnClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnClose.TabIndex = 32;
            this.btnClose.TabStop = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(11, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 28);
            this.label1.TabIndex = 0;
            this.label1.Text = "新增条件";
            // 
            // ckPowerOn
            // 
            this.ckPowerOn.AutoSize = true;
            this.ckPowerOn.Location = new System.Drawing.Point(239, 13);
            this.ckPowerOn.Name = "ckPowerOn";
            this.ckPowerOn.Size = new System.Drawing.Size(141, 25);
            this.ckPowerOn.TabIndex = 54;
            this.ckPowerOn.Text = "设备上电或重启";
            this.ckPowerOn.UseVisualStyleBackColor = true;
            this.ckPowerOn.CheckedChanged += new System.EventHandler(this.ckPowerOn_CheckedChanged);
            // 
            // btnConfirm
            // 
            this.btnConfirm.EnterBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(149)))), ((int)(((byte)(255)))));
            this.btnConfirm.EnterForeColor = System.Drawing.Color.White;
            this.btnConfirm.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnConfirm.FlatAppearance.BorderSize = 0;
            this.btnConfirm.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnConfirm.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnConfirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfirm.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnConfirm.HoverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(128)))), ((int)(((byte)(237)))));
            this.btnConfirm.HoverForeColor = System.Drawing.Color.White;
            this.btnConfirm.Location = new System.Drawing.Point(243, 132);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.PressBackColor = System.Drawing.Color.DodgerBlue;
            this.btnConfirm.PressForeColor = System.Drawing.Color.White;
            this.btnConfirm.Radius = 10;
            this.btnConfirm.Size = new System.Drawing.Size(101, 37);
            this.btnConfirm.TabIndex = 58;
            this.btnConfirm.Text = "确定";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // FrmAddCondition
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(607, 229);
            this.Controls.Add(this.pMain);
            this.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "FrmAddCondition";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "语音播报";
            this.Load += new System.EventHandler(this.FrmAddCondition_Load);
            this.pMain.ResumeLayout(false);
            this.pbody.ResumeLayout(false);
            this.pbody.PerformLayout();
            this.pTimingControl.ResumeLayout(false);
            this.pTimingControl.PerformLayout();
            this.pSwitchingValue.ResumeLayout(false);
            this.pSwitchingValue.PerformLayout();
            this.ptop.ResumeLayout(false);
            this.ptop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pMain;

        private System.Windows.Forms.Label label1;

        private System.Windows.Forms.Panel ptop;

        private System.Windows.Forms.PictureBox btnClose;

        private System.Windows.Forms.Panel pbody;

        /// <summary>
        /// This panel holds the timed controls and has the same location and size as
        /// pSwitchingValue. The checkbox handlers show at most one of the two.
        /// </summary>
        private System.Windows.Forms.Panel pTimingControl;

        private System.Windows.Forms.CheckBox ckWeek5;

        private System.Windows.Forms.CheckBox ckWeek4;

        private System.Windows.Forms.CheckBox ckWeek3;

        private System.Windows.Forms.CheckBox ckWeek2;

        private System.Windows.Forms.CheckBox ckAll;

        private System.Windows.Forms.CheckBox ckWeek1;

        /// <summary>
        /// The mode handlers switch this picker between date-and-time display and a time-only
        /// spinner.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dtselector;

        private System.Windows.Forms.RadioButton rbweekly;

        private System.Windows.Forms.RadioButton rbSingle;

        private System.Windows.Forms.CheckBox ckWeek0;

        private System.Windows.Forms.CheckBox ckWeek6;

        private System.Windows.Forms.Panel pSwitchingValue;

        /// <summary>
        /// Items are filled at run time as "DI" plus a 1-based channel number.
        /// </summary>
        private System.Windows.Forms.ComboBox cbSwitching;

        private System.Windows.Forms.Label lblSwitching;

        private System.Windows.Forms.CheckBox ckTimingControl;

        private System.Windows.Forms.CheckBox ckSwitchingValue;

        /// <summary>
        /// The item texts must match the cases in GetWorkingModelId exactly, or the mode field of
        /// the built string is empty.
        /// </summary>
        private System.Windows.Forms.ComboBox cbWorkingMode;

        private System.Windows.Forms.Label label2;

        private RoundButton btnConfirm;

        private System.Windows.Forms.CheckBox ckNSignal;

        private System.Windows.Forms.CheckBox ckYSignal;

        private System.Windows.Forms.Label lblexecTime;

        /// <summary>
        /// Checking this box clears the other two condition types and locks the working mode.
        /// </summary>
        private System.Windows.Forms.CheckBox ckPowerOn;
        #endregion
    }
}
