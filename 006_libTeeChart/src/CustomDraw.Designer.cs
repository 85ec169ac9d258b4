using System.Drawing;
using System.Windows.Forms;

namespace libTeeChart
{
    public class CustomDraw : UserControl
    {
        private Pen m_Pen;
        private SolidBrush m_Brush;
        private bool m_FillRectangle;
        private System.ComponentModel.IContainer components;
        public CustomDraw()
        {
            InitializeComponent();
            this.m_FillRectangle = false;
            this.m_Pen = new Pen(Color.Gray);
            this.m_Brush = new SolidBrush(this.m_Pen.Color);
        }
        #region Properties
        public bool FillRectangle
        {
            get { return this.m_FillRectangle; }
            set
            {
                if (value != this.m_FillRectangle)
                {
                    m_FillRectangle = value;
                    this.Invalidate();
                }
            }
        }
        public Color Color
        {
            set
            {
                if (this.m_Pen.Color != value)
                {
                    this.m_Pen.Color = value;
                    this.m_Brush.Color = value;
                }
            }
            get { return this.m_Pen.Color; }
        }
        public System.Single PenWidth
        {
            set
            {
                if (value != this.m_Pen.Width)
                {
                    this.m_Pen.Width = value;
                }
            }
            get { return this.m_Pen.Width; }
        }
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;

                // Turn on WS_EX_TRANSPARENT
                createParams.ExStyle |= 0x20;
                return createParams;
            }
        }
        #endregion
        protected override void OnPaintBackground(PaintEventArgs e){}
        protected override void OnPaint(PaintEventArgs e)
        {
            this.UpdateNow(e.Graphics);
        }
        public void MoveWindow(Rectangle rectangle)
        {
            this.Top = rectangle.Top;
            this.Left = rectangle.Left;
            this.Width = rectangle.Width;
            this.Height = rectangle.Height;
            this.Visible = true;
        }
        private void UpdateNow(Graphics graphics)
        {
            // + Calculate rectangle
            int penwidth = (int)this.PenWidth;
            Rectangle rectangle = new Rectangle(0, 0, this.Width - penwidth, this.Height - penwidth);

            if (this.m_FillRectangle == true)
            {
                graphics.FillRectangle(this.m_Brush, rectangle);
            }
            else
            {
                graphics.DrawRectangle(this.m_Pen, rectangle);
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.m_Pen.Dispose();
                this.m_Brush.Dispose();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
