/*
 * Date and time helpers whose text output is mostly French. Weekdays are numbered Monday=1 through
 * Sunday=7 by GetDayOfWeekNumber, and IsWeekEnd, GetWeekNumber, GetFirstDayOfWeek,
 * GetLastDayOfWeek and IsInSameWeek all build on that numbering. The nested Month class fills one
 * shared language-by-month name table in its static constructor, before ToInt or FromInt read it.
 * Time is a mutable hours, minutes and seconds value, and TimeSlot pairs two of them. The quarter
 * and half helpers derive periods from month numbers 1 to 12.
 */
using System;
using System.Windows.Forms;

namespace CommonLib
{
    public class DatesTimes
    {
        public class Month
        {
            /// <summary>
            /// Rows 0–4 hold the English, French, German, Italian and Spanish names as marked, and
            /// columns 0–11 hold the months. The field is public and writable, so every caller
            /// shares this one instance.
            /// </summary>
            public static string[,] MonthsString;
            static Month()
            {
               // The table is filled in a local and published with a single assignment at the end,
               // so MonthsString is only set once it is fully built.
               string[,] MonthsStringTemp = new string[5, 12];
                //__LANGUAGE_ENGLISH
               MonthsStringTemp[0, 0] = "January";
               MonthsStringTemp[0, 1] = "February";
               MonthsStringTemp[0, 2] = "March";
               MonthsStringTemp[0, 3] = "April";
               MonthsStringTemp[0, 4] = "May";
               MonthsStringTemp[0, 5] = "June";
               MonthsStringTemp[0, 6] = "July";
               MonthsStringTemp[0, 7] = "August";
               MonthsStringTemp[0, 8] = "September";
               MonthsStringTemp[0, 9] = "October";
               MonthsStringTemp[0, 10] = "November";
               MonthsStringTemp[0, 11] = "December";
               //__LANGUAGE_FRENCH
               MonthsStringTemp[1, 0] = "Janvier";
               MonthsStringTemp[1, 1] = "Février";
               MonthsStringTemp[1, 2] = "Mars";
               MonthsStringTemp[1, 3] = "Avril";
               MonthsStringTemp[1, 4] = "Mai";
               MonthsStringTemp[1, 5] = "Juin";
               MonthsStringTemp[1, 6] = "Juillet";
               MonthsStringTemp[1, 7] = "Août";
               MonthsStringTemp[1, 8] = "Septembre";
               MonthsStringTemp[1, 9] = "Octobre";
               MonthsStringTemp[1, 10] = "Novembre";
               MonthsStringTemp[1, 11] = "Décembre";
               //__LANGUAGE_GERMAN
               MonthsStringTemp[2, 0] = "Januar";
               MonthsStringTemp[2, 1] = "Februar";
               MonthsStringTemp[2, 2] = "März";
               MonthsStringTemp[2, 3] = "April";
               MonthsStringTemp[2, 4] = "Mai";
               MonthsStringTemp[2, 5] = "Juni";
               MonthsStringTemp[2, 6] = "Juli";
               MonthsStringTemp[2, 7] = "August";
               MonthsStringTemp[2, 8] = "September";
               MonthsStringTemp[2, 9] = "Oktober";
               MonthsStringTemp[2, 10] = "November";
               MonthsStringTemp[2, 11] = "Dezember";
               //__LANGUAGE_ITALIAN
               MonthsStringTemp[3, 0] = "Gennaio";
               MonthsStringTemp[3, 1] = "Febbraio";
               MonthsStringTemp[3, 2] = "Marzo";
               MonthsStringTemp[3, 3] = "Aprile";
               MonthsStringTemp[3, 4] = "Maggio";
               MonthsStringTemp[3, 5] = "Giugno";
               MonthsStringTemp[3, 6] = "Luglio";
               MonthsStringTemp[3, 7] = "Agosto";
               MonthsStringTemp[3, 8] = "Settembre";
               MonthsStringTemp[3, 9] = "Ottobre";
               MonthsStringTemp[3, 10] = "Novembre";
               MonthsStringTemp[3, 11] = "Dicembre";
               //__LANGUAGE_SPANISH
               MonthsStringTemp[4, 0] = "Enero";
               MonthsStringTemp[4, 1] = "Febrero";
               MonthsStringTemp[4, 2] = "Marzo";
               MonthsStringTemp[4, 3] = "Abril";
               MonthsStringTemp[4, 4] = "Mayo";
               MonthsStringTemp[4, 5] = "Junio";
               MonthsStringTemp[4, 6] = "Julio";
               MonthsStringTemp[4, 7] = "Agosto";
               MonthsStringTemp[4, 8] = "Septiembre";
               MonthsStringTemp[4, 9] = "Octubre";
               MonthsStringTemp[4, 10] = "Noviembre";
               MonthsStringTemp[4, 11] = "Diciembre";

               MonthsString = MonthsStringTemp;
            }

            /// <summary>
            /// Returns the month number 1–12 whose name in any language matches _Value after
            /// accents are replaced and case is ignored, e.g. "fevrier" or "FEBRERO" gives 2. It
            /// returns -1 when nothing matches.
            /// </summary>
            public static int ToInt(string _Value)
            {
                int result = -1;
                // Each enum value is used directly as a row index, so Culture.Language values must
                // lie within 0–4 or the array access throws.
                foreach (int language in Enum.GetValues(typeof(Culture.Language)))
                {
                    for (int monthID = 1; monthID <= 12; monthID++)
                    {
                        if (Strings.AccentReplace(MonthsString[language, monthID - 1]).ToUpper() == Strings.AccentReplace(_Value).ToUpper())
                        {
                            result = monthID;
                            // break leaves only the month loop; the remaining languages are still
                            // scanned, and a later match would overwrite result.
                            break;
                        }
                    }
                }
                return result;
            }

            public static string FromInt(int _Value)
            {
                // Without a language, the French name is returned.
                return FromInt(_Value, Culture.Language.French);
            }

            public static string FromInt(int _Value, Culture.Language _Language)
            {
                string result = "";
                // Months outside 1–12 give an empty string rather than throwing; e.g. 3 with
                // Spanish gives "Marzo".
                if ((_Value >= 1) && (_Value <= 12)) result = MonthsString[Convert.ToInt32(_Language), _Value - 1];
                return result;
            }
        }

        /// <summary>
        /// Counts whole days from the date parsed out of WinForm.Caption until now.
        /// Convert.ToDateTime throws if that text is not a date, and .Days drops any partial day,
        /// so 36 hours gives 1.
        /// </summary>
        public static int DateSpan()
        {
            int result = 0;
            result = (DateTime.Now - Convert.ToDateTime(WinForm.Caption)).Days;
            return result;
        }

        /// <summary>
        /// An inclusive check on calendar days only: every argument is cut to midnight first, so a
        /// time of 23:59 on aDate2's day still counts. It returns false whenever aDate1 is after
        /// aDate2.
        /// </summary>
        public static bool IsBetween2Date(DateTime aDate, DateTime aDate1, DateTime aDate2)
        {
            bool result = false;
            DateTime vDate = new DateTime(aDate.Year, aDate.Month, aDate.Day, 0, 0, 0, 0);
            DateTime vDate1 = new DateTime(aDate1.Year, aDate1.Month, aDate1.Day, 0, 0, 0, 0);
            DateTime vDate2 = new DateTime(aDate2.Year, aDate2.Month, aDate2.Day, 0, 0, 0, 0);
            if ((vDate >= vDate1) && (vDate <= vDate2)) result = true;
            return result;
        }
        
        /// <summary>
        /// True when DateTime.Parse accepts the text under the current culture; any parse
        /// exception, including one for a null argument, gives false.
        /// </summary>
        public static bool TestDateStr(String _Value)
        {
            try
            {
                DateTime vDate = DateTime.Parse(_Value);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Only the digit pairs at positions 0–1 and 3–4 are checked, so "08:30" passes. The
        /// character between them and the hour and minute ranges are not checked, and strings
        /// shorter than five characters give false.
        /// </summary>
        public static bool TestTimeStr(String _Value)
        {
            bool result = false;
            if (_Value.Length >= 5)
                if (Strings.IsNumeric(_Value.Substring(0, 2)))
                    if (Strings.IsNumeric(_Value.Substring(3, 2)))
                        result = true;
            return result;
        }

        public static string GetMonthStr(int AMonth, int ALength)
        {
            // Each name is padded to nine characters so that Substring never runs past the end for
            // lengths 1–8. TrimEnd then removes the padding, e.g. month 5 with length 4 gives
            // "Mai".
            string[] Months = { "Janvier  ", "Février  ", "Mars     ", "Avril    ", "Mai      ", "Juin     ", "Juillet  ", "Août     ", "Septembre", "Octobre  ", "Novembre ", "Décembre " };

            if ((AMonth >= 1) && (AMonth <= 12))
            {
                // A length of zero or less, or of nine or more, returns the full name.
                if ((ALength <= 0) || (ALength >= 9)) return Months[AMonth - 1].TrimEnd(' ');
                else return Months[AMonth - 1].Substring(0, ALength).TrimEnd(' ');
            }
            else return "";
        }

        public static string GetDayStr(int aDay, int aLength)
        {
            // This follows the same scheme as GetMonthStr with names padded to eight characters:
            // day 1 is Monday, and length 3 on day 3 gives "Mer".
            string[] Days = { "Lundi   ", "Mardi   ", "Mercredi", "Jeudi   ", "Vendredi", "Samedi  ", "Dimanche" };

            if ((aDay >= 1) && (aDay <= 7))
            {
                if ((aLength <= 0) || (aLength >= 8)) return Days[aDay - 1].TrimEnd(' ');
                else return Days[aDay - 1].Substring(0, aLength).TrimEnd(' ');
            }
            else return "";
        }

        /// <summary>
        /// Maps the Sunday-first .NET DayOfWeek to 1 for Monday through 7 for Sunday.
        /// </summary>
        public static int GetDayOfWeekNumber(DateTime ADate)
        {
            int result = 0;
            switch (ADate.DayOfWeek)
            {
                case DayOfWeek.Monday: result = 1; break;
                case DayOfWeek.Tuesday: result = 2; break;
                case DayOfWeek.Wednesday: result = 3; break;
                case DayOfWeek.Thursday: result = 4; break;
                case DayOfWeek.Friday: result = 5; break;
                case DayOfWeek.Saturday: result = 6; break;
                case DayOfWeek.Sunday: result = 7; break;
            }
            return result;
        }

        /// <summary>
        /// Uses the same mapping as the DateTime overload, for a bare DayOfWeek.
        /// </summary>
        public static int GetDayOfWeekNumber(DayOfWeek aDayOfWeek)
        {
            int result = 0;
            switch (aDayOfWeek)
            {
                case DayOfWeek.Monday: result = 1; break;
                case DayOfWeek.Tuesday: result = 2; break;
                case DayOfWeek.Wednesday: result = 3; break;
                case DayOfWeek.Thursday: result = 4; break;
                case DayOfWeek.Friday: result = 5; break;
                case DayOfWeek.Saturday: result = 6; break;
                case DayOfWeek.Sunday: result = 7; break;
            }
            return result;
        }

        public static DayOfWeek DayOfWeekFromNumber(int aDay)
        {
            // Numbers outside 1–7 fall through to Monday.
            DayOfWeek result = DayOfWeek.Monday;
            switch (aDay)
            {
                case 1: result = DayOfWeek.Monday; break;
                case 2: result = DayOfWeek.Tuesday; break;
                case 3: result = DayOfWeek.Wednesday; break;
                case 4: result = DayOfWeek.Thursday; break;
                case 5: result = DayOfWeek.Friday; break;
                case 6: result = DayOfWeek.Saturday; break;
                case 7: result = DayOfWeek.Sunday; break;
            }
            return result;
        }

        public static bool IsWeekEnd(DateTime _Date)
        {
            bool result = false;
            // In GetDayOfWeekNumber's numbering, 6 and 7 are Saturday and Sunday.
            int day = GetDayOfWeekNumber(_Date);
            if ((day == 6) || (day == 7)) result = true;
            return result;
        }

        /// <summary>
        /// Moves the date to the Thursday of its Monday-based week before asking the calendar. For
        /// example, a late-December Monday whose Thursday lands in January gets week 1 rather than
        /// the last week of the old year.
        /// </summary>
        public static int GetWeekNumber(DateTime ADate)
        {
            // Le jeudi de la semaine en donne l'année, comme le veut l'ISO.
            int result = System.Globalization.CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(ADate.AddDays(4 - GetDayOfWeekNumber(ADate)), System.Globalization.CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
            return result;
        }

        /// <summary>
        /// Builds a French age text such as "2 ans, 3 mois et 5 jours", measured from the birth
        /// date to now. Weeks are split out only when the age is under a year. The text stays empty
        /// when the date does not re-parse or lies in a later year.
        /// </summary>
        public static string GetOldStr(DateTime ABirthDay)
        {
            int fDays;
            int fAnnees = 0;
            int fSemaines;
            int fJours;
            int fMois;

            fMois = 0;
            fDays = 0;
            fSemaines = 0;

            string fStrRes = "";
            DateTime fDate = ABirthDay;

            // The date is formatted and re-parsed under the current culture; if that fails,
            // nothing is computed and the result stays empty.
            if (DatesTimes.TestDateStr(fDate.ToString("dd/MM/yyyy")))
            {
                if (System.DateTime.Now.Year >= fDate.Year)
                {
                    fAnnees = System.DateTime.Now.Year - fDate.Year;
                    // Within the birth month, the day decides whether the birthday has arrived.
                    if ((System.DateTime.Now.Month < fDate.Month) || ((System.DateTime.Now.Month == fDate.Month) && (System.DateTime.Now.Day < fDate.Day))) fAnnees--;
                }
                else fAnnees = 0;

                // After whole years are added, fDate sits on the last birthday, so only the months
                // and days since then remain to count.
                fDate = fDate.AddYears(fAnnees);
                if (fDate < System.DateTime.Now)
                {
                    // Steps one month at a time until passing now, then moves the count and the
                    // date back one step, leaving the last whole month not after now. The day loop
                    // below repeats this per day, and both loops compare against the current time
                    // of day.
                    for (; fDate < System.DateTime.Now; fDate = fDate.AddMonths(1))
                    {
                        fMois++;
                    }
                    fMois--;
                    fDate = fDate.AddMonths(-1);
                }

                if (fDate < System.DateTime.Now)
                {
                    for (; fDate < System.DateTime.Now; fDate = fDate.AddDays(1))
                    {
                        fDays++;
                    }
                    fDays--;
                    fDate = fDate.AddDays(-1);
                }

                // With 17 days and no years, for example, weeks become 2 and days become 3.
                if ((fAnnees == 0) && (fDays >= 7))
                {
                    fSemaines = fDays / 7;
                }
                fDays -= (fSemaines * 7);

                // fYearText counts the units already written. Parts are prepended from smallest to
                // largest, so the second part is joined by " et " and any further ones by ", ".
                // For 3 days, 1 week and 1 month this gives "3 jours", then "1 semaine et 3
                // jours", then "1 mois, 1 semaine et 3 jours".
                int fYearText;
                fYearText = 0;
                if (fDays > 0) // jour
                {
                    if (fDays > 1) fStrRes = 's' + fStrRes;
                    fStrRes = fDays.ToString() + " jour" + fStrRes;
                    fYearText++;
                }
                if (fSemaines > 0) // semaine
                {
                    if (fYearText == 1) fStrRes = " et " + fStrRes;
                    else if (fYearText > 1) fStrRes = ", " + fStrRes;
                    if (fSemaines > 1) fStrRes = 's' + fStrRes;
                    fStrRes = fSemaines.ToString() + " semaine" + fStrRes;
                    fYearText++;
                }
                if (fMois > 0)
                {
                    if (fYearText == 1) fStrRes = " et " + fStrRes;
                    else if (fYearText > 1) fStrRes = ", " + fStrRes;
                    // "mois" takes no plural s, unlike the other units.
                    fStrRes = fMois.ToString() + " mois" + fStrRes;
                    fYearText++;
                }
                if (fAnnees > 0)
                {
                    if (fYearText == 1) fStrRes = " et " + fStrRes;
                    else if (fYearText > 1) fStrRes = ", " + fStrRes;
                    if (fAnnees > 1) fStrRes = 's' + fStrRes;
                    fStrRes = fAnnees.ToString() + " an" + fStrRes;
                    fYearText++;
                }

            }
            return fStrRes;
        }

        /// <summary>
        /// Picks a whole-day offset from 0 to range−1, so the result keeps minDate's time of day
        /// and never reaches maxDate's day. Equal dates return minDate, and a maxDate before
        /// minDate makes Random.Next throw.
        /// </summary>
        public static DateTime Random(DateTime minDate, DateTime maxDate)
        {
            var rnd = new Random();
            var range = (maxDate - minDate).Days;
            return minDate.AddDays(rnd.Next(range));
        }

        /// <summary>
        /// Returns 366 for leap years and 365 otherwise.
        /// </summary>
        public static int GetDaysInYear(int AYear)
        {
            int result = 365;
            if (System.DateTime.IsLeapYear(AYear)) result += 1;
            return result;
        }

        /// <summary>
        /// Shifts today into AYear, then steps back DayOfYear−1 days to the first day of that year,
        /// keeping the current time of day. If today is 29 February, the shift lands on 28 February
        /// in a common year, but the subtraction still reaches the first day.
        /// </summary>
        public static DateTime GetFirstDaysOfYear(int AYear)
        {
            DateTime result;
            DateTime vDate = DateTime.Now;
            result = vDate.AddYears(AYear - DateTime.Now.Year);
            return result.AddDays(-(result.DayOfYear - 1));
        }

        /// <summary>
        /// Makes the same shift into AYear, then steps forward to the year's last day, again
        /// keeping the current time of day.
        /// </summary>
        public static DateTime GetLastDaysOfYear(int AYear)
        {
            DateTime result;
            DateTime vDate = DateTime.Now;
            result = vDate.AddYears(AYear - DateTime.Now.Year);
            return result.AddDays(GetDaysInYear(result.Year) - result.DayOfYear);
        }

        /// <summary>
        /// Returns midnight of the month's last day, e.g. day 29 for month 2 of a leap year.
        /// Invalid months or years throw from the DateTime constructor.
        /// </summary>
        public static DateTime GetLastDaysOfMonth(int _Month, int _Year)
        {
            DateTime result = new DateTime(_Year, _Month, 1, 0, 0, 0, 0);
            result = result.AddDays(DateTime.DaysInMonth(_Year, _Month) - 1);
            return result;
        }

        public static DateTime GetFirstDayOfWeek(DateTime aDate)
        {
            // Returns the Monday of the date's week with the time kept; a Sunday (number 7) moves
            // back six days.
            return aDate.AddDays(-(DatesTimes.GetDayOfWeekNumber(aDate) - 1));
        }

        public static DateTime GetLastDayOfWeek(DateTime aDate)
        {
            // Returns the Sunday of that same week.
            return DatesTimes.GetFirstDayOfWeek(aDate).AddDays(6);
        }

        public static bool IsInSameWeek(DateTime aDate1, DateTime aDate2)
        {
            // Same Monday, so the same week number in different years does not count.
            return GetFirstDayOfWeek(aDate1).Date == GetFirstDayOfWeek(aDate2).Date;
        }

        /// <summary>
        /// Parses exactly day/month/year using the current culture's date separator. On failure
        /// TryParseExact sets result to DateTime.MinValue, so the Now assigned first is replaced in
        /// either case.
        /// </summary>
        public static System.DateTime StringToShortDate(string _DateStr)
        {
            DateTime result = System.DateTime.Now;
            System.DateTime.TryParseExact(_DateStr, "dd/MM/yyyy", null, System.Globalization.DateTimeStyles.None, out result);
            return result;
        }

        public static DateTime GetDateTime(int _Day, int _Month, int _Year)
        {
            // Returns midnight of the given day; invalid combinations throw.
            DateTime result = new DateTime(_Year, _Month, _Day, 0, 0, 0, 0);
            return result;
        }

        public class Quarter
        {
            public static int ToInt(string _Value)
            {
                // Reads only the first character as the quarter number, so "3ème trimestre" gives
                // 3. An empty string or a non-digit first character throws.
                int result = Convert.ToInt32(_Value[0].ToString());
                return result;
            }

            /// <summary>
            /// Produces French ordinal labels: 1 gives "1er trimestre", and any other value uses
            /// "ème", e.g. "2ème trimestre".
            /// </summary>
            public static string FromInt(int _Value)
            {
                string result = _Value.ToString();
                if (_Value == 1) result += "er";
                else result += "ème";
                return result + " trimestre";
            }
        }

        public class TimeSlot
        {
            /// <summary>
            /// These initialisers give the int constructor instances to set. The Time constructor
            /// replaces them with the caller's objects, so later changes to those objects show
            /// through the slot.
            /// </summary>
            public Time StartTime = new Time(0);
            public Time EndTime = new Time(0);

            public TimeSlot(Time aStartTime, Time aEndTime)
            {
                StartTime = aStartTime;
                EndTime = aEndTime;
            }

            /// <summary>
            /// Values are minutes since midnight, e.g. 510 and 1020 give 08:30 and 17:00.
            /// </summary>
            public TimeSlot(int aStartTime, int aEndTime)
            {
                StartTime.SetMinutes(aStartTime);
                EndTime.SetMinutes(aEndTime);
            }
        }

        public class Time
        {
            /// <summary>
            /// Returns the absolute difference in minutes, whatever the order of the arguments and
            /// ignoring seconds; 08:15 and 09:30 give 01:15.
            /// </summary>
            public static Time Span(Time aStartTime, Time aEndTime)
            {
                Time result = new Time(0, 0, 0);
                int vMins = Math.Abs(aStartTime.TotalMinutes() - aEndTime.TotalMinutes());
                result.AddMinutes(vMins);
                return result;
            }

            /// <summary>
            /// Returns minutes since midnight, dropping seconds.
            /// </summary>
            public static int GetMinutes(DateTime aTime)
            {
                return (aTime.Hour * 60) + aTime.Minute;
            }

            public int Hour = 0;
            public int Minute = 0;
            public int Second = 0;

            public Time(Time aTime)
            {
                Hour = aTime.Hour;
                Minute = aTime.Minute;
                Second = aTime.Second;
            }

            /// <summary>
            /// Splits a minute count into hours and minutes, e.g. 135 gives 2 and 15; hours are not
            /// wrapped at 24.
            /// </summary>
            public Time(int aMinutes)
            {
                Hour = aMinutes / 60;
                Minute = aMinutes - (Hour * 60);
                Second = 0;
            }

            public Time(int aHour, int aMinute)
            {
                Hour = aHour;
                Minute = aMinute;
                Second = 0;
            }

            public Time(int aHour, int aMinute, int aSecond)
            {
                Hour = aHour;
                Minute = aMinute;
                Second = aSecond;
            }

            /// <summary>
            /// Reads fixed positions of an "HH:mm:ss" text, so "08:05" gives 8 and 5. Each field is
            /// set only when its two characters are present and numeric, otherwise it stays 0, and
            /// the separators are not checked.
            /// </summary>
            public Time(string _Value)
            {
                if (_Value.Length >= 2)
                    if (Strings.IsNumeric(_Value.Substring(0, 2)))
                        Hour = Convert.ToInt32(_Value.Substring(0, 2));
                if (_Value.Length >= 5)
                    if (Strings.IsNumeric(_Value.Substring(3, 2)))
                        Minute = Convert.ToInt32(_Value.Substring(3, 2));
                if (_Value.Length >= 8)
                    if (Strings.IsNumeric(_Value.Substring(6, 2)))
                        Second = Convert.ToInt32(_Value.Substring(6, 2));
            }

            /// <summary>
            /// Reads the same value as TotalMinutes; setting it splits the count like the int
            /// constructor and clears Second.
            /// </summary>
            public int Minutes
            {
                get
                {
                    return (Hour * 60) + Minute;
                }
                set
                {
                    Hour = value / 60;
                    Minute = value - (Hour * 60);
                    Second = 0;
                }
            }

            public int TotalMinutes()
            {
                return (Hour * 60) + Minute;
            }

            public override string ToString()
            {
                // Writes two-digit hours and minutes without seconds, exactly as ToShortString
                // does.
                return Hour.ToString("00") + ":" + Minute.ToString("00");
            }

            public string ToShortString()
            {
                return Hour.ToString("00") + ":" + Minute.ToString("00");
            }

            /// <summary>
            /// Seconds are left unchanged. E.g. 01:50 plus 25 gives 02:15.
            /// </summary>
            public void AddMinutes(int aMinutes)
            {
                // For non-negative totals, Minute stays within 0–59 because it is the remainder
                // after whole hours.
                int TotalMins = TotalMinutes() + aMinutes;
                Hour = TotalMins / 60;
                Minute = TotalMins - (Hour * 60);
            }

            public void Set(Time aTime)
            {
                Hour = aTime.Hour;
                Minute = aTime.Minute;
                Second = aTime.Second;
            }

            public void Set(int aHour, int aMinute, int aSecond)
            {
                Hour = aHour;
                Minute = aMinute;
                Second = aSecond;
            }

            public void SetMinutes(int aMinutes)
            {
                // Uses the same split as the int constructor and resets Second to 0.
                Hour = aMinutes / 60;
                Minute = aMinutes - (Hour * 60);
                Second = 0;
            }
        }

        public static int GetQuarter(System.DateTime _Date)
        {
            return GetQuarter(_Date.Month);
        }

        public static int GetQuarter(int _Month)
        {
            // The decimal cast avoids integer division so that Ceiling sees the fraction: month 5
            // gives 5/3 ≈ 1.67, rounded up to 2.
            return (int)System.Math.Ceiling(_Month / (decimal)3);
        }

        /// <summary>
        /// Counts quarter steps from the first quarter to the last and returns 0 when the first
        /// lies after the last. Q3 of year Y to Q2 of Y+2 gives 4 for the full year between, 1 for
        /// the rest of Y and 2 into Y+2, which makes 7.
        /// </summary>
        public static int GetQuarterGap(int _FirstQuarter, int _FirstYear, int _LastQuarter, int _lastYear)
        {
            int result = 0;
            if ((_FirstYear < _lastYear) || ((_FirstYear == _lastYear) && (_FirstQuarter <= _LastQuarter)))
            {
                if (_FirstYear == _lastYear)
                {
                    // The order is already guaranteed here, so this equals LastQuarter −
                    // FirstQuarter.
                    result = System.Math.Abs(_FirstQuarter - _LastQuarter);
                }
                else
                {
                    if ((_lastYear - _FirstYear) > 1)
                    {
                        result += ((_lastYear - _FirstYear - 1) * 4);
                    }

                    result += (4 - _FirstQuarter);
                    result += _LastQuarter;
                }
            }
            return result;
        }

        public static int GetHalf(System.DateTime _Date)
        {
            return GetHalf(_Date.Month);
        }

        public static int GetHalf(int _Month)
        {
            // Rounds like GetQuarter but for halves: months 1–6 give 1 and months 7–12 give 2.
            return (int)System.Math.Ceiling(_Month / (decimal)6);
        }

        public static System.DateTime WithoutTime(System.DateTime aDate)
        {
            // Returns midnight of the same day, with DateTime.Kind set to Unspecified.
            return new System.DateTime(aDate.Year, aDate.Month, aDate.Day);
        }

        /// <summary>
        /// Counts quarters inclusively, so the result is one more than GetQuarterGap for the same
        /// span. Q3 of Y to Q2 of Y+2 gives 4 + 2 + 2 = 8, and a quarter to itself gives 1. The
        /// result is 0 when the second quarter lies before the first.
        /// </summary>
        public static int GetCivilQuarterCount(int aQuarter1, int aYear1, int aQuarter2, int aYear2)
        {
            int iResult = 0;
            if ((aYear2 > aYear1) || ((aYear2 == aYear1) && (aQuarter2 >= aQuarter1)))
            {
                // Only one of the three year cases applies, so their additions never combine.
                if (aYear2 > (aYear1 + 1))
                {
                    iResult += ((aYear2 - aYear1 - 1) * 4);
                    iResult = iResult + 5 - aQuarter1;
                    iResult = iResult + aQuarter2;
                }
                if (aYear2 == aYear1) iResult = iResult + (aQuarter2 - aQuarter1) + 1;
                if (aYear2 == (aYear1 + 1)) iResult = iResult + (5 - aQuarter1) + aQuarter2;
            }
            return iResult;
        }


    }
}
