/*
 * Static helpers that turn delimited text into typed values: quoted field splitting, key-value and
 * map parsing, date reformatting, scaled integer conversion, and twelve-channel arrays and
 * bitmasks. parseFields is the base splitter used by parseKeyValuePairs and by IdGetter. The
 * numeric helpers parse with invariant culture and any number style, round to two decimals, scale
 * and truncate, and throw FormatException on text that does not parse.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Microsoft.VisualBasic.FileIO;

namespace ZALRONEX.MPO
{
    public class Utils
    {
	    /// <summary>
	    /// line to parse
	    ///	the given delimiters split the fields. uses "" to enclose delimiter value
	    ///	empty fields are skipped
	    /// </summary>
	    public static List<String> parseFields(string data, string[] delimiters)
        {
            List<String> fields = new List<string>();

            try 
		    {
			    TextFieldParser parser = new TextFieldParser(new System.IO.StringReader(data));
			    parser.Delimiters = delimiters;
			    parser.HasFieldsEnclosedInQuotes = true;
			    parser.TrimWhiteSpace = true;
			    
			    string[] parsedFields = parser.ReadFields();

			    if (parsedFields != null)
			    {
				    foreach (String value in parsedFields)
				    {
					    // With TrimWhiteSpace set, blank fields arrive empty and are dropped here,
					    // so later fields shift to lower indexes.
					    if (value.Length > 0)
						    fields.Add(value);
				    }
			    }
		    } 
		    catch (Exception e) 
		    { 
			    // Null data or a malformed quoted field ends up here; the message goes to the
			    // console and an empty list is returned instead of an exception.
			    Console.WriteLine(e.Message);
		    }
            return fields;
        }

	    /// <summary>
	    /// Parse a list of semicolon separated key-value pairs
	    /// It uses first comma as delimiter for key-value
	    /// values like 1,24 are taken as is
	    ///	ex: 1901,2456,420 -> 1901 = 2456,420
	    /// </summary>
	    public static IDictionary<string,string> parseKeyValuePairs(string data)
	    {
	        String rootKey = data;
		    List<String> fields = Utils.parseFields(rootKey, new string[]{";"});
		    IDictionary<string,string> aMap = new Dictionary<string, string>();

		    foreach (String pairVal in fields)
		    {
			    // At most two parts, so only the first comma separates key from value; a pair with
			    // no comma makes keypair[1] throw IndexOutOfRangeException, which is not caught.
			    string[] keypair = pairVal.Split(new Char[]{','}, 2);
			    try 
			    {
                    aMap.Add(keypair[0], keypair[1]);
			    } 
			    catch (ArgumentException e)
			    {
				    // A duplicate key keeps the first value, e.g. "1,a;1,b" gives {1: a}; any
				    // other ArgumentException is rethrown.
				    if (!aMap.ContainsKey(keypair[0]))
					    throw e;
			    }
		    }

		    return aMap;
	    }

	    /// <summary>
	    /// returns date in DD/MM/YYYY hh:mm:ss tt format
	    /// </summary>
	    public static String ParseDateTime(String date, String time)
	    {
		    // Expects yyyy-MM-dd and 24-hour HH:mm:ss joined by a space and yields a 12-hour clock
		    // with AM or PM; other input throws FormatException.
		    return DateTime.ParseExact(date + ' ' + time, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture).ToString("dd/MM/yyyy hh:mm:ss tt", CultureInfo.InvariantCulture);
	    }

	    public static Int16 ParseShort(String value, Int16 divider) //Throws FormatException
	    {
		    Int16 retVal = 0;
		    decimal dVal = new Decimal(0);
		    if (decimal.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out dVal))
		    {
			    // decimal.Round uses banker's rounding, so with divider 100 "1.235" gives 1.24 and
			    // then 124, while "1.225" gives 1.22 and then 122. The cast truncates and throws
			    // OverflowException beyond the Int16 range.
			    dVal = decimal.Round(dVal, 2);
			    retVal = (Int16) (dVal * divider);
			    return retVal;
		    }	
    		
		    throw new FormatException();
	    }

	    public static float Parsefloat(String value) //Throws FormatException
	    {
		    double dVal = 0.0;
		    float fVal = 0.0f;
		    if (Double.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture ,out dVal))
		    {
			    fVal = (float)dVal;
			    return fVal;
		    }
		    throw new FormatException();
	    }

	    public static Int32 Parseint(String value) //Throws FormatException
	    {
		    Int32 retVal = 0;
		    decimal dVal = new Decimal(0);

		    if (Decimal.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out dVal))
		    {
			    dVal = decimal.Round(dVal, 2);
			    // Scales by 10 after rounding to two decimals, so the hundredths digit is cut:
			    // "12.37" gives 123.7 and then 123.
			    retVal = (Int32)(dVal * new Decimal(10));
			    return retVal;	
		    }
    		
		    throw new FormatException();
	    }


	    public static Int16[] GetGetRefPowInfo(string value) //Throws FormatException
	    {
		    //remove the braces "[ ]"
		    String newVal = value.Replace("[", "").Replace("]", "");

		    // Needs at least twelve values once the brackets are stripped, or
		    // IndexOutOfRangeException is thrown; extra values are ignored, and "[1.5,...]" puts
		    // 150 in slot 0.
		    String[] fields = newVal.Split(',');
        
		    Int16[] retVal = new Int16[12];
		    for (Int32 index = 0; index < 12; index ++)
		    {
			    retVal[index] = ParseShort(fields[index], 100);
		    }

		    return retVal;
	    }

	    public static Int16[] GetChannelInfo(string value) //Throws FormatException
	    {
		    String[] values = value.Split(',');
		    Int16[] retVal = new Int16[12];

		    // Fields 0 and 1 are skipped and fields 2 to 13 fill slots 0 to 11, so at least
		    // fourteen fields are needed.
		    for (Int32 index = 2; index < (12+2); index ++)
		    {
			    retVal[index - 2] = ParseShort(values[index], 100);
		    }

		    return retVal;
	    }

	    public static Int16[] CreateConnectionMap(string value)
	    {
		    Int16[] ret1to1 = { 0, 1,2,3,4,5, 6,7,8,9,10,11};
		    Int16[] retReverse = {11, 10,9,8,7,6, 5,4,3,2,1,0};
		    Int16[] retCrossed = {1, 0,3,2,5,4, 7,6,9,8,11,10};

		    // "A" gives identity, "B" reverses the twelve positions, and any other value, null
		    // included, swaps neighbours 0-1, 2-3 and so on; each call builds fresh arrays.
		    if (value == "A")
			    return ret1to1;
		    else if (value == "B")
			    return retReverse;

		    return retCrossed;
	    }

	    public static Int16 GetChannelsUnderTest(string value)
	    {
		    String[] values = value.Split(',');
		    Int16 retVal = 0;

		    // retVal starts at 0, so only the set branches matter: a field sets its bit when it is
		    // exactly TRUE after trimming, case-sensitive. TRUE,FALSE,TRUE followed by nine FALSE
		    // gives 5, and fewer than twelve fields throws IndexOutOfRangeException.
		    if (values[0].Trim() == "TRUE")
			    retVal |= (Int16) MPOChannel.TX1;
		    else 
			    retVal &= (Int16) ~MPOChannel.TX1;
		    
		    if (values[1].Trim() == "TRUE")		    
			    retVal |= (Int16) MPOChannel.TX2;
		    else 
			    retVal &= (Int16) ~MPOChannel.TX2;
		    
		    if (values[2].Trim() == "TRUE")		    
			    retVal |= (Int16) MPOChannel.TX3;
		    else 
			    retVal &= (Int16) ~MPOChannel.TX3;
		    
		    if (values[3].Trim() == "TRUE")		    
			    retVal |= (Int16) MPOChannel.TX4;
		    else 
			    retVal &= (Int16) ~MPOChannel.TX4;
		    
		    if (values[4].Trim() == "TRUE")		    
			    retVal |= (Int16) MPOChannel.TX5;
		    else 
			    retVal &= (Int16) ~MPOChannel.TX5;
		    
		    if (values[5].Trim() == "TRUE")		    
			    retVal |= (Int16) MPOChannel.TX6;
		    else 
			    retVal &= (Int16) ~MPOChannel.TX6;
		    
		    if (values[6].Trim() == "TRUE")		    
			    retVal |= (Int16) MPOChannel.TX7;
		    else 
			    retVal &= (Int16) ~MPOChannel.TX7;
		    
		    if (values[7].Trim() == "TRUE")		    
			    retVal |= (Int16) MPOChannel.TX8;
		    else 
			    retVal &= (Int16) ~MPOChannel.TX8;
		    
		    if (values[8].Trim() == "TRUE")		    
			    retVal |= (Int16) MPOChannel.TX9;
		    else 
			    retVal &= (Int16) ~MPOChannel.TX9;
		    
		    if (values[9].Trim() == "TRUE")		    
			    retVal |= (Int16) MPOChannel.TX10;
		    else 
			    retVal &= (Int16) ~MPOChannel.TX10;
		    
		    if (values[10].Trim() == "TRUE")		    
			    retVal |= (Int16) MPOChannel.TX11;
		    else 
			    retVal &= (Int16) ~MPOChannel.TX11;
		    
		    if (values[11].Trim() == "TRUE")		    
			    retVal |= (Int16) MPOChannel.TX12;
		    else 
			    retVal &= (Int16) ~MPOChannel.TX12;

		    return retVal;
	    }

	    public static String parseMapListSubelement(String a, String subelement)
	    {
			// Takes the text after the first colon that follows the first match of subelement, up
			// to the next comma or closing brace, with quotes removed: {"x":"1","y":"2"} with "y"
			// gives 2. A missing subelement or terminator throws ArgumentOutOfRangeException.
			a = a.Substring(a.IndexOf(subelement));
			a = a.Substring(a.IndexOf(":")+1);
			a = a.Remove(a.IndexOfAny(new char[] { ',' ,'}'}));
			a = a.Replace("\"",string.Empty).Trim();
			return a;
	    }

	    public static IDictionary<String, String> parseMapList(String a)
	    {
			Dictionary<string, string> retVal = new Dictionary<string, string>();

			a = a.Replace("\"", "");
			a = a.Replace("{", "").Replace("}", "");

			// Once quotes and braces are gone, each key ends one colon segment and its value
			// starts the next: {"a":"1","b":"2,3","c":"4"} splits into a | 1,b | 2,3,c | 4.
			String[] keyvalmap = a.Split(':');
			for (int i = 0; i < keyvalmap.Length;i++)
			{
				String[] innerkeyvalmap =  keyvalmap[i].Split(',');
				
				String[] nextkv = new String[0];
				if(i<keyvalmap.Length-1)
				{
					nextkv = keyvalmap[i + 1].Split(',');
					String nextval=nextkv[0];
					// A value is the first comma part of the next segment, unless that segment has
					// more than two parts (all but its last part, so b gets 2,3) or is the final
					// segment (taken whole, so c gets 4).
					if(nextkv.Length>2 || i+2==keyvalmap.Length)
					{
						if(i+2<keyvalmap.Length)
							nextval = keyvalmap[i+1].Remove(keyvalmap[i+1].LastIndexOf(','));
						else if(i+2==keyvalmap.Length)
							nextval = keyvalmap[i+1];
					}
					// The key is the part after the last comma; a repeated key makes Add throw
					// ArgumentException.
					retVal.Add(innerkeyvalmap[innerkeyvalmap.Length-1], nextval);
				}
			}
			return retVal;
    	}
    }
}
