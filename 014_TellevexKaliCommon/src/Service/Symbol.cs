/*
 * Identifies a listed security by ticker, name, exchange and code, with value equality over all
 * four.
 */
namespace Tellevex.Kali.Common.Service {
    public class Symbol {
        public Symbol() { }

        public Symbol(string ticker) {
            Ticker = ticker;
        }

        public Symbol(string ticker, string name, string exchange, string scCode) {
            Ticker = ticker;
            Name = name;
            Exchange = exchange;
            ScCode = scCode;
        }

        public string Ticker { get; set; }
        public string Name { get; set; }
        public string Exchange { get; set; }
        public string ScCode { get; set; }

        /// <summary>
        /// All four strings must match ordinally; two symbols with all four values null are equal.
        /// </summary>
        public override bool Equals(object obj) {
            var other = obj as Symbol;
            if (other == null) {
                return false;
            }
            if(this.Exchange != other.Exchange) {
                return false;
            }
            if (this.Name != other.Name) {
                return false;
            }
            if (this.ScCode != other.ScCode) {
                return false;
            }
            if (this.Ticker != other.Ticker) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only Ticker and ScCode feed the hash, which stays consistent with Equals because equal
        /// symbols share both. The concatenation means A plus BC and AB plus C hash alike.
        /// </summary>
        public override int GetHashCode() {
            return (this.Ticker + this.ScCode).GetHashCode();
        }
    }
}
