/*
 * Holds one instrument's quote data; every figure is kept as an unparsed string, so callers have
 * to format and convert the values themselves.
 */
using System;

namespace Tellevex.Kali.Common.Service
{
    public class Price
    {
        private string _bid;
        private string _ask;
        public String Name { get; set; }
        public String Exchange { get; set; }
        public String Open { get; set; }
        public String Bid
        {
            get { return _bid; }
            set { _bid = value; }
        }
        /// <summary>
        /// Unlike the other properties, Ask writes every read and write to the console.
        /// </summary>
        public String Ask { get
            {
                Console.WriteLine("Returning ask:  " + _ask);
                return _ask;
            }
            set
            {
                // This prints _ask before the assignment below, so the logged text is the previous
                // value, not the new one.
                Console.WriteLine("Setting ask:  " + _ask);
                _ask = value;
            }
        }
        public String Nav { get; set; }
        public String DayRange { get; set; }
        /// <summary>
        /// DayRange is not derived from DayRangeHigh and DayRangeLow; the three are set
        /// independently of each other.
        /// </summary>
        public String DayRangeHigh { get; set; }
        public String DayRangeLow { get; set; }
        public String FiftyTwoWeekRange { get; set; }
        public String FiftyTwoWeekHigh { get; set; }
        public String FiftyTwoWeekLow { get; set; }
        public String Volume { get; set; }
        public String AverageVolume { get; set; }
        public String YTDReturn { get; set; }
        public String NetAssets { get; set; }
        public String PE { get; set; }
        public String Yield { get; set; }
        public String LastPrice { get; set; }
        public String LastTradeTime { get; set; }
        public String Ticker { get; set; }
        public String PercentChange { get; set; }
        public String PreviousClosePrice { get; set; }
    }
}
