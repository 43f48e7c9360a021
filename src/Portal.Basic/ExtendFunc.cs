/*
 * Extension helpers on strings and values for boolean parsing, URL encoding and wrapping results
 * in ResultMessage.
 */
using System;
using System.Web;

namespace Portal.Basic
{
    public static class ExtendFunc
    {
        /// <summary>
        /// Compares case-insensitively with "true", so "True" and "TRUE" match; a null string
        /// throws.
        /// </summary>
        public static bool IsTrue(this string s)
        {
            return s.ToLower() == true.ToString().ToLower();
        }

        public static bool IsFalse(this string s)
        {
            return s.ToLower() == false.ToString().ToLower();
        }

        public static ResultMessage<bool> ToTrueResultMessage(this string s)
        {
            return ResultMessage<bool>.GetTrueResult(s);
        }

        public static ResultMessage<bool> ToFalseResultMessage(this string s)
        {
            return ResultMessage<bool>.GetFalseResult(s);
        }

        public static string UrlDecode(this string s)
        {
            return HttpUtility.UrlDecode(s);
        }

        public static string UrlEncode(this string s)
        {
            // HttpUtility encodes a space as '+', and swapping it gives "a b" → "a%20b". A literal
            // plus is already %2b and stays as it is.
            return HttpUtility.UrlEncode(s).Replace("+", "%20");
        }

        public static ResultMessage<T> ToTrueResultMessage<T>(this T s)
        {
            return ResultMessage<T>.GetTrueTResult(s);
        }
    }
}
