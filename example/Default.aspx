<%@ Page Language="C#" %>
<%@ Register TagPrefix="hb" Namespace="TalviVio" Assembly="TalviVio" %>
<script runat="server">
    void Submit_Click(object sender, EventArgs e)
    {
        Picked.Text = DateTime1.Text;
        Bar.CurrentValue = int.Parse(Percent.Text);
    }
</script>
<html>
<head><meta charset="utf-8" /></head>
<body>
    <form runat="server">
        <hb:HBDateTime ID="DateTime1" runat="server" HTCPath="calendar.htc" Hour="时" Min="分" />
        <asp:TextBox ID="Percent" runat="server" Text="30" />
        <asp:Button ID="Submit" runat="server" Text="OK" OnClick="Submit_Click" />
        <asp:Label ID="Picked" runat="server" />
        <hb:HBProcessBar ID="Bar" runat="server" Width="300px" Height="20px" CurrentValue="30" />
    </form>
</body>
</html>
