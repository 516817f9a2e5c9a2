/*
 * Parses delimited device replies into lists and string dictionaries. parseFields runs a single
 * record through TextFieldParser, honouring quoted fields. parseKeyValuePairs splits that record
 * on ';' and each field at its first comma. parseMapList pulls {key,value} groups out with a regex
 * and parses each with parseFields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.VisualBasic.FileIO;
using System.Text.RegularExpressions;

namespace ZALRONEX.Device
{
    public class Utils
    {
        static Regex MatchedBracesRegex = new Regex("\\{[^}]+\\}");
        #region Parsers

        public static List<String> parseFields(String data, string [] delimiters)
        {
          List<String> retVal=new List<string>();  
            try
            {

                // Moving the quote before LABEL makes LABEL and its value one quoted field, so
                // delimiters inside the value are kept.
                TextFieldParser parser = new TextFieldParser(new StringReader(data.Replace("LABEL,\"", "\"LABEL,")));
                parser.Delimiters = delimiters;
                parser.HasFieldsEnclosedInQuotes = true;
                parser.TrimWhiteSpace = true;
                // Reads only the first record. A parse error is swallowed and returns an empty
                // list.
                string[] fields = parser.ReadFields();
                if (fields != null)
                {
                    foreach (String f in fields)
                    {
                        if (f.Length > 0)
                        {
                            retVal.Add(f);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return retVal;
        }

        public static IDictionary<string, string> parseKeyValuePairs(string data)
        {
            List<String> fields = parseFields(data, new string[]{";"});

            IDictionary<String, String> retVal = new Dictionary<string, string>();
            foreach (string s in fields)
            {
                // Splits at the first comma only, so "A,1,2" gives key "A" and value "1,2". A
                // field with no comma throws, and so does a duplicate key.
                string[] temp = s.Split(new char[] { ',' }, 2);
                retVal.Add(temp[0], temp[1]);
            }
            return retVal;
        }



        public static IDictionary<string, string> parseMapList(string value)
        {

            Dictionary<string, string> map = new Dictionary<string, string>();
            // The regex matches braces without a nested '}', so "{a,1}{b,2}" gives two groups and
            // a map of a→1 and b→2.
            MatchCollection braceGroups = MatchedBracesRegex.Matches(value);
            foreach (Match group in braceGroups)
            {
                string pair = group.Value.Replace("{", "").Replace("}", "");
                
                List<string> fields = parseFields(pair, new string[] { ","});
                // Groups that do not parse to exactly two fields are skipped. A repeated key
                // throws.
                if(fields.Count==2)
                map.Add(fields[0], fields[1]);
            }

            return map;
        }

        #endregion
    }
}
