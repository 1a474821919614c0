/*
 * A Button that paints itself as a filled rounded rectangle with centred single-line text. The
 * mouse handlers registered in InitializeComponent switch between the enter, hover, press and
 * normal colour pairs by calling SetColors. SetColors stores the pair and invalidates the control,
 * and OnPaint then draws with it. An empty stored colour means "use the normal
 * BackColor/ForeColor", which is how leaving the button restores its normal look.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WinFormConfigSoft
{
    /// <summary>
    /// 自定义的圆角按钮
    /// </summary>
    public class RoundButton : Button
    {
        /// <summary>
        /// 当前绘制的背景色，为空时按正常态的BackColor绘制
        /// </summary>
        private Color CurrentBackColor = Color.Empty;

        /// <summary>
        /// 当前绘制的前景色，为空时按正常态的ForeColor绘制
        /// </summary>
        private Color CurrentForeColor = Color.Empty;

        /// <summary>
        /// 鼠标进入时的背景色
        /// </summary>
        public Color EnterBackColor { get; set; } = Color.FromArgb(56, 149, 255);

        /// <summary>
        /// 鼠标进入时的前景色
        /// </summary>
        public Color EnterForeColor { get; set; } = Color.White;

        /// <summary>
        /// 鼠标悬停时的背景色
        /// </summary>
        public Color HoverBackColor { get; set; } = Color.FromArgb(47, 128, 237);

        /// <summary>
        /// 鼠标悬停时的前景色
        /// </summary>
        public Color HoverForeColor { get; set; } = Color.White;

        /// <summary>
        /// 鼠标按下时的背景色
        /// </summary>
        public Color PressBackColor { get; set; } = Color.DodgerBlue;

        /// <summary>
        /// 鼠标按下时的前景色
        /// </summary>
        public Color PressForeColor { get; set; } = Color.White;

        /// <summary>
        /// 拐角圆弧半径
        /// </summary>
        public int Radius { get; set; } = 10;

        /// <summary>
        /// 构造方法
        /// </summary>
        public RoundButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 绘制圆角按钮
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            // 先用父控件背景色填充，再绘制圆角面
            Color parentColor = Parent != null ? Parent.BackColor : SystemColors.Control;
            // Clearing with the parent's colour first makes the corners outside the rounded path
            // blend into whatever the button sits on.
            g.Clear(parentColor);
            // The rectangle is one pixel smaller than the control so the right and bottom edges
            // stay inside the client area. For a 100×30 button the path spans 0..99 by 0..29, and
            // with the default Radius of 10 the top-right arc box starts at x = 89.
            using (GraphicsPath path = CreateRoundPath(new Rectangle(0, 0, Width - 1, Height - 1), Radius))
            using (SolidBrush brush = new SolidBrush(CurrentBackColor.IsEmpty ? BackColor : CurrentBackColor))
            {
                g.FillPath(brush, path);
            }

            // The text is centred over the whole client rectangle, not the path, and SingleLine
            // keeps long captions from wrapping.
            TextRenderer.DrawText(g, Text, Font, ClientRectangle, CurrentForeColor.IsEmpty ? ForeColor : CurrentForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
        }

        /// <summary>
        /// 创建圆角路径
        /// </summary>
        private GraphicsPath CreateRoundPath(Rectangle rect, int diameter)
        {
            var path = new GraphicsPath();
            // A zero or negative value gives plain square corners instead of degenerate arcs.
            if (diameter <= 0)
            {
                path.AddRectangle(rect);
                return path;
            }
            // The arcs go clockwise from the top-left corner, each turning 90 degrees. The value
            // received is used as the width and height of each corner's bounding square.
            path.AddArc(rect.Left, rect.Top, diameter, diameter, 180, 90);
            path.AddArc(rect.Right - diameter, rect.Top, diameter, diameter, 270, 90);
            path.AddArc(rect.Right - diameter, rect.Bottom - diameter, diameter, diameter, 0, 90);
            path.AddArc(rect.Left, rect.Bottom - diameter, diameter, diameter, 90, 90);
            // Closing the figure adds the straight edges between the four arcs, which makes the
            // path fillable.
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
            this.MouseEnter += OnMouseEntered;
            this.MouseHover += OnMouseHovered;
            this.MouseLeave += OnMouseLeft;
            this.MouseDown += OnMousePressed;
            this.MouseUp += OnMouseReleased;

            this.ResumeLayout(false);
        }

        /// <summary>
        /// 刷新颜色
        /// </summary>
        private void SetColors(Color back, Color fore)
        {
            CurrentBackColor = back;
            CurrentForeColor = fore;
            // Invalidate makes OnPaint run again, so the new pair is drawn.
            Invalidate();
        }

        #region 事件处理
        private void OnMouseEntered(object sender, EventArgs e)
        {
            // MouseEnter fires as soon as the pointer arrives and MouseHover only after it rests,
            // so the button first shows the enter colours and then the hover colours.
            SetColors(EnterBackColor, EnterForeColor);
        }

        private void OnMouseHovered(object sender, EventArgs e)
        {
            SetColors(HoverBackColor, HoverForeColor);
        }

        private void OnMouseLeft(object sender, EventArgs e)
        {
            // Empty colours make OnPaint fall back to BackColor and ForeColor, which is the normal
            // look.
            SetColors(Color.Empty, Color.Empty);
        }

        private void OnMousePressed(object sender, MouseEventArgs e)
        {
            SetColors(PressBackColor, PressForeColor);
        }

        private void OnMouseReleased(object sender, MouseEventArgs e)
        {
            // Releasing the mouse returns to the hover colours, not the normal ones; only
            // MouseLeave restores the normal look.
            SetColors(HoverBackColor, HoverForeColor);
        }
        #endregion
    }
}
