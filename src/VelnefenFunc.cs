/*
 * Provides string helpers for pulling values out of JSON-like text by splitting, without a parser,
 * plus helpers that treat a flat List<object> as a row-major table and formatters that turn a
 * dictionary into a query string or a JSON object. jsonParseTo is built from getItem and
 * lengthSplit.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

public class VelnefenFunc : MonoBehaviour {

	/// <summary>
	/// Splits on the whole separator string, keeping empty pieces, and returns the piece at
	/// indexTo, or the literal "NULL" when there are too few pieces. For example, "a,b,c" with ","
	/// gives "c" for index 2 and "NULL" for index 3.
	/// </summary>
	public string getItem(string splittext, string stringTo, int indexTo) {
		string[] stringSeparators = new string[] { stringTo };
		string[] result=splittext.Split(stringSeparators, System.StringSplitOptions.None);
		if(result.Length-1>=indexTo)
		return result[indexTo];
		else
		return "NULL";
	}

	public int lengthSplit(string splittext, string stringTo){ 
		string[] stringSeparators = new string[] { stringTo };
		// Because empty entries are kept, the result is the number of separators plus one: "a,,b"
		// split on "," gives 3.
		return splittext.Split (stringSeparators, System.StringSplitOptions.None).Length;
	}

	public void insertTable(List<object> listTo, int noCols, int row, int col, object itemTo){
		// The formula reduces to noCols*row + col - 1, so row is 0-based and col is 1-based. For
		// example, 3 columns, row 1, col 2 gives index 4.
		int indexTo = noCols*(row+1)-(noCols-(col-1));
		listTo.Insert (indexTo, itemTo);
	}
	public object getTable(List<object> listTo, int noCols, int row, int col){
		int indexTo = noCols*(row+1)-(noCols-(col-1));
		return listTo [indexTo];
	}
	public void replaceTable(List<object> listTo, int noCols, int row, int col, object itemTo){
		int indexTo = noCols*(row+1)-(noCols-(col-1));
		listTo [indexTo] = itemTo;
	}
	public int noItemsTable(List<object> listTo, int noCols){
		// Integer division drops a partial last row: 7 items in 3 columns gives 2.
		return listTo.Count/noCols;
	}
	public void removeTable(List<object> listTo, int noCols, int row){
		for(int i=0;i<noCols;i++)
			listTo.RemoveAt (noCols*(row+1)-noCols);
	}

	public string jsonParseTo(string JsonTo, string FrontBack, string SplitItem, int POS, string Item1, int POS1, string ExtractItem, int POS2){
		string finalResult;
		// In "back" mode the piece before POS is split on quotes and read from the end. A piece
		// "k":"v" splits into 5 parts, so POS2 1 gives index 3, which is v.
		if (FrontBack == "back") {
			int lengthItem = lengthSplit (getItem (JsonTo, SplitItem, POS-1), "\"");
			finalResult = getItem (getItem (JsonTo, SplitItem, POS-1), "\"", lengthItem-POS2*2);
		}else if (FrontBack == "forward") {
			// In "forward" mode the POS-th piece is read from the front. Splitting "k":"v" on
			// quotes gives ["", k, :, v, ""], so POS2 1 gives index 1 (k) and POS2 2 gives index 3
			// (v).
			finalResult = getItem (getItem (JsonTo, SplitItem, POS), "\"", POS2*2-1);
		}else if(FrontBack == "backfind2"){
			int lenthTextFrom = getItem (JsonTo, SplitItem, POS - 1).Length;
			// stepFind starts at 0, so the first window is an empty substring and the loop below
			// always widens it at least once.
			int stepFind = 0;
			if (stepFind >= (lenthTextFrom)) {
				stepFind = lenthTextFrom;
			}
			int lengthExtractItem = 0;
			lengthExtractItem = lengthSplit(getItem (JsonTo, SplitItem, POS - 1).Substring (lenthTextFrom - stepFind, lenthTextFrom - (lenthTextFrom - stepFind)), ExtractItem);
			// The window grows by 10 characters from the end of the piece until ExtractItem
			// appears at least POS2 times or the window covers the whole piece.
			while(lengthExtractItem<POS2+1){
				stepFind += 10;
				if (stepFind > lenthTextFrom) {
					stepFind = lenthTextFrom;
				}
				lengthExtractItem = lengthSplit(getItem (JsonTo, SplitItem, POS - 1).Substring (lenthTextFrom - stepFind, lenthTextFrom - (lenthTextFrom - stepFind)), ExtractItem);
				if (stepFind >= (lenthTextFrom)) {
					stepFind = lenthTextFrom;
					break;
				}
			}
			// The result is the text after the first ExtractItem in the window, up to the next
			// quote.
			finalResult = getItem (getItem (getItem (JsonTo, SplitItem, POS - 1).Substring (lenthTextFrom - stepFind, lenthTextFrom - (lenthTextFrom - stepFind)), ExtractItem, 1), "\"", 1);
		}else if(FrontBack == "backfind"){
			// This picks the POS2-th occurrence of ExtractItem counting from the end of the piece
			// before POS. The result is "" when JsonTo does not contain SplitItem.
			int lengthExtractItem = lengthSplit(getItem (JsonTo, SplitItem, POS - 1), ExtractItem) - 1 - POS2 + 1;
			string finalValue = "";
			if(JsonTo.Contains(SplitItem)){
				finalValue = getItem(getItem(getItem(JsonTo, SplitItem,POS-1),ExtractItem,lengthExtractItem),"\"",1);
			}
			finalResult = finalValue;
		}else{
			// With no SplitItem in the text, the whole string is split on ExtractItem; otherwise
			// the text is narrowed through SplitItem, Item1 and ExtractItem in turn. Both paths
			// end on the text before the next quote.
			if(lengthSplit(JsonTo,SplitItem)==1)
				return getItem(getItem(JsonTo,ExtractItem,POS2),"\"",1);
			else
				return getItem(getItem(getItem(getItem(JsonTo,SplitItem,POS),Item1,POS1),ExtractItem,POS2),"\"",1);
		}
		return finalResult;
	}

	public string subStringOjya(string value, int start, int end){ 
		// The end is clamped to the string length: ("hello", 1, 3) gives "el", and ("hi", 0, 5)
		// gives "hi".
		if (value.Length > end)
			value = value.Substring (start, end - start);
		else
			value = value.Substring (start, value.Length - start);
		return value;
	}

	public string unicodeDec(string value){
		return Regex.Unescape(value);
	}
    // StringBuilder: Merge 2 object to one Key=Values " & "
        public string dictToString(Dictionary<string, string> d)
        {
            var result = new StringBuilder();
            foreach (KeyValuePair<string, string> pair in d)
            {
                // Pairs come out in the dictionary's enumeration order with no encoding, for
                // example a=1&b=2; an empty dictionary gives "".
                result.Append(pair.Key).Append("=").Append(pair.Value).Append('&');
            }
            return result.ToString().TrimEnd('&');
        }
    // StringBuilder: Merge 2 object to one Key=Values " , "
        public string dictToOGobj(Dictionary<string, string> d)
        {
            var result = new StringBuilder();
            foreach (KeyValuePair<string, string> pair in d)
            {
                // Every value is written as a quoted string, so {a:1} becomes {"a":"1"}; an empty
                // dictionary gives "{}".
                result.Append("\""+pair.Key+"\"").Append(":").Append("\""+pair.Value+"\"").Append(',');
            }
            var finalResult = result.ToString();
            finalResult = "{"+finalResult.TrimEnd(',')+"}";
            return finalResult;
        }
}
