/*
 * Builds an HTML text fragment in peElementCode. A constructor runs initTextelement, which adds
 * the separator, bold and italic tags, colour and size, and turns line breaks into <br>. AddText
 * then appends more runs, wrapping a run in a span with a registered CSS id when it has any
 * styling. getHTMLCode and getCode call setBASECode, which builds a wrapper template from the
 * stored fields, registers its CSS and stores the result in htmlCode before the base class
 * produces the output. The colour string "000000000" means "no colour" throughout.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Jalbeno.Writer.HTML_Writer
{
	public class htmlText : page_element, ITextelement, ICloneable
	{
		/// <summary>
		/// Style given at construction; setBASECode later reads its decoration flags from here.
		/// </summary>
		private TextStyleElement TextStyle;

		private int _cssID;

		private bool _bold;

		private bool _italic;

		/// <summary>
		/// Break count from the constructor: Add(ref) appends a break when it is above zero, and
		/// setBASECode appends _break - 1 extra &lt;br&gt; tags.
		/// </summary>
		private int _break;

		private bool _tab;

		private string _fontType;

		private int _fontSize;

		private string _align;

		/// <summary>
		/// Holds a colour string, or "" when no colour was given.
		/// </summary>
		private string _baseColor;

		public htmlText(string Text, string trenner = "", int @break = 0, string color = "000000000")
		{
			this._break = 0;
			this._tab = false;
			this._fontType = "";
			this._fontSize = 10;
			this._align = "";
			this._baseColor = "";
			// Only the colour is set, so bold, italic and size keep their defaults, and _fontSize
			// stays at 10.
			TextStyleElement style = default(TextStyleElement);
			style.FONTCOLOR = new writerColor(ref color);
			this.initTextelement(Text, style, trenner, @break);
		}

		public htmlText(string Text, TextStyleElement Style, string trenner = "", int @break = 0)
		{
			this._break = 0;
			this._tab = false;
			this._fontType = "";
			this._fontSize = 10;
			this._align = "";
			this._baseColor = "";
			this.initTextelement(Text, Style, trenner, @break);
		}

		private void initTextelement(string Text, TextStyleElement Style, string trenner, int @break)
		{
			// The separator is added before the tags, so it ends up inside any <b> or <i> wrapper.
			if (Operators.CompareString(trenner, "", false) != 0)
			{
				this.addTrenner(ref Text, trenner);
			}
			base.peElementCode = Text.ToString();
			this.TextStyle = Style;
			if (Operators.CompareString(Style.FONTCOLOR.getColorString(), "000000000", false) != 0)
			{
				this._baseColor = Style.FONTCOLOR.getColorString();
			}
			else
			{
				this._baseColor = "";
			}
			if (Operators.CompareString(Style.FONTTYPE, "", false) != 0)
			{
				this.AddTextFont(Style.FONTTYPE, Style.FONTFAMILY);
			}
			// Sizes of 6 or less keep the default of 10: a size of 12 gives 12, and a size of 5
			// stays at 10.
			if (Style.FONTSIZE > 6)
			{
				this.Fontsize = Style.FONTSIZE;
			}
			if (Style.BOLD)
			{
				base.peElementCode = "<b>" + base.peElementCode + "</b>";
			}
			// Italic is applied after bold, so both flags give "<i><b>text</b></i>".
			if (Style.ITALIC)
			{
				base.peElementCode = "<i>" + base.peElementCode + "</i>";
			}
			this.Alignment = this.TextStyle.ALIGN;
			this._break = @break;
			// "\r\n" must be replaced first: "a\r\nb" then becomes "a<br>b", whereas replacing
			// "\r" and "\n" one by one would give two <br> tags.
			base.peElementCode = base.peElementCode.Replace("\r\n", "<br>");
			base.peElementCode = base.peElementCode.Replace("\r", "<br>");
			base.peElementCode = base.peElementCode.Replace("\n", "<br>");
		}

		/// <summary>
		/// Appends a line break when the element has a break count, then passes the unwrapped
		/// object to the other Add overload; the result is always 0.
		/// </summary>
		public int Add(ref object o)
		{
			if (this._break > 0)
			{
				base.peElementCode = base.peElementCode + "<br>\r\n";
			}
			this.Add(RuntimeHelpers.GetObjectValue(o));
			return 0;
		}

		public void AddText(string Text, string art = "", string trenner = "", int @break = 0, int Tab = 0, string color = "000000000", string bcolor = "000000000", int fontsize = 0)
		{
			TextStyleElement style = default(TextStyleElement);
			// art is a comma list of style codes matched case-insensitively: "B,ul" gives bold
			// plus underline, and unknown codes are ignored.
			string[] parts = art.Split(new char[]
			{
				','
			});
			for (int i = 0; i <= parts.Length - 1; i = checked(i + 1))
			{
				string text = parts[i].ToLower();
				if (Operators.CompareString(text, "i", false) == 0)
				{
					style.ITALIC = true;
				}
				else if (Operators.CompareString(text, "b", false) == 0)
				{
					style.BOLD = true;
				}
				else if (Operators.CompareString(text, "ul", false) == 0)
				{
					style.UNDERLINE = true;
				}
				else if (Operators.CompareString(text, "st", false) == 0)
				{
					style.LINETHROUGH = true;
				}
			}
			style.FONTCOLOR = new writerColor(ref color);
			// The default of 0 adds no size, because the other AddText only sets a size for values
			// of 8 or more.
			style.FONTSIZE = fontsize;
			this.AddText(Text, style, trenner, @break, Tab);
		}

		public void AddText(string Text, TextStyleElement Style, string trenner = "", int @break = 0, int Tab = 0)
		{
			if (Operators.CompareString(trenner, "", false) != 0)
			{
				this.addTrenner(ref Text, trenner);
			}
			// The trailing space keeps runs added one after another from running together.
			Text += " ";
			if (Style.BOLD)
			{
				Text = "<b>" + Text + "</b>";
			}
			if (Style.ITALIC)
			{
				Text = "<i>" + Text + "</i>";
			}
			// Any break value above zero adds a single leading <br>, not one per unit.
			if (@break > 0)
			{
				Text = "<br>" + Text;
			}
			cssClass css = default(cssClass);
			css.Textdecoration = TextdecoHTML.none;
			bool hasStyle = false;
			if (Operators.CompareString(Style.FONTCOLOR.getColorString(), "000000000", false) != 0)
			{
				css.csscolor = Style.FONTCOLOR.getColorString();
				hasStyle = true;
			}
			if (Style.FONTSIZE >= 8)
			{
				css.cssfontsize = Style.FONTSIZE;
				hasStyle = true;
			}
			// Only one decoration is kept, and later checks overwrite earlier ones: blink beats
			// underline, which beats overline, which beats line-through.
			if (Style.LINETHROUGH)
			{
				css.Textdecoration = TextdecoHTML.line_through;
				hasStyle = true;
			}
			if (Style.OVERLINE)
			{
				css.Textdecoration = TextdecoHTML.overline;
				hasStyle = true;
			}
			if (Style.UNDERLINE)
			{
				css.Textdecoration = TextdecoHTML.underline;
				hasStyle = true;
			}
			if (Style.BLINK)
			{
				css.Textdecoration = TextdecoHTML.blink;
				hasStyle = true;
			}
			if (Operators.CompareString(Style.BACKCOLOR.getColorString(), "000000000", false) != 0)
			{
				css.bgcolor = Style.BACKCOLOR;
				hasStyle = true;
			}
			if (hasStyle)
			{
				// The span id is "T" followed by the number addCSS returns for this style.
				base.peElementCode = string.Concat(new string[]
				{
					base.peElementCode,
					"<span id=\"T",
					this.addCSS(css).ToString(),
					"\">",
					Text,
					"</span>"
				});
			}
			else
			{
				base.peElementCode = base.peElementCode + Text;
			}
			// The replacement runs over the whole accumulated code, not only the new run.
			base.peElementCode = base.peElementCode.Replace("\r\n", "<br>");
			base.peElementCode = base.peElementCode.Replace("\r", "<br>");
			base.peElementCode = base.peElementCode.Replace("\n", "<br>");
		}

		/// <summary>
		/// The first character of the separator sets the mode and the rest is the text added:
		/// '&gt;' adds a prefix, '&lt;' a suffix and '=' both. Any other first character is dropped
		/// and the rest becomes a suffix. For example, "=|" around "abc" gives "|abc|".
		/// </summary>
		private void addTrenner(ref string _Text, string trenner)
		{
			char[] chars = trenner.ToCharArray();
			string prefix = "";
			string suffix = "";
			// The separator must be non-empty; both callers only call here when it is.
			string mode = chars[0].ToString();
			if (Operators.CompareString(mode, ">", false) == 0)
			{
				int lastIndex = chars.GetUpperBound(0);
				for (int i = 1; i <= lastIndex; i = checked(i + 1))
				{
					prefix += chars[i].ToString();
				}
			}
			else if (Operators.CompareString(mode, "<", false) == 0)
			{
				int lastIndex = chars.GetUpperBound(0);
				for (int j = 1; j <= lastIndex; j = checked(j + 1))
				{
					suffix += chars[j].ToString();
				}
			}
			else if (Operators.CompareString(mode, "=", false) == 0)
			{
				int lastIndex = chars.GetUpperBound(0);
				for (int k = 1; k <= lastIndex; k = checked(k + 1))
				{
					prefix += chars[k].ToString();
					suffix += chars[k].ToString();
				}
			}
			else
			{
				int lastIndex = chars.GetUpperBound(0);
				for (int l = 1; l <= lastIndex; l = checked(l + 1))
				{
					suffix += chars[l].ToString();
				}
			}
			_Text = prefix + _Text + suffix;
		}

		public string getCode()
		{
			return this.getHTMLCode();
		}

		/// <summary>
		/// Removes the last "&lt;br&gt;" again and again until visible text follows it. For
		/// example, "abc&lt;br&gt;&lt;br&gt;" becomes "abc", while "a&lt;br&gt;x" stays as it is
		/// because the tail "&lt;br&gt;x" counts as text.
		/// </summary>
		public void del_last_CRLF()
		{
			while (this.IsInText(base.peElementCode, "<br>") && !this.isText(base.peElementCode.Substring(base.peElementCode.LastIndexOf("<br>"))))
			{
				base.peElementCode = base.peElementCode.Remove(base.peElementCode.LastIndexOf("<br>"), 4);
			}
		}

		private bool IsInText(string Text, string compare)
		{
			return Text.LastIndexOf(compare) != -1;
		}

		/// <summary>
		/// Returns true once some '&gt;' that is not the last character is followed, within the
		/// next two characters, by no '&lt;'. For "&lt;br&gt;&lt;/b&gt;" the '&gt;' at index 3 is
		/// followed by "&lt;/" and the last '&gt;' is never tested, so the result is false.
		/// </summary>
		private bool isText(string Text)
		{
			int pos = 0;
			bool isVisible = false;
			Text = Text.TrimEnd(new char[0]);
			while (!isVisible & checked(pos + 1) < Text.Length)
			{
				if (string.Compare(Text.Substring(pos, 1), ">") == 0)
				{
					isVisible = (Text.Substring(checked(pos + 1), Math.Min(2, checked(Text.Length - pos - 1))).LastIndexOf("<") == -1);
				}
				pos = checked(pos + 1);
			}
			return isVisible;
		}

		/// <summary>
		/// Builds a wrapper template around the {elementCode} placeholder from the bold and italic
		/// properties, the colour, size, font, alignment and style decorations. It registers that
		/// CSS and stores the template in htmlCode.
		/// </summary>
		private void setBASECode()
		{
			string text = "{elementCode}";
			if (this._bold)
			{
				text = "<b>" + text + "</b>";
			}
			if (this._italic)
			{
				text = "<i>" + text + "</i>";
			}
			cssClass cssClass = default(cssClass);
			if (Operators.CompareString(this._baseColor, "", false) != 0)
			{
				cssClass.csscolor = this._baseColor;
			}
			// Because the default size is 10, a font size is emitted unless Fontsize was set to 0
			// or less.
			if (this._fontSize > 0)
			{
				cssClass.cssfontsize = this._fontSize;
			}
			if (Operators.CompareString(this._fontType, "", false) != 0)
			{
				// Underscores in the font name become spaces for the CSS font family.
				cssClass.cssfontfamily = this._fontType.Replace("_", " ");
			}
			if (Operators.CompareString(this._align, "", false) != 0)
			{
				cssClass.csstextalign = this._align;
			}
			if (this.TextStyle.LINETHROUGH)
			{
				cssClass.Textdecoration = TextdecoHTML.line_through;
			}
			if (this.TextStyle.OVERLINE)
			{
				cssClass.Textdecoration = TextdecoHTML.overline;
			}
			if (this.TextStyle.UNDERLINE)
			{
				cssClass.Textdecoration = TextdecoHTML.underline;
			}
			if (this.TextStyle.BLINK)
			{
				cssClass.Textdecoration = TextdecoHTML.blink;
			}
			this.setCSS(cssClass);
			if (Operators.CompareString(this.cssClass, "", false) != 0)
			{
				text = string.Concat(new string[]
				{
					"<div id=\"",
					this.cssClass,
					"\">",
					text,
					" </div>"
				});
			}
			// A break count of 3 adds two <br> tags; a count of 0 or 1 adds none.
			int extraBreaks = checked(this._break - 1);
			for (int i = 1; i <= extraBreaks; i = checked(i + 1))
			{
				text += "<br>";
			}
			base.htmlCode = text;
		}

		public override string getHTMLCode()
		{
			// The wrapper is rebuilt on every call, so each call registers its CSS again through
			// addCSS.
			this.setBASECode();
			return base.getHTMLCode();
		}

		public void AddTextFont(string Name, string Family)
		{
			this._fontType = Name;
		}

		public void Fontload(string Name, string Family)
		{
			this._fontType = Name;
		}

		public ALIGN Alignment
		{
			set
			{
				this._align = value.ToString();
			}
		}

		public writerColor BaseFontColor
		{
			get
			{
				// _baseColor holds the colour string; "" stands for the "000000000" default.
				string colorString = (Operators.CompareString(this._baseColor, "", false) != 0) ? this._baseColor : "000000000";
				return new writerColor(ref colorString);
			}
			set
			{
				this._baseColor = value.getColorString();
			}
		}

		public SCHRIFT Fonttype
		{
			get
			{
				return SCHRIFT.Arial;
			}
			set
			{
				this._fontType = value.ToString();
			}
		}

		public int Fontsize
		{
			get
			{
				return this._fontSize;
			}
			set
			{
				this._fontSize = value;
			}
		}

		public string cssClass
		{
			get
			{
				return base.peCssClass;
			}
			set
			{
				// Setting the class rebuilds the base code at once through setBASECode.
				base.peCssClass = value;
				this.setBASECode();
			}
		}

		public int Break
		{
			get
			{
				return this._break;
			}
			set
			{
				this._break = value;
			}
		}

		public bool bold
		{
			get
			{
				return this._bold;
			}
			set
			{
				this._bold = value;
			}
		}

		public bool italic
		{
			get
			{
				return this._italic;
			}
			set
			{
				this._italic = value;
			}
		}

		public void setCSS(cssClass format)
		{
			// Stores the id as "T" plus the number addCSS returns, the same form that the AddText
			// spans use.
			base.peCssClass = "T" + this.addCSS(format).ToString();
		}

		public object Clone()
		{
			// MemberwiseClone makes a shallow copy; both explicit interface Clone methods route
			// here.
			return base.MemberwiseClone();
		}

		object ICloneable.Clone()
		{
			return this.Clone();
		}

		object ITextelement.Clone()
		{
			return this.Clone();
		}
	}
}
