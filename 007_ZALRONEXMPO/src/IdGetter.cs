/*
 * Groups comma-separated dotted identifiers into a lookup from prefix to the list of final parts.
 * parseIDs must run before the query methods, which otherwise throw NullReferenceException on the
 * null dictionary; each call replaces the earlier contents.
 */
using System;
using System.Collections.Generic;

namespace ZALRONEX.MPO
{
    public class IdGetter
    {
        IDictionary<string, List<string>> mDictionary;
        public void parseIDs(string data)
        {
            List<string> fields = Utils.parseFields(data, new string[] { "," });
            mDictionary = new Dictionary<string, List<string>>();
            foreach (string value in fields)
            {
                if (value.Trim() != string.Empty)
                {
                    string newValue = value.Replace("\"", string.Empty);
                    //IMPORTANT This parsing logic assumes no extra or nested "."(dots).
                    int dotIndex = newValue.LastIndexOfAny(new char[] { '.' });
                    string current = newValue.Substring(0, dotIndex);
                    string element = newValue.Substring(dotIndex + 1).Trim();
                    if (mDictionary.ContainsKey(current))
                    {
                        mDictionary[current].Add(element);
                    }
                    else
                    {
                        List<String> aBucket = new List<string>();
                        aBucket.Add(element);
                        mDictionary.Add(current, aBucket);
                    }
                }
            }
        }

        public bool HasKey(string key)
        {
            return mDictionary.ContainsKey(key);
        }

        public bool DoesContainElement(string key,string element)
        {
            // Throws KeyNotFoundException for an unknown key, so check HasKey first.
            return mDictionary[key].Contains(element);
        }

        public List<KeyValuePair<string, string>> GetAllKeyValueCombination()
        {
            List<KeyValuePair<string, string>> retVal = new List<KeyValuePair<string, string>>();
            // Flattens the buckets into one pair per element with duplicates kept, e.g. a.b -> [c,
            // d] gives (a.b, c) and (a.b, d).
            foreach (string key in mDictionary.Keys)
            {
                foreach (string element in mDictionary[key])
                {
                    retVal.Add(new KeyValuePair<string, string>(key, element.Trim()));
                }
            }
            return retVal;
        }
    }
}
