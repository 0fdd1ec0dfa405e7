/*
 * Splits LISP-style text into tokens and builds them into nested List<object> trees, keeping every
 * atom, numbers included, as a string. A stack holds the list being filled: an opening parenthesis
 * adds a new sublist to it and makes that sublist current, and a closing one returns to the
 * parent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace DordaTec.Files
{
    public class ParseLispToObject
    {
        public static List<object> ParseLispData(string lispData)
        {
            List<object> resultList = new List<object>();
            // A token is a parenthesis, a quoted string with backslash escapes, or a run of
            // characters that are neither whitespace nor parentheses. ("x" 1.5) yields one list
            // holding x and 1.5.
            string pattern = @"[()]|""(?:\\.|[^""\\])*""|[^\s()]+";
            MatchCollection matches = Regex.Matches(lispData, pattern);

            Stack<List<object>> stack = new Stack<List<object>>();
            stack.Push(resultList);

            foreach (Match match in matches)
            {
                string value = match.Value;
                if (value == "(")
                {
                    List<object> subList = new List<object>();
                    stack.Peek().Add(subList);
                    stack.Push(subList);
                }
                else if (value == ")")
                {
                    // After an unmatched ')' pops the root, any further token throws
                    // InvalidOperationException on the empty stack. An unclosed '(' just leaves
                    // its sublist attached.
                    stack.Pop();
                }
                else
                {
                    // Only the enclosing pair of quotes is stripped, then \" and \\ are read back as
                    // " and \.
                    stack.Peek().Add(value.StartsWith("\"") ? Regex.Replace(value.Substring(1, value.Length - 2), @"\\([""\\])", "$1") : value);
                }
            }

            return resultList;
        }

    }
}
