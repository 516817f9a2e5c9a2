/*
 * Orders strings so embedded numbers compare by value, putting "file9" before "file10". Each
 * string has its spaces removed and is split into text and digit runs, which are cached by the
 * original string. The runs are then compared pairwise until one pair differs.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace eXport.APIs.Misc
{
    public class NaturalComparer : Comparer<string>, IDisposable
    {
        Dictionary<string, string[]> table;

        public NaturalComparer()
        {
            table = new Dictionary<string, string[]>();
        }

        public void Dispose()
        {
            table.Clear();
            table = null;
        }

        public override int Compare(string x, string y)
        {
            // Also returns 0 when both are null; a single null reaches TryGetValue and throws.
            if (x == y)
            {
                return 0;
            }

            string[] x1;
            if (!table.TryGetValue(x, out x1))
            {
                // The capture group keeps digit runs in the result: "file10" splits to "file",
                // "10", "".
                x1 = Regex.Split(x.Replace(" ", ""), "([0-9]+)");
                table.Add(x, x1);
            }

            string[] y1;
            if (!table.TryGetValue(y, out y1))
            {
                y1 = Regex.Split(y.Replace(" ", ""), "([0-9]+)");
                table.Add(y, y1);
            }

            for (int i = 0; i < x1.Length && i < y1.Length; i++)
            {
                if (x1[i] != y1[i])
                {
                    return PartCompare(x1[i], y1[i]);
                }
            }
            // When all shared runs match, the string with more runs sorts first, so "a1" comes
            // before "a".
            if (y1.Length > x1.Length)
            {
                return 1;
            }
            else if (x1.Length > y1.Length)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }

        private static int PartCompare(string left, string right)
        {
            int x, y;
            // Digit runs too large for int fail TryParse and fall back to string comparison.
            if (!int.TryParse(left, out x))
                return left.CompareTo(right);

            if (!int.TryParse(right, out y))
                return left.CompareTo(right);

            return x.CompareTo(y);
        }
    }
}
