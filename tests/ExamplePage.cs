using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;

namespace CalviLix.WebControls.RTE.Tests
{
	/// <summary>
	/// The example page (started by example/run.sh) as a browser's requests reach it.
	/// </summary>
	public class ExamplePage
	{
		/// <summary>The example site, from EXAMPLE_URL</summary>
		public static readonly Uri Site = new Uri(Environment.GetEnvironmentVariable("EXAMPLE_URL") ?? "http://127.0.0.1:8080/");
		public static readonly Uri Url = new Uri(Site, "Default.aspx");
		private static readonly HttpClient client = new HttpClient();
		// the rest of a start tag: its attribute values may hold a '>'
		private const string TagEnd = "(?:[^\">]|\"[^\"]*\")*>";

		public string Html;

		public static ExamplePage Open()
		{
			return new ExamplePage { Html = client.GetStringAsync(Url).Result };
		}

		/// <summary>Posts the page's form back as a browser does: its inputs but the submit button, with the given fields set</summary>
		public ExamplePage Post(params string[] nameValues)
		{
			Dictionary<string, string> form = new Dictionary<string, string>();
			foreach (Match input in Regex.Matches(Html, "<input " + TagEnd))
			{
				if (!input.Value.Contains("type=\"submit\""))
					form[Attribute(input.Value, "name")] = WebUtility.HtmlDecode(Attribute(input.Value, "value"));
			}
			for (int i = 0; i < nameValues.Length; i += 2)
				form[nameValues[i]] = nameValues[i + 1];
			HttpResponseMessage response = client.PostAsync(Url, new FormUrlEncodedContent(form)).Result;
			return new ExamplePage { Html = response.EnsureSuccessStatusCode().Content.ReadAsStringAsync().Result };
		}

		/// <summary>The start tag of the element with this id</summary>
		public string Tag(string id)
		{
			return Regex.Match(Html, "<\\w+[^<>]* id=\"" + id + "\"" + TagEnd).Value;
		}

		/// <summary>The decoded value of the hidden field that posts the editor's Text</summary>
		public string PostedText
		{
			get { return WebUtility.HtmlDecode(Attribute(Tag("Editor_Div_txt"), "value")); }
		}

		private static string Attribute(string tag, string name)
		{
			return Regex.Match(tag, " " + name + "=\"([^\"]*)\"").Groups[1].Value;
		}
	}
}
