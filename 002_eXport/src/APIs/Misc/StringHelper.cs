using System;
using System.Text;

namespace eXport.APIs.Misc
{
    public class StringHelper
    {
        /// <summary>
        /// This ensures to avoid NULL Reference Exception
        /// </summary>
        /// <param name="str">This string would be trimmed</param>
        /// <returns></returns>
        public static string SafeTrimmer(string str)
        {
            if (str == null)
                return string.Empty;
            else
                return str.Trim();
        }

        /// <summary>
        /// This Performs Unicode Compression For Storage In Device Only
        /// </summary>
        /// <param name="str">This String Would be Compressed</param>
        /// <returns></returns>        
        public static string UnicodeCompress(string str)
        {
            // Packs two characters into one: the first goes in the high byte and the second in the
            // low byte. Only the low 8 bits of each input character survive.
            StringBuilder sb = new StringBuilder();
            char tmpCH = '\x0';
            int tmpCount = 0;

            foreach (char ch in str)
            {
                if ((tmpCount % 2) == 0)
                    tmpCH = (char)(ch << 8); // Shift 8-bits left
                else
                {
                    // With an even count, tmpCH holds the pending high byte, so OR adds the second
                    // character as the low byte.
                    tmpCH |= ch;
                    sb.Append(tmpCH);
                    tmpCH = '\x0'; // Reset tmpCH
                }
                tmpCount += 1;
            }
            // This finally appends null char to string builder object
            if((tmpCount % 2)!=0)
                sb.Append(tmpCH);

            string str1 = sb.ToString();
            return str1;
        }


        /// <summary>
        /// This Performs Unicode Decompression For Retrieving From Database
        /// </summary>
        /// <param name="str">This String Would be Decompressed</param>
        /// <returns></returns>        
        public static string UnicodeDecompress(string str)
        {          
            StringBuilder sb = new StringBuilder();
            char ch, tmpCh1, tmpCh2;
            
            foreach (char tmpChar in str)
            {
                ch = tmpChar;
                // The high byte is the first packed character and the low byte the second.
                tmpCh1 = (char)(ch >> 8);
                tmpCh2 = (char)(ch & 0xFF); // Get Lower 8 Bits
                // If either of the characters if 0 we break to avoid including terminating
                // null and garbage character        
                if (tmpCh1 == 0x0)
                    break;
                sb.Append(tmpCh1);
                if (tmpCh2 == 0x0)
                    break;
                sb.Append(tmpCh2);
            }
            string str1 = sb.ToString(); // This yields to the original string
            return str1;

        }

        public static string NullToString(object Value)
        {
            if (Value != null)
                return Value.ToString();
            else
                return string.Empty;
        }

        /// <summary>
        /// NULL-Safe splitter to avoid NULL Reference Exception
        /// </summary>
        /// <param name="str">This string would be splitted into array</param>
        /// <param name="separator">Single or Multiple separators</param>
        /// <returns></returns>
        public static string[] SafeSplitter(string str, params char[] separator)
        {
            // Unlike SafeTrimmer, a null input gives null, not an empty array, so callers must
            // check for it.
            if (str != null)
                return str.Split(separator);
            else
                return null;
        }

        /// <summary>
        /// This function returns first value of the separated string
        /// </summary>
        /// <param name="str">String to be splitted</param>
        /// <param name="separator">Array of Separators</param>
        /// <returns>First Element of the splitted string</returns>
        public static string GetFirstValueOnSplittedString(string str, params char[] separator)
        {
            // Split always returns at least one element for a non-null string, so index 0 is
            // valid.
            if (str == null)
                return string.Empty;
            else
                return SafeSplitter(str,separator)[0];
        }

        /// <summary>
        /// This function returns first value of the string separated by spaces
        /// </summary>
        /// <param name="str">String to be splitted</param>
        /// <returns>First Element of the splitted string</returns>
        public static string GetFirstValueOnSplittedString(string str)
        {
            return GetFirstValueOnSplittedString(str, new char[] { ' ' });
        }
    }
}
