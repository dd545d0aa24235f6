/*
 * String helpers used across the help center. ConvertHtmlTags turns HTML into text for Unity's UI
 * Text in two passes: StringBuilderClean strips attributes from the opening tags listed in Tags,
 * then StringBuilderReplace maps the bare tags and entities in ToReplace to line breaks, bullets,
 * color tags or nothing. The other helpers validate email addresses and http(s) links, escape
 * strings for URLs and normalize names for events.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

namespace JalveLix
{
    /// <summary>
    /// String handling extensions
    /// </summary>
    public static class StringExtension
    {
        #region Fields and Properties

        public const string EmailAddressRegex = @"^([a-zA-Z0-9_'+*$%\^&!\.\-])+\@(([a-zA-Z0-9\-])+\.)+([a-zA-Z0-9:]{2,4})+$";

        private const char ClosingBracketChar = '>';

        private static readonly string[] Tags =
        {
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

        private static int TagsLength = Tags.Length;

        // This is probably not the complete list of html tags, but works in most cases
        private static readonly Dictionary<string, string> ToReplace = new Dictionary<string, string>
        {
            {"<p>??</p>", string.Empty},
            {"<br />","\r\n"},
            {"<p>",string.Empty},
            {"</p>","\r\n"},
            {"<ol>",string.Empty},
            {"</ol>",string.Empty},
            {"<li>","• "},
            {"</li>",string.Empty},

            {"<em>","<color=#000000>"},
            {"</em>","</color>"},
            {"<strong>","<color=#000000>"},
            {"</strong>","</color>"},
            {"<b>","<color=#000000>"},
            {"</b>","</color>"},

            {"<div>",string.Empty},
            {"</div>",string.Empty},
            {"<font>",string.Empty},
            {"</font>",string.Empty},
            {"<img>",string.Empty},
            {"<span>",string.Empty },
            {"</span>",string.Empty },

            /* Common but irrelevant symbols negotiation */
            {"&nbsp;",string.Empty},
            {"&amp;","&"},
            {"&rsquo;","'"},
            {"&ldquo;","\""},
            {"&rdquo;","\""},
            {"&ndash;","-"},
            {"&mdash;","-"},
            {"&gt;",">"}
        };

        #endregion

        public static string ConvertHtmlTags(this string source)
        {
            // Example: '<p style="a">Hi &amp; bye</p>' becomes '<p>Hi &amp; bye</p>' after
            // cleaning and 'Hi & bye\r\n' after replacing.
            var builder = new StringBuilder(source);

            StringBuilderClean(builder);
            StringBuilderReplace(builder);

            return builder.ToString();
        }

        /// <summary>
        /// For each tag prefix, finds every occurrence and, when the prefix is not directly
        /// followed by '&gt;', removes everything up to the next '&gt;', so '&lt;p class="x"&gt;Hi'
        /// becomes '&lt;p&gt;Hi'.
        /// </summary>
        private static void StringBuilderClean(StringBuilder builder)
        {
            for (var i = 0; i < TagsLength; i++)
            {
                var tag = Tags[i];
                var tagLength = tag.Length;
                var openingBracketIndex = builder.ToString().IndexOf(tag);

                while (openingBracketIndex >= 0)
                {
                    var closingTagPosition = openingBracketIndex + tagLength;

                    // A prefix at the very end of the text, or already followed by '>', is left as
                    // is; if no '>' follows, nothing is removed.
                    if (closingTagPosition < builder.Length && builder[closingTagPosition] != ClosingBracketChar)
                    {
                        var length = builder.Length;

                        for (var j = closingTagPosition; j < length; j++)
                        {
                            if (builder[j] != ClosingBracketChar) continue;

                            builder.Remove(closingTagPosition, j - closingTagPosition);
                            break;
                        }
                    }
                    // The search resumes just past the bare tag, so text already handled is not
                    // scanned again.
                    openingBracketIndex = builder.ToString().IndexOf(tag, closingTagPosition);
                }
            }
        }

        private static void StringBuilderReplace(StringBuilder builder)
        {
            // Keys are applied one after another over the whole text, so an earlier replacement
            // changes what later keys can match; "<p>??</p>" matches only while "<p>" and "</p>"
            // are still intact.
            foreach (var key in ToReplace.Keys)
            {
                builder.Replace(key, ToReplace[key]);
            }
        }

        public static bool IsNullOrEmpty(this string source)
        {
            return string.IsNullOrEmpty(source);
        }

        public static string Escape(this string source)
        {
            // EscapeURL encodes spaces as '+', which are then turned into %20; a literal '+' is
            // already encoded as %2B and stays unaffected, so "a b" gives "a%20b".
            return WWW.EscapeURL(source).Replace("+", "%20");
        }

        public static bool IsValidEmail(this string source)
        {
            return Regex.IsMatch(source, EmailAddressRegex);
        }

        public static bool IsValidUri(this string source)
        {
            Uri uri;
            // Only absolute http or https addresses pass; relative paths and other schemes such as
            // ftp return false.
            return Uri.TryCreate(source, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        public static string ApplyEventFormatting(this string source)
        {
            // "Tips & Tricks" becomes "tips & tricks", then "tips_&_tricks", then
            // "tips_and_tricks".
            var builder = new StringBuilder(source.ToLower());
            builder.Replace(' ', '_');
            builder.Replace("&", "and");
            return builder.ToString();
        }
    }
}
