<%@ Page Language="C#" %>
<%@ Register TagPrefix="mt" Namespace="MimeTec.Web" Assembly="MimeTec" %>
<script runat="server">
	void Page_Load(object sender, EventArgs e)
	{
		// The tree keeps no nodes in ViewState, so they are added on every request.
		MimeTec.Web.TreeNode fruit = new MimeTec.Web.TreeNode("Fruit", "1");
		fruit.Nodes.Add(new MimeTec.Web.TreeNode("Apple", "11"));
		fruit.Nodes.Add(new MimeTec.Web.TreeNode("Pear", "12"));
		MimeTec.Web.TreeNode tools = new MimeTec.Web.TreeNode("Tools", "2");
		tools.Nodes.Add(new MimeTec.Web.TreeNode("Hammer", "21"));
		Tree.Nodes.Add(fruit);
		Tree.Nodes.Add(tools);
		Tree.Nodes.Add(new MimeTec.Web.TreeNode("Other", "3"));
	}

	void Tree_AfterSelected(object sender, MimeTec.Web.AfterSelectedEventArgs e)
	{
		Selected.Text = e.NewSelectedValue;
	}
</script>
<html>
<body>
<form runat="server">
<mt:TreeView id="Tree" runat="server" ExpandImage="minus.svg" CollapseImage="plus.svg" EmptyImage="leaf.svg" OnAfterSelected="Tree_AfterSelected" />
Selected: <asp:Label id="Selected" runat="server" />
</form>
</body>
</html>
