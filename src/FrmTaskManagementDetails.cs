/*
 * Edits one device task as three grids (trigger conditions, a run flow and an end flow), with each
 * row keeping its raw item text in brackets in a hidden message column. InitControlValue splits
 * the incoming task text and hands each item to a Show* parser. A parser either appends a row or,
 * when given a non-empty type, overwrites the row whose index the last CellClick stored. Load
 * points static NetworkRelay hooks at these parsers so code outside the form can add or change
 * rows. Saving joins the hidden columns into AT+AUTOCONT=2 commands, splits them into chunks and
 * sends them over serial when curMac is empty, or over TCP otherwise.
 */
namespace WinFormConfigSoft
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using System.Diagnostics;
    using System.Reflection;
    using static NetworkRelay;

    public partial class FrmTaskManagementDetails : Form
    {
        #region 定义

        /// <summary>
        /// 报文
        /// </summary>
        public string taskMsg = string.Empty;

        /// <summary>
        /// 执行条件
        /// </summary>
        public string execConditions = string.Empty;

        /// <summary>
        /// Task name taken from the loaded task text; it stays empty for a new task. When it is
        /// set, saving first sends AT+AUTOCONT=1 with this name. On the serial path the new chunks
        /// follow only if that reply contains OK.
        /// </summary>
        public string oldName = string.Empty;

        /// <summary>
        /// 运行流程当前行
        /// </summary>
        public int addRunRowIndex = 0;

        /// <summary>
        /// 结束流程当前行
        /// </summary>
        public int addEndRowIndex = 0;

        /// <summary>
        /// 触发条件当前行
        /// </summary>
        public int conditionsCurRowIndex = 0;
        #endregion

        #region 窗体移动
        //设置是否拖动
        private bool isMouse = false;
        //鼠标按下时窗体坐标
        private int originX = 0;
        /// <summary>
        /// Form position captured at the left press on ptop; ptop_MouseMove adds the pointer's
        /// travel since then to it.
        /// </summary>
        private int originY = 0;
        //鼠标按下时鼠标坐标
        private int mouseX = 0;
        private int mouseY = 0;
        #endregion

        /// <summary>
        /// Static, so every instance shares the value passed to the most recent constructor. Empty
        /// selects the serial save path in btnSearch_Click; any other value is matched against the
        /// MAC of entries in FrmMain.LstDviceInfo to pick the TCP target.
        /// </summary>
        public static string curMac = string.Empty;

        /// <summary>
        /// 添加运行流程
        /// </summary>
        private FrmNodeSelection fns = null;

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmTaskManagementDetails(string cMsg, string cCurMac)
        {
            // An empty cMsg means a new task: InitControlValue then returns at once and leaves the
            // designer defaults, a loop count of 1 and empty grids.
            taskMsg = cMsg;
            curMac = cCurMac;
            // Double-buffers the form's own painting, and ResizeRedraw repaints the whole client
            // area when the size changes.
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            UpdateStyles();
            this.InitializeComponent();

            // DataGridView.DoubleBuffered is not public, so it is set through reflection. Only the
            // run-flow grid gets it; the condition and end-flow grids keep their default.
            Type dgvType = this.dgvExecOutPut.GetType();
            PropertyInfo pi = dgvType.GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic);
            pi.SetValue(this.dgvExecOutPut, true, null);
        }

        private void FrmTaskManagementDetails_Load(object sender, EventArgs e)
        {
            // InitControlValue calls the Show* parsers directly with an empty type, so the task's
            // own items are appended without going through the hooks registered below.
            InitControlValue();
            // Each hook is assigned, not added to, so it replaces whatever was registered before;
            // hooks set by a detail form loaded later replace these. Show* hooks append rows, and
            // Modify* hooks overwrite the row at the index that CellClick stored.
            NetworkRelay.ShowExecConditions = new NetworkRelay.ReadDevTasks(ShowExecConditions);
            NetworkRelay.ShowExecOutput = new NetworkRelay.ShowDevTaskInfo(ShowExecOutput);
            NetworkRelay.ModifyExecAction = new NetworkRelay.ShowDevTaskInfo(ModifyExecAction);
            NetworkRelay.ModifyExecConditions = new NetworkRelay.ReadDevTasks(ModifyExecConditions);
            NetworkRelay.ShowDetailsResultMsg = new NetworkRelay.ShowResultMessage(ShowDetailsResultMsg);
        }

        /// <summary>
        /// 修改执行条件回调方法
        /// </summary>
        /// <param name="msg"></param>
        private void ModifyExecConditions(string msg)
        {
            // Invoke runs the grid update on the thread that owns this form, so the hook may be
            // called from another thread.
            this.Invoke(new EventHandler(delegate
            {
                // Order matters: "ST:" also contains "T:", and "RST:" contains "ST:", so each test
                // excludes the longer marker. A message matching none of the three changes
                // nothing. "Modify" sends the parser to the branch that overwrites the row at
                // conditionsCurRowIndex.
                if (msg.Contains("T:") && !msg.Contains("ST:"))
                {
                    ShowTConditions(msg, "Modify");
                }
                else if (msg.Contains("DI:"))
                {
                    ShowDIConditions(msg, "Modify");
                }
                else if (msg.Contains("ST:") && !msg.Contains("RST:"))
                {
                    ShowSTConditions(msg, "Modify");
                }
            }));
        }

        /// <summary>
        /// 修改执行动作回调方法
        /// </summary>
        /// <param name="msg"></param>
        private void ModifyExecAction(string msg, string type)
        {
            // The type argument is not read here. The first matching marker wins, tested as DO:,
            // VO, DY, RST in that order. "Modify" makes the parser overwrite the row at
            // addRunRowIndex or addEndRowIndex, chosen by the flow field of the message.
            this.Invoke(new EventHandler(delegate
            {


                if (msg.Contains("DO:"))
                {
                    ShowDoOutput(msg, "Modify");
                }
                else if (msg.Contains("VO"))
                {
                    ShowVoOutput(msg, "Modify");
                }
                else if (msg.Contains("DY"))
                {
                    ShowDyWait(msg, "Modify");
                }
                else if (msg.Contains("RST"))
                {
                    ShowRSTMode(msg, "Modify");
                }
            }));
        }

        /// <summary>
        /// 显示结果回调方法
        /// </summary>
        /// <param name="msg"></param>
        private void ShowDetailsResultMsg(string msg, string type, CDeviceInfo info)
        {
            this.Invoke(new EventHandler(delegate
            {
                // Both outcomes close the form and refresh the device's task list; only the status
                // text differs. Any reply without OK, an ERROR reply included, counts as failure.
                // info can be null when the serial path found no matching device entry.
                if (msg.Contains("OK"))
                {
                    this.Close();
                    NetworkRelay.ShowIssuedMsg?.Invoke("保存成功！");
                    NetworkRelay.RefreshDevTasks?.Invoke(info);
                }
                else
                {
                    this.Close();
                    NetworkRelay.ShowIssuedMsg?.Invoke("保存失败！");
                    NetworkRelay.RefreshDevTasks?.Invoke(info);
                }
            }));
        }

        /// <summary>
        /// 显示任务后续动作回调方法
        /// </summary>
        /// <param name="msg"></param>
        private void ShowExecOutput(string msg, string type)
        {
            this.Invoke(new EventHandler(delegate
            {
                // Same dispatch as ModifyExecAction but with an empty type, so each message
                // becomes a new row at the end of the grid its flow field selects.
                if (msg.Contains("DO:"))
                {
                    ShowDoOutput(msg, "");
                }
                else if (msg.Contains("VO"))
                {
                    ShowVoOutput(msg, "");
                }
                else if (msg.Contains("DY"))
                {
                    ShowDyWait(msg, "");
                }
                else if (msg.Contains("RST"))
                {
                    ShowRSTMode(msg, "");
                }
            }));
        }

        /// <summary>
        /// 显示重启模式
        /// </summary>
        /// <param name="msg"></param>
        private void ShowRSTMode(string msg, string type)
        {
            // Brackets are removed so msg parses the same whether or not it arrives wrapped in
            // them. Field 0 picks the grid ("0" run flow, anything else end flow) and field 1
            // picks the action ("0" 重启设备, anything else 重启网络). Example: "RST:1,0" splits into
            // ["1","0"] and lands in dgvExecOutPut2 as 重启 / 重启设备, keeping "[RST:1,0]" in cMsg2.
            // With fewer than two fields the code throws IndexOutOfRangeException.
            string[] restatr = msg.Replace("RST:", "").Replace("[", "").Replace("]", "").Split(',');

            if (restatr[0] == "0")
            {
                // An empty type appends a row. Any other type overwrites the row at
                // addRunRowIndex, which the last CellClick on this grid stored.
                if (string.IsNullOrEmpty(type))
                {
                    var win = this.dgvExecOutPut.Rows.Add();
                    this.dgvExecOutPut.Rows[win].Cells["cChannel"].Value = "重启";
                    this.dgvExecOutPut.Rows[win].Cells["cExecCondition"].Value = restatr[0] == "0" ? "运行流程" : "结束流程";
                    this.dgvExecOutPut.Rows[win].Cells["cOutput"].Value = restatr[1] == "0" ? "重启设备" : "重启网络(RJ45/4G/WIFI)";
                    this.dgvExecOutPut.Rows[win].Cells["cInchingDelay"].Value = "-";
                    this.dgvExecOutPut.Rows[win].Cells["cVolume"].Value = "-";
                    this.dgvExecOutPut.Rows[win].Cells["cLoopCount"].Value = "-";
                    this.dgvExecOutPut.Rows[win].Cells["cDelayT"].Value = "-";
                    // btnSearch_Click sends the hidden message column, not the visible cells, so
                    // this value must hold the full item text in brackets.
                    this.dgvExecOutPut.Rows[win].Cells["cMsg"].Value = string.Format("[{0}]", msg);
                }
                else
                {
                    this.dgvExecOutPut.Rows[addRunRowIndex].Cells["cChannel"].Value = "重启";
                    this.dgvExecOutPut.Rows[addRunRowIndex].Cells["cExecCondition"].Value = restatr[0] == "0" ? "运行流程" : "结束流程";
                    this.dgvExecOutPut.Rows[addRunRowIndex].Cells["cOutPut"].Value = restatr[1] == "0" ? "重启设备" : "重启网络(RJ45/4G/WIFI)";
                    this.dgvExecOutPut.Rows[addRunRowIndex].Cells["cInchingDelay"].Value = "-";
                    this.dgvExecOutPut.Rows[addRunRowIndex].Cells["cVolume"].Value = "-";
                    this.dgvExecOutPut.Rows[addRunRowIndex].Cells["cLoopCount"].Value = "-";
                    this.dgvExecOutPut.Rows[addRunRowIndex].Cells["cDelayT"].Value = "-";
                    this.dgvExecOutPut.Rows[addRunRowIndex].Cells["cMsg"].Value = string.Format("[{0}]", msg);
                }

            }
            else
            {
                // End-flow rows follow the run-flow code but use the columns ending in 2 and
                // addEndRowIndex.
                if (string.IsNullOrEmpty(type))
                {
                    var win = this.dgvExecOutPut2.Rows.Add();
                    this.dgvExecOutPut2.Rows[win].Cells["cChannel2"].Value = "重启";
                    this.dgvExecOutPut2.Rows[win].Cells["cExecCondition2"].Value = restatr[0] == "0" ? "运行流程" : "结束流程";
                    this.dgvExecOutPut2.Rows[win].Cells["cOutPut2"].Value = restatr[1] == "0" ? "重启设备" : "重启网络(RJ45/4G/WIFI)";
                    this.dgvExecOutPut2.Rows[win].Cells["cInchingDelay2"].Value = "-";
                    this.dgvExecOutPut2.Rows[win].Cells["cVolume2"].Value = "-";
                    this.dgvExecOutPut2.Rows[win].Cells["cLoopCount2"].Value = "-";
                    this.dgvExecOutPut2.Rows[win].Cells["cDelayT2"].Value = "-";
                    this.dgvExecOutPut2.Rows[win].Cells["cMsg2"].Value = string.Format("[{0}]", msg);
                }
                else
                {
                    this.dgvExecOutPut2.Rows[addEndRowIndex].Cells["cChannel2"].Value = "重启";
                    this.dgvExecOutPut2.Rows[addEndRowIndex].Cells["cExecCondition2"].Value = restatr[0] == "0" ? "运行流程" : "结束流程";
                    this.dgvExecOutPut2.Rows[addEndRowIndex].Cells["cOutPut2"].Value = restatr[1] == "0" ? "重启设备" : "重启网络(RJ45/4G/WIFI)";
                    this.dgvExecOutPut2.Rows[addEndRowIndex].Cells["cInchingDelay2"].Value = "-";
                    this.dgvExecOutPut2.Rows[addEndRowIndex].Cells["cVolume2"].Value = "-";
                    this.dgvExecOutPut2.Rows[addEndRowIndex].Cells["cLoopCount2"].Value = "-";
                    this.dgvExecOutPut2.Rows[addEndRowIndex].Cells["cDelayT2"].Value = "-";
                    this.dgvExecOutPut2.Rows[addEndRowIndex].Cells["cMsg2"].Value = string.Format("[{0}]", msg);
                }

            }
        }

        /// <summary>
        /// 显示延时等待
        /// </summary>
        /// <param name="msg"></param>
        private void ShowDyWait(string msg, string type)
        {
            // Field 0 selects the grid as in ShowRSTMode, and field 1 is the wait, shown with an s
            // suffix. Example: "DY:0,5" adds a run-flow row DY / 延时等待 / 5s, and the inching,
            // volume and loop cells show "-".
            string[] dystatr = msg.Replace("DY:", "").Replace("[", "").Replace("]", "").Split(',');

            if (dystatr[0] == "0")
            {
                if (string.IsNullOrEmpty(type))
                {
                    var win = this.dgvExecOutPut.Rows.Add();
                    this.dgvExecOutPut.Rows[win].Cells["cChannel"].Value = "DY";
                    this.dgvExecOutPut.Rows[win].Cells["cExecCondition"].Value = dystatr[0] == "0" ? "运行流程" : "结束流程";
                    this.dgvExecOutPut.Rows[win].Cells["cOutput"].Value = "延时等待";
                    this.dgvExecOutPut.Rows[win].Cells["cInchingDelay"].Value = "-";
                    this.dgvExecOutPut.Rows[win].Cells["cVolume"].Value = "-";
                    this.dgvExecOutPut.Rows[win].Cells["cLoopCount"].Value = "-";
                    this.dgvExecOutPut.Rows[win].Cells["cDelayT"].Value = dystatr[1] + "s";
                    this.dgvExecOutPut.Rows[win].Cells["cMsg"].Value = string.Format("[{0}]", msg);
                }
                else
                {
                    this.dgvExecOutPut.Rows[addRunRowIndex].Cells["cChannel"].Value = "DY";
                    this.dgvExecOutPut.Rows[addRunRowIndex].Cells["cExecCondition"].Value = dystatr[0] == "0" ? "运行流程" : "结束流程";
                    this.dgvExecOutPut.Rows[addRunRowIndex].Cells["cOutPut"].Value = "延时等待";
                    this.dgvExecOutPut.Rows[addRunRowIndex].Cells["cInchingDelay"].Value = "-";
                    this.dgvExecOutPut.Rows[addRunRowIndex].Cells["cVolume"].Value = "-";
                    this.dgvExecOutPut.Rows[addRunRowIndex].Cells["cLoopCount"].Value = "-";
                    this.dgvExecOutPut.Rows[addRunRowIndex].Cells["cDelayT"].Value = dystatr[1] + "s";
                    this.dgvExecOutPut.Rows[addRunRowIndex].Cells["cMsg"].Value = string.Format("[{0}]", msg);
                }
            }
            else
            {
                if (string.IsNullOrEmpty(type))
                {
                    var win = this.dgvExecOutPut2.Rows.Add();
                    this.dgvExecOutPut2.Rows[win].Cells["cChannel2"].Value = "DY";
                    this.dgvExecOutPut2.Rows[win].Cells["cExecCondition2"].Value = dystatr[0] == "0" ? "运行流程" : "结束流程";
                    this.dgvExecOutPut2.Rows[win].Cells["cOutPut2"].Value = "延时等待";
                    this.dgvExecOutPut2.Rows[win].Cells["cInchingDelay2"].Value = "-";
                    this.dgvExecOutPut2.Rows[win].Cells["cVolume2"].Value = "-";
                    this.dgvExecOutPut2.Rows[win].Cells["cLoopCount2"].Value = "-";
                    this.dgvExecOutPut2.Rows[win].Cells["cDelayT2"].Value = dystatr[1] + "s";
                    this.dgvExecOutPut2.Rows[win].Cells["cMsg2"].Value = string.Format("[{0}]", msg);
                }
                else
                {
                    this.dgvExecOutPut2.Rows[addEndRowIndex].Cells["cChannel2"].Value = "DY";
                    this.dgvExecOutPut2.Rows[addEndRowIndex].Cells["cExecCondition2"].Value = dystatr[0] == "0" ? "运行流程" : "结束流程";
                    this.dgvExecOutPut2.Rows[addEndRowIndex].Cells["cOutPut2"].Value = "延时等待";
                    this.dgvExecOutPut2.Rows[addEndRowIndex].Cells["cInchingDelay2"].Value = "-";
                    this.dgvExecOutPut2.Rows[addEndRowIndex].Cells["cVolume2"].Value = "-";
                    this.dgvExecOutPut2.Rows[addEndRowIndex].Cells["cLoopCount2"].Value = "-";
                    this.dgvExecOutPut2.Rows[addEndRowIndex].Cells["cDelayT2"].Value = dystatr[1] + "s";
                    this.dgvExecOutPut2.Rows[addEndRowIndex].Cells["cMsg2"].Value = string.Format("[{0}]", msg);
                }
            }
        }

        /// <summary>
        /// 显示语音输出
        /// </summary>
        /// <param name="msg"></param>
        private void ShowVoOutput(string msg, string type)
        {
            // Fields: 0 grid, 1 channel appended to VO, 2 file number, 3 volume, 4 loop count, 5
            // delay in seconds. A volume of "0" means stop: output, loop and delay show "-" and
            // volume shows 停止. In that case fields 4 and 5 are never read, so four fields are
            // enough; otherwise six are needed.
            string[] arrVo = msg.Replace("VO:", "").Replace("[", "").Replace("]", "").Split(',');
            if (arrVo[0] == "0")
            {
                if (string.IsNullOrEmpty(type))
                {
                    var win = this.dgvExecOutPut.Rows.Add();
                    this.dgvExecOutPut.Rows[win].Cells["cChannel"].Value = "VO" + arrVo[1];
                    this.dgvExecOutPut.Rows[win].Cells["cExecCondition"].Value = arrVo[0] == "0" ? "运行流程" : "结束流程";
                    string file = string.Empty;
                    // Looks the file name up by number in FrmScheduledTask.fileNameInfos, and no
                    // match leaves the output cell blank. Convert.ToInt32 runs for each entry
                    // compared, so a non-numeric field 2 throws FormatException as soon as the
                    // list has any entry.
                    FileNameInfo fileNameInfo = FrmScheduledTask.fileNameInfos.FirstOrDefault(x => x.Num == Convert.ToInt32(arrVo[2]));
                    if (fileNameInfo != null)
                        file = fileNameInfo.FileName;

                    this.dgvExecOutPut.Rows[win].Cells["cOutput"].Value = arrVo[3] == "0" ? "-" : file;
                    this.dgvExecOutPut.Rows[win].Cells["cInchingDelay"].Value = "-";
                    this.dgvExecOutPut.Rows[win].Cells["cVolume"].Value = arrVo[3] == "0" ? "停止" : arrVo[3];
                    // A loop count of 100000 shows as 无限循环. Example: "VO:0,1,3,20,100000,2" gives
                    // VO1, the file numbered 3, volume 20, 无限循环 and 2s.
                    this.dgvExecOutPut.Rows[win].Cells["cLoopCount"].Value = arrVo[3] == "0" ? "-" : arrVo[4] == "100000" ? "无限循环" : arrVo[4];
                    this.dgvExecOutPut.Rows[win].Cells["cDelayT"].Value = arrVo[3] == "0" ? "-" : arrVo[5] + "s";
                    this.dgvExecOutPut.Rows[win].Cells["cMsg"].Value = string.Format("[{0}]", msg);
                }
                else
                {
                    this.dgvExecOutPut.Rows[addRunRowIndex].Cells["cChannel"].Value = "VO" + arrVo[1];
                    this.dgvExecOutPut.Rows[addRunRowIndex].Cells["cExecCondition"].Value = arrVo[0] == "0" ? "运行流程" : "结束流程";
                    string file = string.Empty;
                    FileNameInfo fileNameInfo = FrmScheduledTask.fileNameInfos.FirstOrDefault(x => x.Num == Convert.ToInt32(arrVo[2]));
                    if (fileNameInfo != null)
                        file = fileNameInfo.FileName;

                    this.dgvExecOutPut.Rows[addRunRowIndex].Cells["cOutput"].Value = arrVo[3] == "0" ? "-" : file;
                    this.dgvExecOutPut.Rows[addRunRowIndex].Cells["cInchingDelay"].Value = "-";
                    this.dgvExecOutPut.Rows[addRunRowIndex].Cells["cVolume"].Value = arrVo[3] == "0" ? "停止" : arrVo[3];
                    this.dgvExecOutPut.Rows[addRunRowIndex].Cells["cLoopCount"].Value = arrVo[3] == "0" ? "-" : arrVo[4] == "100000" ? "无限循环" : arrVo[4];
                    this.dgvExecOutPut.Rows[addRunRowIndex].Cells["cDelayT"].Value = arrVo[3] == "0" ? "-" : arrVo[5] + "s";
                    this.dgvExecOutPut.Rows[addRunRowIndex].Cells["cMsg"].Value = string.Format("[{0}]", msg);
                }

            }
            else
            {
                // Same rules as the run-flow branch, written into the end-flow grid at a new row
                // or at addEndRowIndex.
                if (string.IsNullOrEmpty(type))
                {
                    var win = this.dgvExecOutPut2.Rows.Add();
                    this.dgvExecOutPut2.Rows[win].Cells["cChannel2"].Value = "VO" + arrVo[1];
                    this.dgvExecOutPut2.Rows[win].Cells["cExecCondition2"].Value = arrVo[0] == "0" ? "运行流程" : "结束流程";
                    string file = string.Empty;
                    FileNameInfo fileNameInfo = FrmScheduledTask.fileNameInfos.FirstOrDefault(x => x.Num == Convert.ToInt32(arrVo[2]));
                    if (fileNameInfo != null)
                        file = fileNameInfo.FileName;

                    this.dgvExecOutPut2.Rows[win].Cells["cOutPut2"].Value = arrVo[3] == "0" ? "-" : file;
                    this.dgvExecOutPut2.Rows[win].Cells["cInchingDelay2"].Value = "-";
                    this.dgvExecOutPut2.Rows[win].Cells["cVolume2"].Value = arrVo[3] == "0" ? "停止" : arrVo[3];
                    this.dgvExecOutPut2.Rows[win].Cells["cLoopCount2"].Value = arrVo[3] == "0" ? "-" : arrVo[4] == "100000" ? "无限循环" : arrVo[4];
                    this.dgvExecOutPut2.Rows[win].Cells["cDelayT2"].Value = arrVo[3] == "0" ? "-" : arrVo[5] + "s";
                    this.dgvExecOutPut2.Rows[win].Cells["cMsg2"].Value = string.Format("[{0}]", msg);
                }
                else
                {
                    this.dgvExecOutPut2.Rows[addEndRowIndex].Cells["cChannel2"].Value = "VO" + arrVo[1];
                    this.dgvExecOutPut2.Rows[addEndRowIndex].Cells["cExecCondition2"].Value = arrVo[0] == "0" ? "运行流程" : "结束流程";
                    string file = string.Empty;
                    FileNameInfo fileNameInfo = FrmScheduledTask.fileNameInfos.FirstOrDefault(x => x.Num == Convert.ToInt32(arrVo[2]));
                    if (fileNameInfo != null)
                        file = fileNameInfo.FileName;

                    this.dgvExecOutPut2.Rows[addEndRowIndex].Cells["cOutPut2"].Value = arrVo[3] == "0" ? "-" : file;
                    this.dgvExecOutPut2.Rows[addEndRowIndex].Cells["cInchingDelay2"].Value = "-";
                    this.dgvExecOutPut2.Rows[addEndRowIndex].Cells["cVolume2"].Value = arrVo[3] == "0" ? "停止" : arrVo[3];
                    this.dgvExecOutPut2.Rows[addEndRowIndex].Cells["cLoopCount2"].Value = arrVo[3] == "0" ? "-" : arrVo[4] == "100000" ? "无限循环" : arrVo[4];
                    this.dgvExecOutPut2.Rows[addEndRowIndex].Cells["cDelayT2"].Value = arrVo[3] == "0" ? "-" : arrVo[5] + "s";
                    this.dgvExecOutPut2.Rows[addEndRowIndex].Cells["cMsg2"].Value = string.Format("[{0}]", msg);
                }
            }
        }

        /// <summary>
        /// 显示继电器输出
        /// </summary>
        /// <param name="msg"></param>
        private void ShowDoOutput(string msg, string type)
        {
            // Fields: 0 grid, 1 relay channel appended to DO, 2 action code passed to
            // GetOutAction, 3 time, 5 loop count. Field 4 is not read here, but field 5 is always
            // read, so six fields are needed.
            string[] arrDo = msg.Replace("DO:", "").Replace("[", "").Replace("]", "").Split(',');

            if (arrDo[0] == "0")
            {
                if (string.IsNullOrEmpty(type))
                {
                    var win = this.dgvExecOutPut.Rows.Add();
                    this.dgvExecOutPut.Rows[win].Cells["cChannel"].Value = "DO" + arrDo[1];
                    this.dgvExecOutPut.Rows[win].Cells["cExecCondition"].Value = arrDo[0] == "0" ? "运行流程" : "结束流程";
                    this.dgvExecOutPut.Rows[win].Cells["cOutput"].Value = GetOutAction(arrDo[2]);
                    // Field 3 fills both the inching-delay and delay cells: 100000 shows "-", a
                    // literal "-" is kept as it is, and any other value gets an s suffix.
                    this.dgvExecOutPut.Rows[win].Cells["cInchingDelay"].Value = arrDo[3] == "100000" ? "-" : arrDo[3] != "-" ? arrDo[3] + "s" : arrDo[3];
                    this.dgvExecOutPut.Rows[win].Cells["cVolume"].Value = "-";
                    // The loop sentinel here is 1000000, not the 100000 used by VO items. With
                    // action 6 (循环) it shows 无限循环, and with any other action it shows "-".
                    // Example: "DO:0,2,6,1,0,1000000" gives DO2 / 循环 / 1s / 无限循环.
                    this.dgvExecOutPut.Rows[win].Cells["cLoopCount"].Value = arrDo[2] == "6" ? arrDo[5] == "1000000" ? "无限循环" : arrDo[5] : arrDo[5] == "1000000" ? "-" : arrDo[5];
                    this.dgvExecOutPut.Rows[win].Cells["cDelayT"].Value = arrDo[3] == "100000" ? "-" : arrDo[3] != "-" ? arrDo[3] + "s" : arrDo[3];
                    this.dgvExecOutPut.Rows[win].Cells["cMsg"].Value = string.Format("[{0}]", msg);
                }
                else
                {
                    this.dgvExecOutPut.Rows[addRunRowIndex].Cells["cChannel"].Value = "DO" + arrDo[1];
                    this.dgvExecOutPut.Rows[addRunRowIndex].Cells["cExecCondition"].Value = arrDo[0] == "0" ? "运行流程" : "结束流程";
                    this.dgvExecOutPut.Rows[addRunRowIndex].Cells["cOutput"].Value = GetOutAction(arrDo[2]);
                    this.dgvExecOutPut.Rows[addRunRowIndex].Cells["cInchingDelay"].Value = arrDo[3] == "100000" ? "-" : arrDo[3] != "-" ? arrDo[3] + "s" : arrDo[3];
                    this.dgvExecOutPut.Rows[addRunRowIndex].Cells["cVolume"].Value = "-";
                    this.dgvExecOutPut.Rows[addRunRowIndex].Cells["cLoopCount"].Value = arrDo[2] == "6" ? arrDo[5] == "1000000" ? "无限循环" : arrDo[5] : arrDo[5] == "1000000" ? "-" : arrDo[5];
                    this.dgvExecOutPut.Rows[addRunRowIndex].Cells["cDelayT"].Value = arrDo[3] == "100000" ? "-" : arrDo[3] != "-" ? arrDo[3] + "s" : arrDo[3];
                    this.dgvExecOutPut.Rows[addRunRowIndex].Cells["cMsg"].Value = string.Format("[{0}]", msg);
                }

            }
            else
            {
                // End-flow copy of the run-flow branch, using the columns ending in 2 and
                // addEndRowIndex.
                if (string.IsNullOrEmpty(type))
                {
                    var win = this.dgvExecOutPut2.Rows.Add();
                    this.dgvExecOutPut2.Rows[win].Cells["cChannel2"].Value = "DO" + arrDo[1];
                    this.dgvExecOutPut2.Rows[win].Cells["cExecCondition2"].Value = arrDo[0] == "0" ? "运行流程" : "结束流程";
                    this.dgvExecOutPut2.Rows[win].Cells["cOutPut2"].Value = GetOutAction(arrDo[2]);
                    this.dgvExecOutPut2.Rows[win].Cells["cInchingDelay2"].Value = arrDo[3] == "100000" ? "-" : arrDo[3] != "-" ? arrDo[3] + "s" : arrDo[3];
                    this.dgvExecOutPut2.Rows[win].Cells["cVolume2"].Value = "-";
                    this.dgvExecOutPut2.Rows[win].Cells["cLoopCount2"].Value = arrDo[2] == "6" ? arrDo[5] == "1000000" ? "无限循环" : arrDo[5] : arrDo[5] == "1000000" ? "-" : arrDo[5];
                    this.dgvExecOutPut2.Rows[win].Cells["cDelayT2"].Value = arrDo[3] == "100000" ? "-" : arrDo[3] != "-" ? arrDo[3] + "s" : arrDo[3];
                    this.dgvExecOutPut2.Rows[win].Cells["cMsg2"].Value = string.Format("[{0}]", msg);
                }
                else
                {
                    this.dgvExecOutPut2.Rows[addEndRowIndex].Cells["cChannel2"].Value = "DO" + arrDo[1];
                    this.dgvExecOutPut2.Rows[addEndRowIndex].Cells["cExecCondition2"].Value = arrDo[0] == "0" ? "运行流程" : "结束流程";
                    this.dgvExecOutPut2.Rows[addEndRowIndex].Cells["cOutPut2"].Value = GetOutAction(arrDo[2]);
                    this.dgvExecOutPut2.Rows[addEndRowIndex].Cells["cInchingDelay2"].Value = arrDo[3] == "100000" ? "-" : arrDo[3] != "-" ? arrDo[3] + "s" : arrDo[3];
                    this.dgvExecOutPut2.Rows[addEndRowIndex].Cells["cVolume2"].Value = "-";
                    this.dgvExecOutPut2.Rows[addEndRowIndex].Cells["cLoopCount2"].Value = arrDo[2] == "6" ? arrDo[5] == "1000000" ? "无限循环" : arrDo[5] : arrDo[5] == "1000000" ? "-" : arrDo[5];
                    this.dgvExecOutPut2.Rows[addEndRowIndex].Cells["cDelayT2"].Value = arrDo[3] == "100000" ? "-" : arrDo[3] != "-" ? arrDo[3] + "s" : arrDo[3];
                    this.dgvExecOutPut2.Rows[addEndRowIndex].Cells["cMsg2"].Value = string.Format("[{0}]", msg);
                }
            }
        }

        /// <summary>
        /// 加载执行条件
        /// </summary>
        /// <param name="msg"></param>
        private void ShowExecConditions(string msg)
        {
            // Appending counterpart of ModifyExecConditions, with the same marker tests and an
            // empty type.
            this.Invoke(new EventHandler(delegate
            {
                if (msg.Contains("T:") && !msg.Contains("ST:"))
                {
                    ShowTConditions(msg, "");
                }
                else if (msg.Contains("DI:"))
                {
                    ShowDIConditions(msg, "");
                }
                else if (msg.Contains("ST:") && !msg.Contains("RST:"))
                {
                    ShowSTConditions(msg, "");
                }
            }));
        }

        /// <summary>
        /// 显示上电或重启触发条件
        /// </summary>
        /// <param name="msg"></param>
        public void ShowSTConditions(string msg, string type)
        {
            // ST items carry no condition text, so the trigger cell gets "-" through the shared
            // execConditions buffer. Field 0 is the working mode: codes 3 to 7 map to the same
            // five labels used for T and DI items, and any other code neither adds nor changes a
            // row.
            string[] stconditions = msg.Replace("ST:", "").Replace("[", "").Replace("]", "").Split(',');
            this.execConditions = "-";

            switch (stconditions[0])
            {
                case "3":
                    TimingTriggerCondition("上电或重启触发", "启动任务", this.execConditions, msg, type);
                    break;
                case "4":
                    TimingTriggerCondition("上电或重启触发", "重新启动", this.execConditions, msg, type);
                    break;
                case "5":
                    TimingTriggerCondition("上电或重启触发", "等待停止", this.execConditions, msg, type);
                    break;
                case "6":
                    TimingTriggerCondition("上电或重启触发", "停止任务", this.execConditions, msg, type);
                    break;
                case "7":
                    TimingTriggerCondition("上电或重启触发", "退出任务", this.execConditions, msg, type);
                    break;
            }
            // Reset so the next T or DI item, which appends to the buffer with +=, starts from
            // empty.
            this.execConditions = string.Empty;
        }


        /// <summary>
        /// 初始化控件的值
        /// </summary>
        public void InitControlValue()
        {
            // Empty task text means a new task: the grids stay empty, the loop count stays at the
            // designer's 1 and oldName stays empty, so saving sends no delete first.
            if (string.IsNullOrEmpty(taskMsg))
                return;

            // Splitting on ",[" keeps the commas inside an item together. Example:
            // "+AUTOCONT:Demo,[CYC:3],[DI:3,1,1]" becomes "Demo", "CYC:3]" and "DI:3,1,1]", and
            // the first element is the task name.
            string[] taskMsgArr = this.taskMsg.Replace("+AUTOCONT:", "").Trim().Split(new[] { ",[" }, StringSplitOptions.None);
            this.oldName = taskMsgArr[0];
            this.txtTaskName.Text = taskMsgArr[0];

            for (var i = 0; i < taskMsgArr.Length; i++)
            {
                // Removes the closing brackets, so each parser receives bare text such as
                // "DI:3,1,1" and wraps it in brackets again for the hidden column.
                string msg = taskMsgArr[i].Replace("],", "").Replace("]", "");

                if (msg.Contains("CYC:"))
                {
                    string circtlmsg = msg.Replace("CYC:", "").Replace("]", "");
                    this.txtTaskLoopCount.Text = circtlmsg;

                    // Both 0 and 1000000 tick 无限循环, which disables the box through
                    // ckinfinite_CheckedChanged while leaving the number in it. Saving writes an
                    // infinite loop as 0.
                    if (circtlmsg.Equals("0") || circtlmsg.Equals("1000000"))
                        this.ckinfinite.Checked = true;
                }
                else if (msg.Contains("T:") && !msg.Contains("ST:"))
                {
                    // "ST:" and "RST:" both contain "T:", so they are excluded here. RST items
                    // reach the last branch only because the ST test excludes them as well.
                    ShowTConditions(msg, "");
                }
                else if (msg.Contains("DI:"))
                {
                    ShowDIConditions(msg, "");
                }
                else if (msg.Contains("DO:"))
                {
                    ShowDoOutput(msg, "");
                }
                else if (msg.Contains("VO:"))
                {
                    ShowVoOutput(msg, "");
                }
                else if (msg.Contains("DY:"))
                {
                    ShowDyWait(msg, "");
                }
                else if (msg.Contains("ST:") && !msg.Contains("RST:"))
                {
                    ShowSTConditions(msg, "");
                }
                else if (msg.Contains("RST"))
                {
                    ShowRSTMode(msg, "");
                }
            }
        }

        /// <summary>
        /// 显示定时触发条件
        /// </summary>
        /// <param name="msg"></param>
        public void ShowTConditions(string msg, string type)
        {
            // Fields: 0 working mode, 1 days joined by |, 2 time text, appended as it is. Seven
            // day entries show 每天, a lone "7" adds no day text, and any other list is rendered by
            // NetworkRelay.GetWeek. Example: "T:3,1|2|3|4|5|6|7,08:00" gives 定时触发 / 启动任务 /
            // 每天08:00.
            string[] tconditions = msg.Replace("T:", "").Replace("[", "").Replace("]", "").Split(',');
            string[] week = tconditions[1].Split('|');
            if (week.Length == 7)
            {
                execConditions += "每天";
            }
            else
            {
                if (tconditions[1].Equals("7"))
                {
                    // No weekday text is added; the buffer keeps what it holds, with null turned
                    // into empty.
                    execConditions = execConditions ?? "";
                }
                else
                {
                    execConditions += NetworkRelay.GetWeek(week);
                }

            }
            execConditions += tconditions[2];

            switch (tconditions[0])
            {
                case "3":
                    TimingTriggerCondition("定时触发", "启动任务", this.execConditions, msg, type);
                    break;
                case "4":
                    TimingTriggerCondition("定时触发", "重新启动", this.execConditions, msg, type);
                    break;
                case "5":
                    TimingTriggerCondition("定时触发", "等待停止", this.execConditions, msg, type);
                    break;
                case "6":
                    TimingTriggerCondition("定时触发", "停止任务", this.execConditions, msg, type);
                    break;
                case "7":
                    TimingTriggerCondition("定时触发", "退出任务", this.execConditions, msg, type);
                    break;
            }
            this.execConditions = string.Empty;
        }

        /// <summary>
        /// 显示开关量触发条件
        /// </summary>
        /// <param name="msg"></param>
        private void ShowDIConditions(string msg, string type)
        {
            // Fields: 0 working mode, 1 input number, 2 level ("0" 无信号, anything else 有信号).
            // Example: "DI:4,2,1" gives 开关量触发 / 重新启动 / DI2有信号. The text is appended to
            // execConditions, so the buffer must be empty on entry, which the reset at the end of
            // each condition parser provides.
            string[] diconditions = msg.Replace("DI:", "").Replace("[", "").Replace("]", "").Split(',');
            this.execConditions += "DI" + diconditions[1];
            this.execConditions += diconditions[2] == "0" ? "无信号" : "有信号";

            switch (diconditions[0])
            {
                case "3":
                    TimingTriggerCondition("开关量触发", "启动任务", this.execConditions, msg, type);
                    break;
                case "4":
                    TimingTriggerCondition("开关量触发", "重新启动", this.execConditions, msg, type);
                    break;
                case "5":
                    TimingTriggerCondition("开关量触发", "等待停止", this.execConditions, msg, type);
                    break;
                case "6":
                    TimingTriggerCondition("开关量触发", "停止任务", this.execConditions, msg, type);
                    break;
                case "7":
                    TimingTriggerCondition("开关量触发", "退出任务", this.execConditions, msg, type);
                    break;
            }
            this.execConditions = string.Empty;
        }

        /// <summary>
        /// 显示触发条件
        /// </summary>
        private void TimingTriggerCondition(string triggerConditions, string workingMode, string execConditions, string msg, string type)
        {
            // The execConditions parameter hides the field of the same name, so the cell shows
            // what the caller passed. An empty type appends a row. Otherwise the row at
            // conditionsCurRowIndex, stored by the last CellClick on the condition grid, is
            // overwritten.
            if (string.IsNullOrEmpty(type))
            {
                var win = this.dgvExecConditionsList.Rows.Add();
                this.dgvExecConditionsList.Rows[win].Cells["aMarkerType"].Value = triggerConditions;
                this.dgvExecConditionsList.Rows[win].Cells["aWorkingMode"].Value = workingMode;
                this.dgvExecConditionsList.Rows[win].Cells["aTriggerCondition"].Value = execConditions;
                // aMsg keeps the item text in brackets, and btnSearch_Click sends it back to the
                // device word for word.
                this.dgvExecConditionsList.Rows[win].Cells["aMsg"].Value = string.Format("[{0}]", msg);
            }
            else
            {
                this.dgvExecConditionsList.Rows[conditionsCurRowIndex].Cells["aMarkerType"].Value = triggerConditions;
                this.dgvExecConditionsList.Rows[conditionsCurRowIndex].Cells["aWorkingMode"].Value = workingMode;
                this.dgvExecConditionsList.Rows[conditionsCurRowIndex].Cells["aTriggerCondition"].Value = execConditions;
                this.dgvExecConditionsList.Rows[conditionsCurRowIndex].Cells["aMsg"].Value = string.Format("[{0}]", msg);
            }
        }

        /// <summary>
        /// 获取继电器输出状态
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private string GetOutAction(string val)
        {
            // Codes 0 to 7 map to labels; any other code yields an empty string, so the output
            // cell shows blank.
            string cResult = string.Empty;
            switch (val)
            {
                case "0":
                    cResult = "自锁关";
                    break;
                case "1":
                    cResult = "自锁开";
                    break;
                case "2":
                    cResult = "点动关";
                    break;
                case "3":
                    cResult = "点动开";
                    break;
                case "4":
                    cResult = "互锁延时";
                    break;
                case "5":
                    cResult = "互锁点动";
                    break;
                case "6":
                    cResult = "循环";
                    break;
                case "7":
                    cResult = "翻转";
                    break;
            }
            return cResult;
        }
        #endregion

        #region 事件

        #region 关闭、移动窗体
        private void btnClose_Click(object sender, EventArgs e)
        {
            // The PictureBox Click carries MouseEventArgs when the mouse raises it, and the cast
            // throws InvalidCastException for any other EventArgs. The same cast guards every
            // picture button on this form. Only the left button acts.
            MouseEventArgs mouseEve = (MouseEventArgs)e;

            if (mouseEve.Button != MouseButtons.Left)
            {
                return;
            }
            else
            {
                this.Close();
            }
        }

        private void ptop_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Saves the form's location and the pointer position in the same frame, which is
                // the form location plus the point within ptop.
                this.isMouse = true;
                this.originX = this.Location.X;
                this.originY = this.Location.Y;
                this.mouseX = this.originX + e.X;
                this.mouseY = this.originY + e.Y;
            }
        }

        private void ptop_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.isMouse == true)
            {
                // The offset is the pointer's travel since the press, because e.X plus Location.X
                // is the pointer's current position in that frame. Example: a form at 100 pressed
                // at e.X 10 gives mouseX 110. A move reporting e.X 30 while the form is still at
                // 100 gives an offset of 20 and a new X of 120.
                int offsetX = e.X + this.Location.X - this.mouseX;
                int offsetY = e.Y + this.Location.Y - this.mouseY;
                int newX = this.originX + offsetX;
                int newY = this.originY + offsetY;
                this.Location = new Point(newX, newY);
            }
        }

        private void ptop_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing ends the drag, so pointer moves without a left press leave the form where
            // it is.
            if (isMouse == true)
            {
                isMouse = false;
            }
        }
        #endregion

        /// <summary>
        /// 文本框限制输入数字
        /// </summary>
        private void txtlowerthan_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Swallows every key except backspace (char 8) and digits, so only whole numbers of
            // zero or more can be typed. With MaxLength 7 the box holds at most 9999999.
            if (e.KeyChar != 8 && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
            if (e.KeyChar == '-' && ((TextBox)sender).Text.Length > 1)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// 添加运行流程
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            MouseEventArgs mouseEve = (MouseEventArgs)e;
            if (mouseEve.Button != MouseButtons.Left) return;
            // Opens the node dialog modally with no message and the AddRun tag; this handler adds
            // no row itself.
            fns = new FrmNodeSelection("", "AddRun");
            fns.ShowDialog();
        }

        /// <summary>
        /// 保存到设备
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // A blank name stops the save before any command is built.
            if (string.IsNullOrEmpty(this.txtTaskName.Text))
            {
                MessageBox.Show("任务名称不能为空！", "语音播报");
                return;
            }
            else
            {
                // Reset so that the TCP path below sends the first chunk.
                NetworkRelay.SendCmdIndex = 0;
                // Prefix repeated on every chunk; the delete command further down uses AUTOCONT=1
                // instead.
                string moreTaskMsg = "AT+AUTOCONT=2," + this.txtTaskName.Text + ",";
                string taskCir = "";

                // CYC is written only when the loop box has text, and with 无限循环 ticked it is
                // written as 0 whatever the box holds. An empty box leaves CYC out even when
                // infinite is ticked.
                if (!string.IsNullOrEmpty(this.txtTaskLoopCount.Text))
                {
                    string circtl = ckinfinite.Checked ? "0" : this.txtTaskLoopCount.Text;
                    taskCir = taskCir + "[CYC:" + circtl + "],";
                }

                // Rows are joined in grid order (conditions, then run flow, then end flow), so the
                // up and down buttons set the order the device receives. Each hidden value already
                // has its brackets and gets a trailing comma.
                for (int i = 0; i < this.dgvExecConditionsList.Rows.Count; i++)
                {
                    taskCir += string.Format("{0},", this.dgvExecConditionsList.Rows[i].Cells["aMsg"].Value);
                }
                for (int i = 0; i < this.dgvExecOutPut.Rows.Count; i++)
                {
                    taskCir += string.Format("{0},", this.dgvExecOutPut.Rows[i].Cells["cMsg"].Value);
                }
                for (int i = 0; i < this.dgvExecOutPut2.Rows.Count; i++)
                {
                    taskCir += string.Format("{0},", this.dgvExecOutPut2.Rows[i].Cells["cMsg2"].Value);
                }
                // Drops the comma after the last item. This needs at least one item, so a task with
                // no loop count and three empty tables is not saved.
                if (string.IsNullOrEmpty(taskCir))
                {
                    MessageBox.Show("任务内容不能为空！", "语音播报");
                    return;
                }
                taskCir = (taskCir.Substring(0, taskCir.Length - 1));

                byte[] taskdata;
                // Splitting on ] breaks the text at the end of each item, and every piece but the
                // last gets its ] back. The text ends in ], so the last piece is empty and only
                // triggers the final flush. Example: "[CYC:1],[DI:3,1,1]" splits into "[CYC:1",
                // ",[DI:3,1,1" and "", giving one chunk "AT+AUTOCONT=2,Demo,[CYC:1],[DI:3,1,1]"
                // that then ends in ",[N:1,0]".
                string[] taskMsgArr = taskCir.Split(']');
                string cTaskStr = string.Empty;
                int j = 0;
                // Clears chunks left from an earlier save so the list holds only this task's
                // commands.
                if (NetworkRelay._curSendCmdList.Count > 0)
                    NetworkRelay._curSendCmdList.Clear();

                for (int i = 0; i < taskMsgArr.Length; i++)
                {
                    if (i == taskMsgArr.Length - 1)
                    {
                        cTaskStr += taskMsgArr[i];
                    }
                    else
                    {
                        cTaskStr = cTaskStr + taskMsgArr[i] + "]";
                    }

                    // Size is measured after each item is added, and a chunk is closed once its
                    // converted bytes pass 400 or the last piece is reached.
                    taskdata = MyConvert.StringToByteArray(cTaskStr);
                    if (taskdata.Length > 400 || i + 1 == taskMsgArr.Length)
                    {
                        // Each chunk is the save command prefix, then a run of bracketed items,
                        // then ",[N:total,index]", added below. The first chunk starts with '[' and
                        // keeps the prefix's trailing comma. Later chunks start with the ',' left
                        // over from the split, so the prefix comma is dropped to avoid doubling it.
                        NetworkRelay._curSendCmdList.Add((j > 0 ? moreTaskMsg.Substring(0, moreTaskMsg.Length - 1) : moreTaskMsg) + cTaskStr);
                        j++;
                        cTaskStr = "";
                    }
                }
                // The [N:total,index] tags carry the number of chunks built. A chunk can run past 400
                // bytes, so that can be fewer than the byte count divided by 400, rounded up.
                for (int i = 0; i < j; i++)
                    NetworkRelay._curSendCmdList[i] += string.Format(",[N:{0},{1}]", j, i);
                if (string.IsNullOrEmpty(curMac))
                {
                    CDeviceInfo curDevice = FrmMain.LstSerialDviceInfo.FirstOrDefault(x => x.IP.Equals("255.255.255.255"));

                    // An existing task is deleted by its old name first, and the new chunks go out
                    // only if that reply contains OK. Without OK nothing more happens: no result
                    // is reported and the form stays open.
                    if (!string.IsNullOrEmpty(oldName))
                    {
                        string pMsg = string.Format("AT+AUTOCONT=1,{0}\r\n", oldName);
                        // Commands go out as GB2312 bytes, the same encoding
                        // txtTaskName_TextChanged counts the name limit in.
                        byte[] data = System.Text.Encoding.GetEncoding("GB2312").GetBytes(pMsg);

                        // ManualSend returns text that is checked for OK and ERROR, so each send
                        // finishes before the next one starts.
                        var msg = FrmMain.spd.ManualSend(data);

                        if (msg.Contains("OK"))
                        {
                            // Waits 200 ms between the delete reply and the first chunk.
                            System.Threading.Thread.Sleep(200);
                            for (int i = 0; i < NetworkRelay._curSendCmdList.Count; i++)
                            {
                                data = System.Text.Encoding.GetEncoding("GB2312").GetBytes(NetworkRelay._curSendCmdList[i]);
                                msg = FrmMain.spd.ManualSend(data);

                                // An ERROR on any chunk but the last stops sending and reports
                                // that reply. An ERROR on the last chunk is not caught here but
                                // reaches the final report, where any reply without OK counts as
                                // failure.
                                if (msg.Contains("ERROR") && (i < NetworkRelay._curSendCmdList.Count - 1))
                                {
                                    NetworkRelay.ShowDetailsResultMsg?.Invoke(msg, "Issued", curDevice);
                                    return;
                                }
                            }
                            // Reports the last reply through the ShowDetailsResultMsg hook, which
                            // Load pointed at this form's method; that method closes the form.
                            NetworkRelay.ShowDetailsResultMsg?.Invoke(msg, "Issued", curDevice);
                        }
                    }
                    else
                    {
                        // New task: all chunks are sent straight away, with the same ERROR
                        // handling as above.
                        string msg = string.Empty;
                        for (int i = 0; i < NetworkRelay._curSendCmdList.Count; i++)
                        {
                            byte[] data = System.Text.Encoding.GetEncoding("GB2312").GetBytes(NetworkRelay._curSendCmdList[i]);
                            msg = FrmMain.spd.ManualSend(data);

                            if (msg.Contains("ERROR") && (i < NetworkRelay._curSendCmdList.Count - 1))
                            {
                                NetworkRelay.ShowDetailsResultMsg?.Invoke(msg, "Issued", curDevice);
                                return;
                            }
                        }
                        NetworkRelay.ShowDetailsResultMsg?.Invoke(msg, "Issued", curDevice);
                    }
                }
                else
                {
                    // TCP path: the target is the listed device whose MAC matches. If none
                    // matches, nothing is sent and the form stays open.
                    CDeviceInfo curDevice = FrmMain.LstDviceInfo.FirstOrDefault(x => x.MAC == curMac);

                    if (curDevice != null)
                    {
                        if (!string.IsNullOrEmpty(oldName))
                        {
                            var dMsg = string.Format("AT+AUTOCONT=1,{0}\r\n", oldName);
                            // Only the delete goes out here, tagged DelTasks. The new chunks stay
                            // in _curSendCmdList, with SendCmdIndex at 0.
                            FrmMain.assistant.TcpIp.sendData(curDevice.IP, curDevice.Port, dMsg, "DelTasks", curDevice);
                        }
                        else
                        {
                            // New task: sends the chunk at SendCmdIndex, which is 0 here, tagged
                            // Issued and ended with \r\n. Any further chunks stay queued in
                            // _curSendCmdList.
                            FrmMain.assistant.TcpIp.sendData(curDevice.IP, curDevice.Port, NetworkRelay._curSendCmdList[NetworkRelay.SendCmdIndex] + "\r\n", "Issued", curDevice);
                        }
                    }

                }
            }

        }

        private void ckinfinite_CheckedChanged(object sender, EventArgs e)
        {
            // Disabling the box only blocks typing. Its text stays and still decides whether CYC
            // is written on save.
            if (this.ckinfinite.Checked)
            {
                this.txtTaskLoopCount.Enabled = false;
            }
            else
            {
                this.txtTaskLoopCount.Enabled = true;
            }
        }

        /// <summary>
        /// 增加执行条件
        /// </summary>
        private void btnAddCondition_Click(object sender, EventArgs e)
        {
            MouseEventArgs mouseEve = (MouseEventArgs)e;
            if (mouseEve.Button != MouseButtons.Left) return;
            // Opens the condition dialog modally with no message; nothing in this handler adds a
            // row.
            FrmAddCondition frmCondition = new FrmAddCondition("");
            frmCondition.ShowDialog();
        }

        private void txtTaskName_TextChanged(object sender, EventArgs e)
        {
            // Limits the name to 30 GB2312 bytes, measured after Trim. Example: 20 two-byte
            // characters are 40 bytes, so the text becomes the first 15 characters. A cut that
            // splits a two-byte character leaves whatever the decoder makes of the lone byte.
            byte[] data = Encoding.GetEncoding("GB2312").GetBytes(this.txtTaskName.Text.Trim());
            byte[] currencyArr = new byte[30];
            if (data.Length > 30)
            {
                for (int i = 0; i < 30; i++)
                {
                    currencyArr[i] = data[i];
                }
                // Setting Text raises TextChanged again, so the handler measures the shortened
                // text once more before the caret is moved to the end.
                this.txtTaskName.Text = Encoding.GetEncoding("GB2312").GetString(currencyArr);
                this.txtTaskName.Select(txtTaskName.Text.Length, 0);
            }
        }

        /// <summary>
        /// 运行流程下移
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            MouseEventArgs mouseEve = (MouseEventArgs)e;
            if (mouseEve.Button != MouseButtons.Left) return;

            try
            {
                // Moves the row last clicked, whose index CellClick stored in addRunRowIndex, and
                // the last row cannot move down. Example: with three rows and index 1 the row
                // moves to 2. The next click finds index 2 equal to rows - 1 and stops.
                int rows = this.dgvExecOutPut.Rows.Count;
                if (addRunRowIndex == rows - 1)
                    return;

                DataGridViewRow dataRow = dgvExecOutPut.Rows[this.addRunRowIndex];
                // Remove followed by Insert keeps the same row object, hidden cMsg included, at
                // its new position.
                this.dgvExecOutPut.Rows.Remove(dataRow);
                this.dgvExecOutPut.Rows.Insert(addRunRowIndex + 1, dataRow);

                this.dgvExecOutPut.ClearSelection();
                this.dgvExecOutPut.Rows[addRunRowIndex + 1].Selected = true;
                // Follows the moved row so repeated clicks keep moving it and later Modify updates
                // still reach it.
                this.addRunRowIndex += 1;
            }
            catch (Exception ex)
            {
                // On an empty grid Rows[0] throws; the exception is only printed to the debug
                // output and the grid is left as it is.
                Debug.Print("异常位置：btnDown_Click ---- >>> ，异常信息：{0}", ex.Message);
            }
        }

        /// <summary>
        /// 运行流程上移
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            MouseEventArgs mouseEve = (MouseEventArgs)e;
            if (mouseEve.Button != MouseButtons.Left) return;
            try
            {
                // The first row cannot move up; otherwise this works like btnDown_Click in the
                // other direction.
                if (this.addRunRowIndex == 0)
                    return;

                DataGridViewRow gridViewRow = this.dgvExecOutPut.Rows[this.addRunRowIndex];
                dgvExecOutPut.Rows.Remove(gridViewRow);
                dgvExecOutPut.Rows.Insert(addRunRowIndex - 1, gridViewRow);

                this.dgvExecOutPut.ClearSelection();
                this.dgvExecOutPut.Rows[addRunRowIndex - 1].Selected = true;
                this.addRunRowIndex -= 1;
            }
            catch (Exception ex)
            {
                Debug.Print("异常位置：btnUp_Click ---- >>> ，异常信息：{0}", ex.Message);
            }
        }

        private void dgvExecOutPut_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            int rowIndex = e.RowIndex;
            // Negative indexes come from the header row and are ignored, as are indexes above
            // 99999.
            if (rowIndex > 99999 || rowIndex < 0)
                return;
            // Stored before the column test, so a click on any cell sets the row that the up and
            // down buttons and Modify updates act on.
            this.addRunRowIndex = rowIndex;
            string strColumnName = dgvExecOutPut.Columns[e.ColumnIndex].Name;
            // Read before the column test, so every clickable row needs a value in cMsg; each
            // Show* parser fills it.
            string cResult = this.dgvExecOutPut.Rows[rowIndex].Cells["cMsg"].Value.ToString();

            if ("cDelete".Equals(strColumnName))// 删除
            {
                DialogResult res = MessageBox.Show("是否删除选中的执行动作流程？", "提示：", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (res == DialogResult.No)
                    return;
                this.dgvExecOutPut.Rows.RemoveAt(rowIndex);
            }
            else if ("cEdit".Equals(strColumnName))//修改
            {
                // Passes the row's text, with its brackets, so the dialog opens on the current
                // values. The row index stored above is the one ModifyExecAction overwrites when
                // it is called.
                FrmNodeSelection frm = new FrmNodeSelection(cResult, "AddRun");
                frm.ShowDialog();
            }
        }

        private void dgvExecConditionsList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            int rowIndex = e.RowIndex;
            if (rowIndex > 99999 || rowIndex < 0)
                return;
            // Stored for the overwrite branch of TimingTriggerCondition, which
            // ModifyExecConditions uses.
            this.conditionsCurRowIndex = rowIndex;
            string strColumnName = dgvExecConditionsList.Columns[e.ColumnIndex].Name;
            string entity = this.dgvExecConditionsList.Rows[rowIndex].Cells["aMsg"].Value.ToString();

            if ("aDelete".Equals(strColumnName))// 删除
            {
                DialogResult res = MessageBox.Show("是否删除选中的执行条件？", "提示：", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (res == DialogResult.No)
                    return;
                this.dgvExecConditionsList.Rows.RemoveAt(rowIndex);
            }
            else if ("aEdit".Equals(strColumnName))
            {
                // Opens the condition dialog on this row's text; an update through
                // ModifyExecConditions lands on conditionsCurRowIndex.
                FrmAddCondition frmCondition = new FrmAddCondition(entity);
                frmCondition.ShowDialog();
            }
        }

        private void dgvExecOutPut_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Opens the same editor as the 修改 link. This handler stores no index, so an update
            // relies on addRunRowIndex as CellClick last set it.
            int rowIndex = e.RowIndex;
            if (rowIndex > 99999 || rowIndex < 0)
                return;
            string cResult = this.dgvExecOutPut.Rows[rowIndex].Cells["cMsg"].Value.ToString();
            FrmNodeSelection frm = new FrmNodeSelection(cResult, "AddRun");
            frm.ShowDialog();
        }

        private void dgvExecConditionsList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Same as the 修改 link on the condition grid; an update relies on conditionsCurRowIndex
            // as CellClick last set it.
            int rowIndex = e.RowIndex;
            if (rowIndex > 99999 || rowIndex < 0)
                return;
            string cResult = this.dgvExecConditionsList.Rows[rowIndex].Cells["aMsg"].Value.ToString();
            FrmAddCondition frm = new FrmAddCondition(cResult);
            frm.ShowDialog();
        }

        /// <summary>
        /// 增加结束流程
        /// </summary>
        private void btnAddAction2_Click(object sender, EventArgs e)
        {
            MouseEventArgs mouseEve = (MouseEventArgs)e;
            if (mouseEve.Button != MouseButtons.Left) return;
            // End-flow counterpart of btnAdd_Click, passing the AddEnd tag.
            fns = new FrmNodeSelection("","AddEnd");
            fns.ShowDialog();
        }

        private void dgvExecOutPut2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            int rowIndex = e.RowIndex;
            if (rowIndex > 99999 || rowIndex < 0)
                return;
            // End-flow counterpart of dgvExecOutPut_CellClick. addEndRowIndex feeds btnUp2 and
            // btnDown2 and the Modify overwrite of end-flow rows.
            this.addEndRowIndex = rowIndex;
            string strColumnName = dgvExecOutPut2.Columns[e.ColumnIndex].Name;
            string cResult = this.dgvExecOutPut2.Rows[rowIndex].Cells["cMsg2"].Value.ToString();

            if ("cDelete2".Equals(strColumnName))// 删除
            {
                DialogResult res = MessageBox.Show("是否删除选中的执行动作流程？", "提示：", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (res == DialogResult.No)
                    return;
                this.dgvExecOutPut2.Rows.RemoveAt(rowIndex);
            }
            else if ("cEdit2".Equals(strColumnName))
            {
                FrmNodeSelection frm = new FrmNodeSelection(cResult, "AddEnd");
                frm.ShowDialog();
            }
        }

        private void dgvExecOutPut2_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            int rowIndex = e.RowIndex;
            if (rowIndex > 99999 || rowIndex < 0)
                return;
            // Opens the editor on the end-flow row, relying on addEndRowIndex as CellClick last
            // set it.
            string cResult = this.dgvExecOutPut2.Rows[rowIndex].Cells["cMsg2"].Value.ToString();
            FrmNodeSelection frm = new FrmNodeSelection(cResult, "AddEnd");
            frm.ShowDialog();
        }

        /// <summary>
        /// 结束流程下移
        /// </summary>
        private void btnDown2_Click(object sender, EventArgs e)
        {
            MouseEventArgs mouseEve = (MouseEventArgs)e;
            if (mouseEve.Button != MouseButtons.Left) return;
            try
            {
                // Same rules as btnDown_Click, applied to the end-flow grid and addEndRowIndex.
                int rows = this.dgvExecOutPut2.Rows.Count;
                if (addEndRowIndex == rows - 1)
                    return;
                DataGridViewRow dataRow = this.dgvExecOutPut2.Rows[this.addEndRowIndex];
                this.dgvExecOutPut2.Rows.Remove(dataRow);
                this.dgvExecOutPut2.Rows.Insert(addEndRowIndex + 1, dataRow);

                this.dgvExecOutPut2.ClearSelection();
                this.dgvExecOutPut2.Rows[addEndRowIndex + 1].Selected = true;
                this.addEndRowIndex += 1;
            }
            catch (Exception ex)
            {
                Debug.Print("异常位置：btnDown2_Click ---- >>> ，异常信息：{0}", ex.Message);
            }
        }

        /// <summary>
        /// 结束流程上移
        /// </summary>
        private void btnUp2_Click(object sender, EventArgs e)
        {
            MouseEventArgs mouseEve = (MouseEventArgs)e;
            if (mouseEve.Button != MouseButtons.Left) return;
            try
            {
                // Same rules as btnUp_Click, applied to the end-flow grid and addEndRowIndex.
                if (this.addEndRowIndex == 0)
                    return;
                DataGridViewRow gridViewRow = this.dgvExecOutPut2.Rows[this.addEndRowIndex];
                dgvExecOutPut2.Rows.Remove(gridViewRow);
                dgvExecOutPut2.Rows.Insert(addEndRowIndex - 1, gridViewRow);

                this.dgvExecOutPut2.ClearSelection();
                this.dgvExecOutPut2.Rows[addEndRowIndex - 1].Selected = true;
                this.addEndRowIndex -= 1;
            }
            catch (Exception ex)
            {
                Debug.Print("异常位置：btnUp2_Click ---- >>> ，异常信息：{0}", ex.Message);
            }
        }

        #endregion

    }
}
