/*
 * Wraps each separator from Letter in a one-element array, the form String.Split takes when
 * splitting on whole strings.
 */
namespace Solrofen.Utils
{
    public class SplitLetter
    {
        /// <summary>
        /// The arrays are shared statics, and readonly fixes only the reference, so writing into an
        /// element would change the separator for every caller.
        /// </summary>
        public static readonly string[] COMMA = { Letter.COMMA };
        public static readonly string[] SEMICOLON = { Letter.SEMICOLON };
        public static readonly string[] AND = { Letter.AND };
        /// <summary>
        /// Two-character separators such as "&amp;&amp;" and "::" are matched as a whole:
        /// "a&amp;&amp;b" splits into "a" and "b", while a single "&amp;" stays in the text.
        /// </summary>
        public static readonly string[] ANDAND = { Letter.AND + Letter.AND };
        public static readonly string[] COLONCOLON = { Letter.COLON + Letter.COLON };
        public static readonly string[] COLON = { Letter.COLON };
        public static readonly string[] DOT = { Letter.DOT };
        public static readonly string[] NL_CRLF = { Letter.NEWLINE_CRLF };
        public static readonly string[] NL_CR = { Letter.NEWLINE_CR };
        public static readonly string[] NL_LF = { Letter.NEWLINE_LF };
        public static readonly string[] BACKSLASH = { Letter.BACKSLASH };
        public static readonly string[] AT = { Letter.AT };
        public static readonly string[] DOLAR = { Letter.DOLAR };
        public static readonly string[] LEFT = { Letter.LEFT };
        public static readonly string[] RIGHT = { Letter.RIGHT };
        public static readonly string[] SHARP = { Letter.SHARP };
        public static readonly string[] SLASH = { Letter.SLASH };
        public static readonly string[] EQUAL = { Letter.EQUAL };
        public static readonly string[] SPACE = { Letter.SPACE };
        public static readonly string[] QUEST = { Letter.QUEST };
    }
}
