/*
 * Both helpers collect every run of digits, with an optional decimal point, from a string and join
 * the runs, so "a1.5b20" gives "1.520". FilterNumbersAfterChar first cuts the string at the first
 * occurrence of symbol and keeps only the part before it, or the whole string when symbol is
 * absent.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class Util : MonoBehaviour {
	
	public static string FilterNumbers(string unformattedNumber)
	{
		// Matches digits with an optional point and fraction ("12", "3.", "3.14") or a bare
		// fraction (".5"); signs and separators are dropped.
		string RegularExpression = @"(\d+\.?\d*|\.\d+)";
		
	    System.Text.RegularExpressions.MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(unformattedNumber, RegularExpression);
		
	    System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
		
	    for(int i=0; i != matches.Count; i++)
	    {
	        strBuilder.Append(matches[i].Value);
	    }
		
    	return strBuilder.ToString();
	}

	public static string FilterNumbersAfterChar(string unformattedNumber, char symbol)
	{
		int index = unformattedNumber.IndexOf(symbol);
		// For "12a|34" with symbol '|', only "12a" is scanned, giving "12".
		string beforeSymbol = index < 0 ? unformattedNumber : unformattedNumber.Substring(0, index);
		
		string RegularExpression = @"(\d+\.?\d*|\.\d+)";
		
	    System.Text.RegularExpressions.MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(beforeSymbol, RegularExpression);
		
	    System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
		
	    for(int i=0; i != matches.Count; i++)
	    {
	        strBuilder.Append(matches[i].Value);
	    }
		
    	return strBuilder.ToString();
	}
}
