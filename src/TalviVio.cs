/*
 * Builds a web control that combines a read-only date text box with hour and minute drop-down
 * lists, rendered inside a borderless one-row table. The Text property joins the three children
 * into one "yyyy-MM-dd HH:mm" string and splits such a string back into them. Text and Controls
 * both call EnsureChildControls, so the children exist before any value is read or selected,
 * including during the constructor. A second class groups three column-click settings that the
 * designer shows as one expandable property.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System;
using System.Data.SqlClient;
using System.Globalization;
using System.ComponentModel;

namespace TalviVio
{
    [
    ToolboxData("<{0}:HBDateTime runat=server></{0}:HBDateTime>"),
    DefaultProperty("Text")
    ]
    public class HBDateTime : WebControl, INamingContainer
    {
        private string _strText, _strHTCPath;
        private TextBox _textBox;
        private DropDownList _drpHour, _drpMin;


        private string _Hour;

        public string Hour
        {
            get { return _Hour; }
            set { _Hour = value; }
        }
        private string _Min;

        public string Min
        {
            get { return _Min; }
            set { _Min = value; }
        }


        /// <summary>
        /// 系统初始化
        /// </summary>
        /// 
        private string _strAuthor = "Sample Author";
        private string _strTime = DateTime.Now.ToShortDateString();
        public HBDateTime()
        {
            // Going through the Text setter creates the child controls first, so the lists are
            // filled before the current hour and minute are selected.
            Text = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm", DateTimeFormatInfo.InvariantInfo);
            _strAuthor = "Sample Author";
            _strTime = DateTime.Now.ToShortDateString();
        }
        /// <summary>
        /// 开发时间
        /// </summary>
        [
        Bindable(true),
        Category("DevelopTime"),
        DefaultValue(""),
        Description("开发时间")
        ]
        public string DevelopTime
        {
            get { return _strTime; }
        }

        /// <summary>
        /// 作者
        /// </summary>
        [
        Bindable(true),
        Category("Author"),
        Description("作者"),
        DefaultValue("")
        ]
        public string Author
        {
            get { return _strAuthor; }
        }
        /// <summary>
        /// 设置HTC控件的路径
        /// </summary>
        [
            Bindable(true),
            Category("Appearance"),
            Description("设置HTC日期控件的路径"),
            DefaultValue("")
        ]
        public string HTCPath
        {
            get { return _strHTCPath; }
            set { _strHTCPath = value; }
        }


        /// <summary>
        /// 该属性允许你设置日期时间选择控件上的日期时间
        /// </summary>
        [
        Description("获得或设置控件上的时间（格式：2006-10-14 17:15）"),
        Category("Appearance"),
        DefaultValue(""),
        Bindable(true)
        ]
        public string Text
        {
            get
            {
                this.EnsureChildControls();
                // The date, hour and minute are joined with a space and a colon; for example
                // "2006-10-14", "17" and "05" give "2006-10-14 17:05". Only the date part is
                // trimmed.
                _strText = _textBox.Text.Trim() + " " + this._drpHour.SelectedValue + ":" + this._drpMin.SelectedValue;
                return _strText;
            }
            set
            {
                this.EnsureChildControls();
                string strText;
                // Convert.ToDateTime throws on an unparsable string. Reformatting fixes the
                // offsets used below: characters 0–9 hold the date, 11–12 the hour and 14–15 the
                // minute, as in "2006-10-14 17:15".
                strText = Convert.ToDateTime(value).ToString("yyyy-MM-dd HH:mm", DateTimeFormatInfo.InvariantInfo);
                _textBox.Text = strText.Substring(0, 10);
                // The reformatted hour is always two digits from 00 to 23, so it matches one of
                // the zero-padded list values.
                _drpHour.SelectedIndex = _drpHour.Items.IndexOf(_drpHour.Items.FindByValue(strText.Substring(11, 2)));

                _drpMin.SelectedIndex = _drpMin.Items.IndexOf(_drpMin.Items.FindByValue(strText.Substring(14, 2)));
            }
        }
        /// <summary>
        /// 确保子控件被创建
        /// </summary>
        public override ControlCollection Controls
        {
            get
            {
                // Creating the children before returning the collection means callers never see it
                // empty just because CreateChildControls has not yet run.
                this.EnsureChildControls();
                return base.Controls;
            }
        }

        /// <summary>
        /// 创建时间组件中的各个控件
        /// </summary>
        protected override void CreateChildControls()
        {
            this.Controls.Clear();
            _textBox = new TextBox();
            _textBox.Attributes["readonly"] = "readonly";
            _textBox.CssClass = "dateTimePicker";
            _textBox.Width = System.Web.UI.WebControls.Unit.Pixel(80);

            _drpHour = new DropDownList();
            // Hours below 10 get a leading zero, so 7 becomes "07". This matches the two-digit
            // "HH" the Text setter looks up.
            for (int i = 0; i < 24; i++)
                if (i < 10)
                    _drpHour.Items.Add("0" + i.ToString());
                else
                    _drpHour.Items.Add(i.ToString());

            _drpMin = new DropDownList();
            // Minutes are padded the same way, giving 60 items from "00" to "59" that match the
            // setter's "mm" substring.
            for (int i = 0; i < 60; i++)
                if (i < 10)
                    _drpMin.Items.Add("0" + i.ToString());
                else
                    _drpMin.Items.Add(i.ToString());

            this.Controls.Add(_textBox);
            this.Controls.Add(_drpHour);
            this.Controls.Add(_drpMin);
        }

        /// <summary>
        /// 输出HTML
        /// </summary>
        protected override void Render(HtmlTextWriter output)
        {
            // The style block is written on every render. It binds the HTC path as the behavior of
            // the dateTimePicker class, which CreateChildControls assigns to the text box.
            output.Write("<style>BODY { }TABLE { FONT-SIZE: 12px }.dateTimePicker { BEHAVIOR: url(" + _strHTCPath + ") }</style>");

            output.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0px");
            output.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0px");
            output.AddAttribute(HtmlTextWriterAttribute.Border, "0px");
            output.RenderBeginTag(HtmlTextWriterTag.Table);

            output.RenderBeginTag(HtmlTextWriterTag.Tr);

            output.RenderBeginTag(HtmlTextWriterTag.Td);
            _textBox.RenderControl(output);
            output.RenderEndTag();

            output.RenderBeginTag(HtmlTextWriterTag.Td);
            this._drpHour.RenderControl(output);
            // The Hour and Min strings are written as plain text right after their lists, inside
            // the same cell.
            output.Write(_Hour);
            output.RenderEndTag();

            output.RenderBeginTag(HtmlTextWriterTag.Td);
            this._drpMin.RenderControl(output);
            output.Write(_Min);
            output.RenderEndTag();
            // These two end tags close the row and then the table opened above.
            output.RenderEndTag();
            output.RenderEndTag();
        }

    }

    [
    TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))
    ]
    public class ColumnClickEventItem
    {
        /// <summary>
        /// Clicking is off by default, and both column indexes start at 0.
        /// </summary>
        private bool _EnableClick = false;
        private int _ClickColumnItem;
        private int _RetColumnItem;
        /// <summary>
        /// NotifyParentProperty tells the designer that a change here also changes the parent
        /// property that holds this object.
        /// </summary>
        [NotifyParentProperty(true)]
        [DescriptionAttribute("是否启用单击列事件")]
        public bool EnableClick
        {
            set { _EnableClick = value; }
            get { return _EnableClick; }
        }
        [DescriptionAttribute("被单击的列 "), NotifyParentProperty(true)]
        public int ClickColumnItem
        {
            set { _ClickColumnItem = value; }
            get { return _ClickColumnItem; }
        }
        [NotifyParentProperty(true)]
        [DescriptionAttribute("单击时返回哪列的值")]
        public int RetColumnItem
        {
            set { _RetColumnItem = value; }
            get { return _RetColumnItem; }
        }
    }
}
