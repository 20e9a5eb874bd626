/*
 * Tests three web controls by rendering them to HTML strings and checking fragments of the markup,
 * or by driving their properties and child controls directly. The Render helper is shared by the
 * markup tests, and each test builds its own control, so no state carries between tests.
 * HBDateTime is checked both as rendered markup and through its three child controls.
 * ColumnClickEventItem is checked through the property-grid type converter rather than through
 * HTML.
 */
using System.ComponentModel;
using System.IO;
using System.Text.RegularExpressions;
using System.Web.UI;
using System.Web.UI.WebControls;
using TalviVio;
using Xunit;

namespace TalviVio.Tests
{
    public class ControlTests
    {
        /// <summary>
        /// Gets the markup a page would emit by rendering the control into an in-memory writer,
        /// with no page or request needed.
        /// </summary>
        private static string Render(Control control)
        {
            StringWriter writer = new StringWriter();
            control.RenderControl(new HtmlTextWriter(writer));
            return writer.ToString();
        }

        [Fact]
        public void HBDateTimeDrawsDateBoxAndHourAndMinuteLists()
        {
            HBDateTime picker = new HBDateTime();
            picker.HTCPath = "calendar.htc";
            picker.Hour = "时";
            picker.Min = "分";
            string html = Render(picker);

            Assert.Contains(".dateTimePicker { BEHAVIOR: url(calendar.htc) }", html);
            // Takes the first input tag only, so the read-only and class checks apply to the date
            // box itself.
            string box = Regex.Match(html, "<input[^>]*>").Value;
            Assert.Contains("readonly=\"readonly\"", box);
            Assert.Contains("class=\"dateTimePicker\"", box);
            // Splitting on the two closing select tags gives three pieces: the hour list, then the
            // Hour text followed by the minute list, then the Min text. The StartsWith checks
            // below depend on each label being written right after the preceding list closes.
            string[] lists = Regex.Split(html, "</select>");
            Assert.Equal(3, lists.Length);
            // Options are two-digit, zero-padded values: 24 hours from 00 to 23 and 60 minutes
            // from 00 to 59.
            Assert.Equal(24, Regex.Matches(lists[0], "<option").Count);
            Assert.Equal(60, Regex.Matches(lists[1], "<option").Count);
            Assert.Contains("value=\"00\"", lists[0]);
            Assert.Contains("value=\"09\"", lists[0]);
            Assert.Contains("value=\"23\"", lists[0]);
            Assert.Contains("value=\"05\"", lists[1]);
            Assert.Contains("value=\"59\"", lists[1]);
            Assert.StartsWith("时", lists[1]);
            Assert.StartsWith("分", lists[2]);
        }

        [Fact]
        public void HBDateTimeTextSetsAndFollowsTheLists()
        {
            HBDateTime picker = new HBDateTime();
            picker.Text = "2027-01-05 07:45";
            Assert.Equal("2027-01-05 07:45", picker.Text);
            // Assumes the children are created before rendering, in the order date box, hour list,
            // minute list.
            TextBox date = (TextBox)picker.Controls[0];
            DropDownList hour = (DropDownList)picker.Controls[1];
            DropDownList min = (DropDownList)picker.Controls[2];
            Assert.Equal("2027-01-05", date.Text);
            Assert.Equal("07", hour.SelectedValue);
            Assert.Equal("45", min.SelectedValue);

            // Text is rebuilt from the children, so changing the list selections alone changes it.
            hour.SelectedValue = "18";
            min.SelectedValue = "03";
            Assert.Equal("2027-01-05 18:03", picker.Text);
        }

        [Fact]
        public void HBProcessBarDrawsCurrentValueAndOptionalPercentCell()
        {
            HBProcessBar bar = new HBProcessBar();
            bar.CurrentValue = 45;
            bar.Width = Unit.Pixel(200);
            bar.Height = Unit.Pixel(20);
            bar.Border = "2";
            bar.BorderColors = "#ff0000";
            bar.StartColor = "blue";
            bar.EndColor = "white";
            string html = Render(bar);

            // The double space is part of the emitted attribute string and must match exactly.
            Assert.Contains("height='20px'  border='2' borderColor='#ff0000'", html);
            Assert.Contains("<TD width='200px'>", html);
            Assert.Contains("StartColorStr=blue, EndColorStr=white", html);
            Assert.Contains("width='45%'", html);
            Assert.Contains("<TD align='center'>45%</TD>", html);
            Assert.Contains("<TD width='10'>100%</TD>", html);

            bar.ShowPercent = false;
            // With ShowPercent off, no cell that holds the 100% label is drawn.
            Assert.DoesNotContain("100%", Render(bar));
        }

        [Fact]
        public void ColumnClickEventItemExpandsInPropertyGrid()
        {
            ColumnClickEventItem item = new ColumnClickEventItem();
            Assert.IsType<ExpandableObjectConverter>(TypeDescriptor.GetConverter(item));
            PropertyDescriptorCollection properties = TypeDescriptor.GetConverter(item).GetProperties(item);
            // Exactly three properties must be exposed for the grid to expand the item.
            Assert.Equal(3, properties.Count);

            properties["EnableClick"].SetValue(item, true);
            properties["ClickColumnItem"].SetValue(item, 2);
            properties["RetColumnItem"].SetValue(item, 4);
            Assert.True(item.EnableClick);
            Assert.Equal(2, item.ClickColumnItem);
            Assert.Equal(4, item.RetColumnItem);
        }
    }
}
