/*
 * Parses a comma-separated list of quoted, dotted identifiers into a map from prefix to
 * final-segment values, then answers lookups and lists every pair. parseIDs must run before any
 * query, because it creates the dictionary and replaces any earlier contents.
 */
using System.Collections.Generic;

namespace ZALRONEX.Device
{
    public class IdGetter
    {
        private IDictionary<string, List<string>> mDictionary;


        public void parseIDs(string data)
        {
            var fields = Utils.parseFields(data, new[] { "," });
            mDictionary = new Dictionary<string, List<string>>();
            List<string> li;
            string newS;
            int bound;
            string key, value;
            foreach (string s in fields)
            {
                if (s.Trim() != string.Empty)
                {
                    newS = s.Replace("\"", string.Empty);
                    // Split at the last dot, so a.b.c gives key "a.b" and value "c"; every
                    // non-blank field needs a dot or Substring throws.
                    bound = newS.LastIndexOfAny(new[] { '.' });
                    key = newS.Substring(0, bound);
                    value = newS.Substring(bound + 1).Trim();
                    // Repeated keys collect their values in one list, and duplicate values are
                    // kept.
                    if (mDictionary.ContainsKey(key))
                    {
                        mDictionary[key].Add( value);
                    }
                    else
                    {
                        li = new List<string>();
                        li.Add(value);

                        mDictionary.Add(key,li);
                    }
                   
                }
               
            }
        }

        public bool HasKey(string key)
        {
            return mDictionary.ContainsKey(key);
        }

        public bool DoesContainElement(string key, string element)
        {
            // Throws KeyNotFoundException for an absent key, so check HasKey first.
            return mDictionary[key].Contains(element);
        }

        public List<KeyValuePair<string, string>> GetAllKeyValueCombination()
        {
            var returnValue = new List<KeyValuePair<string, string>>();
            foreach (var k in mDictionary.Keys)
            {
                foreach (var h in mDictionary[k])
                {
                    returnValue.Add(new KeyValuePair<string, string>(k, h.Trim()));
                   
                }
               
            }
            return returnValue;
        }
    }
}
