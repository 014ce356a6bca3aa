using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace MimeTec.Windows.Controls
{
	/// <summary>
	/// LinearGradientLabel 的摘要说明。
	/// </summary>
	public class LinearGradientLabel : Label
	{
		private Container components=null;
		private Color beginColor=Color.White;
		private Color endColor=Color.Navy;
		private LinearGradientMode linearGradientMode =LinearGradientMode.Horizontal;

		public LinearGradientLabel()
		{
			InitializeComponent();
			// ResizeRedraw repaints the whole control on resize, so the gradient stretches to the
			// new size.
			this.SetStyle(ControlStyles.ResizeRedraw,true);
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components!=null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			components=new System.ComponentModel.Container();
		}

		/// <summary>
		/// 渐变起始色
		/// </summary>
		[Description("渐变起始色")]
		public Color BeginColor
		{
			get{return beginColor;}
			set
			{
				beginColor=value;
				// Invalidate repaints so that a new color or direction shows at once.
				Invalidate();
			}
		}

		/// <summary>
		/// 渐变结束色
		/// </summary>
		[Description("渐变结束色")]
		public Color EndColor
		{
			get{return endColor;}
			set
			{
				endColor=value;
				Invalidate();
			}
		}

		/// <summary>
		/// 渐变方向的枚举
		/// </summary>
		[Description("渐变方向的枚举")]
		public LinearGradientMode GradientDirectionMode
		{
			get{return linearGradientMode;}
			set
			{
				linearGradientMode=value;
				Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// The brush spans the whole client area. A zero Width or Height would make
			// LinearGradientBrush throw ArgumentException, so an empty label gets no fill.
			if(Width>0 && Height>0)
			using(LinearGradientBrush brush=new LinearGradientBrush(new Rectangle(0,0,Width,Height),beginColor,endColor,linearGradientMode))
			{
				//使用刷子绘图
				e.Graphics.FillRectangle(brush,new Rectangle(0,0,Width,Height));
			}
			// The base paint runs after the fill, so the label text is drawn on top of the
			// gradient.
			base.OnPaint(e);
		}
	}
}
