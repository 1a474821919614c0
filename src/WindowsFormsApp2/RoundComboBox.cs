/*
 * Makes a ComboBox draw a rounded border whose color follows its state. After the normal paint,
 * WndProc takes the whole-window DC, covers the square corners and the stock border with
 * BackColor, and draws the rounded outline in CurrentBorderColor. Focus and mouse events all call
 * RefreshBorder, which picks the color and invalidates only on a change, so the next WM_PAINT
 * shows it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;

namespace WindowsFormsApp2
{
    /// <summary>
    /// 自定义圆角边框下拉框控件
    /// </summary>
    public class RoundComboBox : ComboBox
    {
        /// <summary>
        /// 当前控件绘制的边框颜色
        /// </summary>
        private Color CurrentBorderColor;

        /// <summary>
        /// 边框颜色
        /// </summary>
        public Color BorderColor { get; set; } = Color.Gray;

        /// <summary>
        /// 鼠标进入时的边框颜色
        /// </summary>
        public Color EnterBorderColor { get; set; } = Color.FromArgb(50, 150, 250);

        /// <summary>
        /// 获得焦点时的边框颜色
        /// </summary>
        public Color FocusBorderColor { get; set; } = Color.FromArgb(62, 123, 250);

        /// <summary>
        /// 边框拐角圆弧半径
        /// </summary>
        public int Radius { get; set; } = 10;

        /// <summary>
        /// 构造方法
        /// </summary>
        public RoundComboBox()
        {
            // Events are wired before the color is set. Changing BorderColor later shows only when
            // RefreshBorder next runs.
            InitializeComponent();
            // 绘制时边框颜色初始化为正常态颜色
            CurrentBorderColor = BorderColor;
        }

        /// <summary>
        /// GetWindowDC covers the whole window, including the non-client border the base control
        /// draws, and each DC it returns must be released with ReleaseDC.
        /// </summary>
        [DllImport("User32.dll")]
        private static extern IntPtr GetWindowDC(IntPtr hWnd);
        [DllImport("User32.dll")]
        private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        /// <summary>
        /// 处理重绘窗口消息
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // WM_PAINT 0x0F 重绘窗口
            if (m.Msg == 0x0F)
            {
                // 先调用基类的WndProc绘制基本内容
                base.WndProc(ref m);

                IntPtr hDC = GetWindowDC(m.HWnd);
                if (hDC != IntPtr.Zero)
                {
                    Graphics g = Graphics.FromHdc(hDC);
                    g.SmoothingMode = SmoothingMode.AntiAlias;

                    // 绘制一个和背景颜色相同的有一定宽度的弧形，用以覆盖非工作区的边框
                    using (var path = this.CreateBorderPath(new Rectangle(0, 0, this.Width - 1, this.Height - 1), this.Radius))
                    using (var pen = new Pen(this.BackColor))
                    using (var brush = new SolidBrush(this.BackColor))
                    {
                        // The path now holds the rounded outline and the full rectangle. Under the
                        // default alternate fill, only points inside exactly one of them are
                        // filled, so only the four corner areas outside the rounding get BackColor
                        // and the inside keeps the base paint.
                        path.AddRectangle(new Rectangle(0, 0, this.Width - 1, this.Height - 1));
                        path.CloseAllFigures();
                        g.DrawPath(pen, path);
                        g.FillPath(brush, path);
                    }

                    // 绘制边框
                    using (var pen = new Pen(CurrentBorderColor))
                    using (var path = CreateBorderPath(new Rectangle(0, 0, this.Width - 1, this.Height - 1), this.Radius))
                        g.DrawPath(pen, path);

                    // The Graphics is disposed before the DC it wraps is released, and both run on
                    // every WM_PAINT so no DC is kept.
                    g.Dispose();
                    ReleaseDC(m.HWnd, hDC);
                }
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// 创建边框绘制路径
        /// </summary>
        private GraphicsPath CreateBorderPath(Rectangle rect, int diameter)
        {
            var path = new GraphicsPath();
            // Radius is passed as the arc's bounding size, so corners curve with half of it. With
            // Width 120, Height 24 and Radius 10, the rectangle is 0..119 by 0..23 and the top
            // edge runs from x=10 to x=109.
            path.AddArc(rect.Left, rect.Top, diameter, diameter, 180, 90);
            path.AddLine(rect.Left + diameter, rect.Top, rect.Right - diameter, rect.Top);
            path.AddArc(rect.Right - diameter, rect.Top, diameter, diameter, 270, 90);
            path.AddLine(rect.Right, rect.Top + diameter, rect.Right, rect.Bottom - diameter);
            path.AddArc(rect.Right - diameter, rect.Bottom - diameter, diameter, diameter, 0, 90);
            path.AddLine(rect.Right - diameter, rect.Bottom, rect.Left + diameter, rect.Bottom);
            path.AddArc(rect.Left, rect.Bottom - diameter, diameter, diameter, 90, 90);
            path.AddLine(rect.Left, rect.Bottom - diameter, rect.Left, rect.Top + diameter);
            path.CloseAllFigures();
            return path;
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            // 事件注册
            this.Enter += OnEntered;
            this.Leave += OnLeft;
            this.MouseEnter += OnMouseEntered;
            this.MouseLeave += OnMouseLeft;
            this.MouseMove += OnMouseMove;

            this.ResumeLayout(false);
        }

        /// <summary>
        /// 刷新边框颜色
        /// </summary>
        private void RefreshBorder()
        {
            Color oldBorderColor = CurrentBorderColor;
            // Focus wins over hover, and hover over normal: a focused box keeps FocusBorderColor
            // while the mouse is over it. Hover is tested against the client area in screen
            // coordinates.
            if (this.Focused) // 有焦点时
                CurrentBorderColor = FocusBorderColor;
            else if (this.RectangleToScreen(this.ClientRectangle).Contains(Control.MousePosition)) // 鼠标进入时
                CurrentBorderColor = EnterBorderColor;
            else // 正常状态
                CurrentBorderColor = BorderColor;
            // 颜色改变时重绘，使新边框颜色显示出来
            if (CurrentBorderColor != oldBorderColor)
                this.Invalidate();
        }

        #region 事件处理
        private void OnMouseEntered(object sender, EventArgs e)
        {
            RefreshBorder();
        }

        private void OnMouseLeft(object sender, EventArgs e)
        {
            RefreshBorder();
        }

        private void OnEntered(object sender, EventArgs e)
        {
            RefreshBorder();
        }

        private void OnLeft(object sender, EventArgs e)
        {
            RefreshBorder();
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            // MouseMove fires often, but RefreshBorder invalidates only when the color actually
            // changes.
            RefreshBorder();
        }
        #endregion
    }
}
