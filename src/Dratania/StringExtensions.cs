/*
 * Turns a small subset of HTML into Unity rich text and provides a few string checks.
 * ConvertHtmlTags makes two passes over one StringBuilder. The first cuts everything between a
 * listed tag prefix and the next '>', so <p class="x"> becomes <p>. The second swaps bare tags and
 * some entities for line breaks, bullets, color tags or plain characters. The order matters,
 * because the replacement keys only match tags that have no attributes.
 */
using System.Text;
using System.Collections.Generic;
using System;
using System.Text.RegularExpressions;

namespace Dratania
{
	public static class StringExtensions
	{
		/// <summary>
		/// Anchored to the whole string: a local part of the listed characters, '@', one or more
		/// labels each ending in a dot, then a final run of letters, digits or colons.
		/// </summary>
		public const string EmailAddressRegex = @"^([a-zA-Z0-9_'+*$%\^&!\.\-])+\@(([a-zA-Z0-9\-])+\.)+([a-zA-Z0-9:]{2,4})+$";

		// String cleaning
		private static readonly string[] Tags = new string[] { 
			"<div",
			"<span",
			"<p",
			"<font",
			"<ol",
			"<li",
			"<em",
			"<img",
			"<h1",
			"<h2",
			"<h3",
			"<h4",
			"<h5",
			"<h6",
			"<a"
		};
		private const char ClosingBracket = '>';

		private static int TagsLength = Tags.Length;

		/// <summary>
		/// Replacements run one after another, so each one changes what later keys can match. The
		/// "&lt;p&gt;??&lt;/p&gt;" key only matches if it is applied before "&lt;p&gt;" and
		/// "&lt;/p&gt;" remove its parts.
		/// </summary>
		private static readonly Dictionary<string, string> ToReplace = new Dictionary<string, string>
		{
			{ "<p>??</p>",	string.Empty },
			{ "<br />",	"\r\n" },
			{ "<p>",		string.Empty },
			{ "</p>",		"\r\n" },
			{ "<ol>",		string.Empty },
			{ "</ol>",		string.Empty },
			{ "<li>",		"• " },
			{ "</li>",		string.Empty },
			{ "<em>",		"<color=#000000>" },
			{ "</em>",		"</color>" },
			{ "<strong>",	"<color=#000000>" },
			{ "</strong>",	"</color>" },
			{ "<b>",		"<color=#000000>" },
			{ "</b>",		"</color>" },
			{ "<div>",		string.Empty },
			{ "</div>",		string.Empty },
			{ "<font>",		string.Empty },
			{ "</font>",	string.Empty },
			{ "<img>",		string.Empty },
			{ "<span>",		string.Empty },
			{ "</span>",	string.Empty },
			{ "&nbsp;",	string.Empty },
			{ "&amp;",		"&" },
			{ "&rsquo;",	"'" },
			{ "&ldquo;",	"\"" },
			{ "&rdquo;",	"\"" },
			{ "&ndash;",	"-" },
			{ "&mdash;",	"-" },
			{ "&gt;",		">" }
		};

		public static string ConvertHtmlTags(this string source)
		{
			var builder = new StringBuilder(source);

			StringBuilderClean(builder);
			StringBuilderReplace(builder);

			return builder.ToString();
		}

		/// <summary>
		/// Matching is by prefix, so any tag that starts with a listed prefix is cut down to that
		/// prefix plus '&gt;'. For example, &lt;img src="a.png"/&gt; becomes &lt;img&gt;, which the
		/// replace pass then removes.
		/// </summary>
		private static void StringBuilderClean(StringBuilder builder)
		{
			for (int i = 0; i < TagsLength; i++)
			{
				var tag = Tags[i];
				var tagLength = tag.Length;
				var index = builder.ToString().IndexOf(tag);
				while (index >= 0)
				{
					int next = index + tagLength;
					// A tag prefix that ends the text has nothing to strip.
					if (next < builder.Length && builder[next] == ClosingBracket)
					{
						// The tag is already bare, so the search resumes after it.
						index = builder.ToString().IndexOf(tag, next);
						continue;
					}
					// If no '>' follows, nothing is removed and the search moves on past this
					// prefix.
					for (int l = builder.Length, j = next; j < l; j++)
					{
						if (builder[j] != ClosingBracket)
							continue;
						// Removes the attribute text but keeps the '>' at j, leaving the bare tag
						// at index.
						builder.Remove(next, j - next);
						break;
					}
					index = builder.ToString().IndexOf(tag, next);
				}
			}
		}

		private static void StringBuilderReplace(StringBuilder builder)
		{
			foreach (var item in ToReplace.Keys)
			{
				builder.Replace(item, ToReplace[item]);
			}
		}

		public static bool IsNullOrEmpty(this string source)
		{
			return string.IsNullOrEmpty(source);
		}

		public static string Escape(this string source)
		{
			// EscapeURL encodes a space as '+' and a literal '+' as %2B, so this Replace only
			// turns encoded spaces into %20.
			return UnityEngine.WWW.EscapeURL(source).Replace("+", "%20");
		}

		public static bool IsValidEmail(this string source)
		{
			return Regex.IsMatch(source, EmailAddressRegex);
		}

		public static bool IsValidUri(this string source)
		{
			Uri result;
			return Uri.TryCreate(source, UriKind.Absolute, out result) && (result.Scheme == Uri.UriSchemeHttp || result.Scheme == Uri.UriSchemeHttps);
		}
	}
}
