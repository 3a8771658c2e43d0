/*
 * Each test fetches the example page through ExamplePage and checks the returned HTML by substring
 * or by the start tag of one element. Post backs resend the page's own inputs with chosen fields
 * overridden. Setting __EVENTTARGET to "Editor" with __EVENTARGUMENT "tog" or "edit" raises the
 * editor's commands without a button. Only the running example site is shared between tests: each
 * one starts from a fresh GET.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace CalviLix.WebControls.RTE.Tests
{
	/// <summary>
	/// The control's server side: its page, post backs, the HTML view, editing a web page and the style list.
	/// </summary>
	public class EditorPageTests
	{
		[Fact]
		public void PageShowsEditorWithItsScriptAndStandardStylesheet()
		{
			ExamplePage page = ExamplePage.Open();
			string html = page.Html;

			Assert.Contains("src=\"RTE_Resources/Images/bold.gif\"", html);
			Assert.Contains("id=\"Select1\"", html);
			Assert.Contains("src=\"RTE_Resources/Images/mode.gif\"", html);
			// Tag narrows the check to Editor_Div's own start tag, so the attribute cannot be
			// matched somewhere else on the page.
			Assert.Contains("contentEditable=\"true\"", page.Tag("Editor_Div"));
			Assert.Contains("id=\"Editor_Div_ta\"", html);
			Assert.Contains("id=\"Editor_Div_txt\"", html);
			Assert.Contains("id=\"Editor_Div_bgColor\"", html);
			Assert.Contains("function copyText()", html);
			Assert.Contains(".editor { background-color: #d4d0c8", html);
		}

		[Fact]
		public void PostBackBringsBackTextAndBackgroundColour()
		{
			ExamplePage page = ExamplePage.Open().Post("Editor", "<b>Hello</b> world", "Editor_bgColor", "00ff00", "SaveButton", "Save");

			// The posted markup is shown HTML-encoded inside a pre, so "<b>" appears there as
			// "&lt;b&gt;".
			Assert.Contains(">&lt;b&gt;Hello&lt;/b&gt; world</pre>", page.Html);
			// The colour posted as "00ff00" comes back upper-cased as "#00FF00" on the edit area
			// and as rgb(0,255,0) in the saved text.
			Assert.Contains("Background-color:#00FF00", page.Tag("Editor_Div"));
			Assert.Contains("background-color:rgb(0,255,0)", page.Tag("SavedText"));
			Assert.Contains("The text was changed.", page.Html);
		}

		[Fact]
		public void TogSwitchesToHtmlViewAndBack()
		{
			ExamplePage html = ExamplePage.Open().Post("Editor", "<i>x</i>", "__EVENTTARGET", "Editor", "__EVENTARGUMENT", "tog");

			Assert.Contains("<span >HTML</span>", html.Html);
			Assert.Contains("display:block", html.Tag("Editor_Div_ta"));
			Assert.Contains(">&lt;i&gt;x&lt;/i&gt;</textarea>", html.Html);

			// This post starts from the HTML view page, so "<i>y</i>" stands for the textarea's
			// edited value, which becomes Text after toggling back.
			ExamplePage editor = html.Post("Editor", "<i>y</i>", "__EVENTTARGET", "Editor", "__EVENTARGUMENT", "tog");
			Assert.Contains("display:block", editor.Tag("Editor_Div"));
			Assert.DoesNotContain("<span >HTML</span>", editor.Html);
			Assert.Equal("<i>y</i>", editor.PostedText);
		}

		[Fact]
		public void EditLoadsAWebPageIntoTextOrSaysItCannotOpenIt()
		{
			// The site's own stylesheet gives the edit command a file whose content is known,
			// beginning with the ".note" rule.
			string styles = ExamplePage.Site.Authority + "/Styles.css";
			ExamplePage page = ExamplePage.Open().Post("Editor:url", "http://" + styles, "__EVENTTARGET", "Editor", "__EVENTARGUMENT", "edit");

			Assert.StartsWith(".note{color:#336699", page.PostedText);
			Assert.Contains("value=\"http://" + styles + "\"", page.Html);

			page = page.Post("Editor:url", ExamplePage.Site.Host + ":1/", "__EVENTTARGET", "Editor", "__EVENTARGUMENT", "edit");
			Assert.Equal("Unable to open web page", page.PostedText);

			page = page.Post("Editor:url", "localhost:" + ExamplePage.Site.Port + "/Styles.css", "__EVENTTARGET", "Editor", "__EVENTARGUMENT", "edit");
			Assert.Equal("Unable to open web page", page.PostedText);
		}

		[Fact]
		public void StyleDropdownListsTheClassNamesOfTheStylesheet()
		{
			// Lazy matching with Singleline stops at the first "</select>" after the style list,
			// even across line breaks.
			string select = Regex.Match(ExamplePage.Open().Html, "<select id=\"Editor_cssSelect\".*?</select>", RegexOptions.Singleline).Value;

			MatchCollection options = Regex.Matches(select, "<option>\\s*(.*?)\\s*</option>", RegexOptions.Singleline);
			// The first option is the placeholder, followed by the stylesheet's class names in
			// this order.
			Assert.Equal(new[] { "-- Style --", "note", "warning" }, options.Select(option => option.Groups[1].Value));
		}
	}
}
