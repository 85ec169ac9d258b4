/*
 * Measures the calendar distance from dtB to dtA as whole months plus leftover days, ignoring time
 * of day, and orders such periods. FromTimeDifference negates the result when dtA is earlier. When
 * dtA's day-of-month is smaller than dtB's, it borrows a month and uses DaysInMonth for that
 * month's length.
 */
using System;

public struct TimePeriod
{ 
    public int Months; 
    public int Days;        
    
    public static TimePeriod FromTimeDifference(DateTime dtA, DateTime dtB) 
    { 
        if (dtA < dtB) 
        { 
            // Enforce the idea of ordering 
            TimePeriod rev = TimePeriod.FromTimeDifference(dtB, dtA);
            return new TimePeriod { Months = -rev.Months, Days = -rev.Days }; 
        }

        // Example: dtA = 5 Mar 2023, dtB = 20 Jan 2023 gives months 2; since 5 < 20 it borrows
        // February (28 days), giving 1 month and 28 + 5 - 20 = 13 days.
        int months = (dtA.Year - dtB.Year) * 12 + (dtA.Month - dtB.Month);
        int days; 
        if (dtA.Day >= dtB.Day) 
        { 
            days = dtA.Day - dtB.Day;
        } 
        else 
        {              
            int year = dtA.Year; 
            // The borrowed month is the one before dtA's month, and January wraps to December of
            // the previous year.
            int month = dtA.Month - 1; 
            if (month <= 0) 
            { 
                month = 12; 
                year--; 
            }             
            int daysInMonth = TimePeriod.DaysInMonth(year, month); 
            months--; 
            days = daysInMonth + dtA.Day - dtB.Day; 
        }
        
        return new TimePeriod { Months = months, Days = days }; 
    }
    
    public static bool operator <(TimePeriod a, TimePeriod b) 
    { 
        // Months dominate, so 1 month 0 days ranks above 0 months 40 days.
        return a.Months < b.Months || (a.Months == b.Months && a.Days < b.Days); 
    } 
    
    public static bool operator >(TimePeriod a, TimePeriod b) 
    { 
        return a.Months > b.Months || (a.Months == b.Months && a.Days > b.Days); 
    } 
    
    public static bool operator <=(TimePeriod a, TimePeriod b) 
    { 
        return !(a > b); 
    } 
    
    public static bool operator >=(TimePeriod a, TimePeriod b) 
    { 
        return !(a < b); 
    }         

    public static readonly TimePeriod Zero = new TimePeriod { Months = 0, Days = 0 };  
    
    private static int DaysInMonth(int year, int month) 
    { 
        switch (month) 
        { 
        case 1: 
        case 3: 
        case 5: 
        case 7: 
        case 8: 
        case 10: 
        case 12: 
            return 31; 
        case 4: 
        case 6: 
        case 9: 
        case 11: 
            return 30; 
        case 2: 
            // Gregorian rule: years divisible by 4 are leap years, except centuries not divisible
            // by 400.
            if ((year % 4) != 0) return 28; 
            if ((year % 100) != 0) return 29; 
            if ((year % 400) != 0) return 28; 
            return 29;         
            
        default: 
            return 0; 
        } 
    }
}
