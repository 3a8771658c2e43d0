namespace CalviLix.WebControls.RTE
{
    using System;
    using System.IO;
    using System.Collections;
    using System.Web;

    /// <summary>
    /// Loads a stylesheet file's text once in the constructor, and later calls read that stored
    /// text.
    /// </summary>
    public class CSSParser
	{
		private const char FrontCurlyBracket = '{';
		private const char EndCurlyBracket = '}';
		private const char Dot='.';
		private string Css;

		/// <summary>
		/// Reads the whole file into Css; open or read errors reach the caller, and the reader is
		/// closed either way.
		/// </summary>
		public CSSParser(string path)
		{
			StreamReader sr = null;
			try
			{
				sr = new StreamReader(path);
				sr.BaseStream.Seek(0, SeekOrigin.Begin);
				Css = sr.ReadToEnd();
			}
			catch(Exception ex)
			{
				throw ex;
			}
			finally
			{
				if(sr!=null)
				{
					sr.Close();
				}
			}
		}

		public ArrayList GetStyles()
		{
			ArrayList names=new ArrayList();
			char[] curlyBrackets={FrontCurlyBracket,EndCurlyBracket};
			// For "p.x{c:r}.y{}" the pieces are "p.x", "c:r", ".y", "", "", so the even indices
			// hold selectors and give "x" and "y".
			string[] tempStyles = Css.Split(curlyBrackets);
			// Only the selector pieces, the even ones, name styles.
			for(int i=0;i<tempStyles.Length;i+=2)
			{
				string tempStyle = tempStyles[i];
				// Selectors without a dot, such as "body", add nothing.
				int dotIndex = tempStyle.IndexOf(Dot);
				if(dotIndex!=-1)
				{
					// Keeps everything after the first dot, so ".a .b" yields "a .b".
					string tempName=tempStyle.Remove(0,dotIndex+1);
					names.Add(tempName);

				}
			}
			return names;
		}

		public string GetCssAsString()
		{
			return Css;
		}
	}
}
