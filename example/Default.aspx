<%@ Page Language="C#" ValidateRequest="false" %>
<%@ Register TagPrefix="rte" Namespace="CalviLix.WebControls.RTE" Assembly="CalviLix.WebControls.RTE" %>
<script runat="server">
	/// <summary>Shows the editor's Text once it is saved</summary>
	void Save_Click(object sender, EventArgs e)
	{
		Saved.Text = Server.HtmlEncode(Editor.Text);
	}

	/// <summary>Tells that the editor raised its Change event</summary>
	void Editor_Change(object sender, EventArgs e)
	{
		Changed.Text = "The text was changed.";
	}
</script>
<html>
<head>
	<title>RichTextEditor example</title>
	<link rel="stylesheet" type="text/css" href="Styles.css" />
</head>
<body>
	<form id="Form1" runat="server">
		<rte:RichTextEditor id="Editor" runat="server" RTEResourcesUrl="RTE_Resources/" StyleSheetUrl="Styles.css"
			HideEditWebPage="false" OverrideReturnKey="true" OnChange="Editor_Change" />
		<asp:Button id="SaveButton" runat="server" Text="Save" OnClick="Save_Click" />
		<pre id="SavedText" style="background-color:rgb(<%= Editor.BackGroundColor.R %>,<%= Editor.BackGroundColor.G %>,<%= Editor.BackGroundColor.B %>)"><asp:Literal id="Saved" runat="server" /></pre>
		<p id="ChangedLine"><asp:Literal id="Changed" runat="server" EnableViewState="false" /></p>
	</form>
</body>
</html>
