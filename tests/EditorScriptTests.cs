/*
 * Browser starts a single headless Chromium through chromedriver, and xUnit's class fixture shares
 * it with every test in EditorScriptTests before disposing it once. Each test's constructor loads
 * the example page again, so a test never sees another's edits. The tests then drive the edit
 * area, the toolbar images and the dropdowns, answer the script's prompts, and read the Text that
 * the Save post back shows. The browser and driver must be at /usr/bin.
 */
using System;
using System.Threading;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using Xunit;

namespace CalviLix.WebControls.RTE.Tests
{
	/// <summary>
	/// Debian's Chromium, headless, shared by the script tests.
	/// </summary>
	public class Browser : IDisposable
	{
		public readonly ChromeDriver Driver;

		public Browser()
		{
			ChromeOptions options = new ChromeOptions { BinaryLocation = "/usr/bin/chromium" };
			options.AddArguments("--headless", "--no-sandbox", "--disable-gpu", "--disable-background-networking",
				"--disable-component-update", "--disable-sync", "--no-first-run");
			// chromedriver is looked up in /usr/bin by this file name instead of on PATH.
			Driver = new ChromeDriver(ChromeDriverService.CreateDefaultService("/usr/bin", "chromedriver"), options);
		}

		public void Dispose()
		{
			// Quit closes the browser and ends the chromedriver process that the fixture started.
			Driver.Quit();
		}
	}

	/// <summary>
	/// The toolbar's client script, used in Chromium as a person would, each asserting on the Text that Save brings back.
	/// </summary>
	public class EditorScriptTests : IClassFixture<Browser>
	{
		private readonly ChromeDriver driver;

		public EditorScriptTests(Browser browser)
		{
			driver = browser.Driver;
			// xUnit builds a new instance for each test, so this navigation gives every test a
			// freshly loaded page.
			driver.Navigate().GoToUrl(ExamplePage.Url);
		}

		private IWebElement EditArea
		{
			// The element is looked up on each use because a Save reload makes any earlier
			// reference stale.
			get { return driver.FindElement(By.Id("Editor_Div")); }
		}

		/// <summary>Types into the edit area and selects all that it holds</summary>
		private void TypeAndSelect(string text)
		{
			EditArea.Click();
			EditArea.SendKeys(text);
			// Ctrl+A inside the contentEditable area selects all of its content, so the next
			// command acts on all of the typed text.
			EditArea.SendKeys(Keys.Control + "a");
		}

		/// <summary>Clicks a toolbar button and gives each prompt that it opens its answer</summary>
		private void Click(string button, params string[] answers)
		{
			// Buttons are images matched by their alt text, so the name has to equal the alt
			// exactly.
			driver.FindElement(By.CssSelector("img[alt='" + button + "']")).Click();
			// Answers go to the prompts in the order the button opens them.
			foreach (string answer in answers)
			{
				IAlert prompt = driver.SwitchTo().Alert();
				prompt.SendKeys(answer);
				prompt.Accept();
			}
		}

		private void Choose(string select, string option)
		{
			driver.FindElement(By.CssSelector("#" + select + " option[value='" + option + "']")).Click();
		}

		/// <summary>Saves the page and returns the editor's Text that comes back</summary>
		private string Save()
		{
			IWebElement before = driver.FindElement(By.Id("SavedText"));
			driver.FindElement(By.Id("SaveButton")).Click();
			// The wait lasts up to 100 × 100 ms = 10 s for the old SavedText to go stale, which
			// shows that the post back has replaced the page. After that, whatever is present is
			// read.
			for (int i = 0; i < 100 && IsOnPage(before); i++)
				Thread.Sleep(100);
			return driver.FindElement(By.Id("SavedText")).Text;
		}

		private static bool IsOnPage(IWebElement element)
		{
			try
			{
				// Reading any property of a detached element throws
				// StaleElementReferenceException, which is a WebDriverException, so this read
				// tests whether the element is still attached.
				return element.TagName != null;
			}
			catch (WebDriverException)
			{
				return false;
			}
		}

		[Fact]
		public void TypedTextIsSaved()
		{
			Assert.Equal(100, EditArea.Size.Height);
			EditArea.Click();
			EditArea.SendKeys("Hello world");

			Assert.Equal("Hello world", Save());
		}

		[Fact]
		public void BoldFormatsTheSelectionAndALinkWithNoAddressIsNotMade()
		{
			TypeAndSelect("word");
			Click("Bold");
			// An empty answer to the link prompt leaves the bold text without a link.
			Click("Insert Link", "");

			Assert.Equal("<b>word</b>", Save());
		}

		[Fact]
		public void TextColourAndOnlyAValidBackgroundColourAreTaken()
		{
			TypeAndSelect("red");
			Click("Text Color", "#ff0000");
			// "blue" is refused, so the background stays white, and then the hex "00ff00" is
			// accepted.
			Click("Background Color", "blue");
			Assert.Equal("rgba(255, 255, 255, 1)", EditArea.GetCssValue("background-color"));
			Click("Background Color", "00ff00");

			Assert.Equal("<font color=\"#ff0000\">red</font>", Save());
			Assert.Equal("rgba(0, 255, 0, 1)", EditArea.GetCssValue("background-color"));
		}

		[Fact]
		public void InsertTableMakesAnEmptyTableOfTheAskedSize()
		{
			EditArea.Click();
			Click("Insert Table", "2", "3");

			string text = Save();
			// Splitting and subtracting one counts occurrences: 2 rows and 2 × 3 = 6 empty cells.
			Assert.Equal(2, text.Split("<tr>").Length - 1);
			Assert.Equal(6, text.Split("<td>&nbsp;</td>").Length - 1);
		}

		[Fact]
		public void FontAndHeadingReachTheSelectionThroughTheDropdowns()
		{
			TypeAndSelect("Title");
			Choose("Select1", "Courier");
			Choose("Select3", "Heading 2");

			Assert.Equal("<h2><font face=\"Courier\">Title</font></h2>", Save());
		}

		[Fact]
		public void StyleWrapsTheSelectionInASpanOfThatClass()
		{
			TypeAndSelect("Note this");
			// The option is found by its visible, whitespace-normalized text.
			driver.FindElement(By.XPath("//select[@id='Editor_cssSelect']/option[normalize-space()='note']")).Click();

			Assert.Equal("<span class=\"note\">Note this</span>", Save());
		}

		[Fact]
		public void EnterGivesALineBreak()
		{
			EditArea.Click();
			EditArea.SendKeys("one" + Keys.Enter + "two");

			Assert.Equal("one<br>two", Save());
		}
	}
}
