/*
 * Turns integer bit masks and tick counts into display text for schedule entries. bitIntToNumbers
 * turns set bits into 1-based positions, lowest bit first. WeekIntToString maps those positions to
 * en-US short day names. MonthIntToString repeats the same bit scan itself and adds English
 * ordinal suffixes.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;


public partial class deployment_ScheduleActions
{

    /// <summary>
    /// Scans the binary string from its last char, so bits = 5 ("101") yields [1, 3]; zero yields
    /// an empty list.
    /// </summary>
    protected List<int> bitIntToNumbers(int bits)
    {
        char[] bitChar = Convert.ToString(bits, 2).ToCharArray();
        List<int> bitList = new List<int>();
        for (int i = bitChar.Length-1; i >= 0; i--)
            if (bitChar[i].CompareTo('1') == 0)
            {
                bitList.Add(bitChar.Length-i);
            }
        return bitList;
    }
    protected string WeekIntToString(int bits)
    {
        System.Globalization.CultureInfo invariantCulture1 = new System.Globalization.CultureInfo("en-US");

        string[] abbreviatedDayNames = invariantCulture1.DateTimeFormat.AbbreviatedDayNames; 

        List<int> bitList = bitIntToNumbers(bits);
        List<string> bitStringList = new List<string>();

        foreach (int num in bitList)
        {
            
            // Position 1 maps to "Sun"; a set bit above the seventh would index past the
            // seven-entry array and throw.
            bitStringList.Add(abbreviatedDayNames[num-1]);
        }
        return string.Join(", ", bitStringList.ToArray());

    }

    protected string MonthIntToString(int bits)
    {
        int bit = bits;

        char[] bitChar = Convert.ToString(bit, 2).ToCharArray();
        System.Collections.ArrayList bitList = new System.Collections.ArrayList();
        for (int i = bitChar.Length-1; i >= 0; i--)
            if (bitChar[i].CompareTo('1') == 0)
            {
                bitList.Add(bitChar.Length - i);
            }
        System.Collections.ArrayList bitIntList = new System.Collections.ArrayList();
        foreach (int bi in bitList)
        {
            string numEnd;
            string lastChar = bi.ToString().Substring(bi.ToString().Length - 1,1);
            // Checks 11–13 before the last digit so they read "11th", "12th", "13th" rather than
            // "11st".
            if (bi % 100 >= 11 && bi % 100 <= 13)
                numEnd = "th";
            else if (lastChar == "1")
            {
                numEnd = "st";
            }
            else if (lastChar == "2")
                numEnd = "nd";
            else if (lastChar == "3")
                numEnd = "rd";
            else
                numEnd = "th";
            bitIntList.Add(bi + numEnd);
        }
            
        return string.Join(", ", bitIntList.ToArray());

    }


    protected string IntervalTicksToString(long ticks)
    {
        TimeSpan time = new TimeSpan(ticks);
        double days = time.Days;
        double hours = time.Hours;
        double mins = time.Minutes;

        // Seconds are dropped: 90061 seconds of ticks gives "1d, 1h, 1m".
        return days+"d, "+ hours + "h, " + mins + "m";
    
    }
}
