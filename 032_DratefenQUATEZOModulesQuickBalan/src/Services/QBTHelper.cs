/*
 * Turns a timestamp string into a DateTime. Strings carrying am or pm go through DateTime.Parse,
 * and other strings are read by fixed character positions. Strings that are too short yield the
 * default DateTime.
 */
using System;
using Dratefen.QUATEZO.Modules.QuickBalances.BusinessObjects;
using Dratefen.QUATEZO.Modules.QuickBalances.Converters;

namespace Dratefen.QUATEZO.Modules.QuickBalances.Services
{
    public class QBTHelper
    {
        public QBTHelper()
        {
        }

        /// <summary>
        /// This method returns the DateTime from the string returned back from the services RTT
        /// </summary>
        /// <param name="strDate"></param>
        /// <returns></returns>
        public static DateTime GetTimeStamp(string strDate)
        {
            DateTime dtStamp;
            dtStamp = new DateTime();

            // The check is case-sensitive, so AM or PM fall through to the fixed-position branch.
            if (strDate.Contains("am") || strDate.Contains("pm"))
            {
                if (strDate.Length >= 13)
                {
                    dtStamp = DateTime.Parse(strDate);
                }
            }
            else
            {
                if (strDate.Length >= 19)
                {
                    // The string is read as yyyy-MM-dd HH:mm:ss by position: year at 0, month at
                    // 5, day at 8, hour at 11, minute at 14 and second at 17. The characters
                    // between them are not checked.
                    int iYear = int.Parse(strDate.Substring(0, 4));
                    int iMonth = int.Parse(strDate.Substring(5, 2));
                    int iDay = int.Parse(strDate.Substring(8, 2));
                    int iHour = int.Parse(strDate.Substring(11, 2));
                    int iMinute = int.Parse(strDate.Substring(14, 2));
                    int iSecond = int.Parse(strDate.Substring(17, 2));

                    dtStamp = new DateTime(iYear, iMonth, iDay, iHour, iMinute, iSecond);
                }
            }
            return dtStamp;
        }
    }
}
