/*
 * Renders a web control as a horizontal progress bar made from nested HTML tables. The properties
 * only store values in fields, and Render reads them all when it writes the markup, so changes
 * show on the next render. The outer table carries the border and height. A middle table spans the
 * control's Width. The innermost table is CurrentValue percent wide, with a gradient filter and
 * the value printed in its centre. An optional cell after the bar shows the fixed label "100%".
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.ComponentModel.Design.Serialization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Security.Permissions;
using System.Web.SessionState;
namespace TalviVio
{
    [
		DefaultProperty("Text"),
		ToolboxData("<{0}:HBProcessBar runat=server></{0}:HBProcessBar>")
	]
    public class HBProcessBar : System.Web.UI.WebControls.WebControl 
    {

        /// <summary>
        /// The percentage the bar shows. Render writes it as given into the inner table's width and
        /// caption, so 40 gives width='40%' and the text "40%".
        /// </summary>
        private int _iCurrentValue;
		[
	    Category("HBProcessBar"),
		Bindable(true),
		DefaultValue(""),
		Description("当前进度值")
		]
        public int CurrentValue
        {
            get
            {
                return _iCurrentValue;
            }
            set
            {
                _iCurrentValue = value;
            }
        }

        public override Unit Width
        {
            get
            {
                return base.Width;
            }
            set
            {
                base.Width = value;
            }
        }   
        public override Unit Height
        {
            get
            {
                return base.Height;
            }
            set
            {
                base.Height = value;
            }
        }      

        /// <summary>
        /// Starts the bar empty, so it renders as 0%.
        /// </summary>
        public HBProcessBar()
        {
            _iCurrentValue=0;
        }
		/// <summary>
		/// When true, Render adds a narrow cell with the fixed text "100%" after the bar to mark
		/// where it ends.
		/// </summary>
		private bool _ShowPercent =true;
        [
	    Category("HBProcessBar"),
		Bindable(true),
        DefaultValue(""),
		Description("是否显示100%")
		]
		public bool ShowPercent
		{
			get
			{
				return _ShowPercent;
			}
			set
			{
				_ShowPercent =value;
			}
		}
		/// <summary>
		/// Written unchanged into the outer table's borderColor attribute.
		/// </summary>
		private string _borderColor ="#003300";

		[
	    Category("HBProcessBar"),
		Bindable(true),
        DefaultValue(""),
		Description("边框颜色")
		]
		public string BorderColors
		{
			get
			{
				return _borderColor;
			}
			set
			{
				_borderColor =value;
			}
		}
		/// <summary>
		/// Written unchanged into the outer table's border attribute.
		/// </summary>
		private string _border="1";
		[
	    Category("HBProcessBar"),
		Bindable(true),
        DefaultValue(""),
		Description("边框大小")
		]
		public string Border
		{
			get
			{
				return _border;
			}
			set
			{
				_border =value;
			}
		}
		/// <summary>
		/// StartColor and EndColor become the StartColorStr and EndColorStr of the filled part's
		/// gradient filter. GradientType=0 runs the gradient from top to bottom.
		/// </summary>
		private string _StartColor="green";
		[
	    Category("HBProcessBar"),
		Bindable(true),
        DefaultValue(""),
		Description("渐变开始颜色")
		]
		public string StartColor
		{
			get
			{
				return _StartColor;
			}
			set
			{
				_StartColor =value;
			}
		}

		private string _EndColor="GhostWhite";
        [
	    Category("HBProcessBar"),
		Bindable(true),
        DefaultValue(""),
		Description("渐变结束颜色")
		]
		public string EndColor
		{
			get
			{
				return _EndColor;
			}
			set
			{
				_EndColor =value;
			}
		}

        /// <summary>
        /// The percentage width of the innermost table is measured against the middle table, which
        /// takes the full Width. Height is repeated at each level so the filled part fills the
        /// frame vertically.
        /// </summary>
        protected override void Render(HtmlTextWriter output)
        {
            output.Write("<TABLE  cellSpacing='0' cellPadding='0'  height='" + this.Height + "'  border='" + _border + "' borderColor='" + _borderColor + "'>");
            output.Write("<TR>");
            output.Write("<TD width='" + this.Width.ToString() + "'>");

            output.Write("<TABLE  cellSpacing='0' cellPadding='0' width='" + this.Width + "' border='0' height='" + this.Height.ToString() + "' " +
                ">");
            output.Write("<TR>");
            output.Write("<TD>");

            output.Write("<TABLE style='FILTER:progid:DXImageTransform.Microsoft.Gradient(GradientType=0, StartColorStr=" + _StartColor + ", EndColorStr=" + _EndColor
                 + ")' cellSpacing='0' cellPadding='0' width='" + _iCurrentValue.ToString() + "%' border='0' height='" + this.Height.ToString() + "' bgColor='red'>");
            output.Write("<TR><TD align='center'>" + _iCurrentValue.ToString() + "%</TD></TR>");
            output.Write("</TABLE>");
            output.Write("</TD>");
            output.Write("</TR>");
            output.Write("</TABLE>");
            output.Write("</TD>");
            // This cell is outside the bordered bar table, so the label sits beside the bar and
            // not inside it.
            if (_ShowPercent == true)
            {
                output.Write("<TD width='10'>");
                output.Write("100%");
                output.Write("</TD>");
            }
          
            output.Write("</TR>");
            output.Write("</TABLE>");
        
          




        }


    }
}
