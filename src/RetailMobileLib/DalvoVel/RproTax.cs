/*
 * Holds one tax record as thirteen strings and works out a tax rate and amount from it. fromCsv
 * and toCsv map the fields to and from comma-separated values by position. CalcTax and CalcVat
 * share the same rate choice: TaxPerc1 by default, or, for luxury records, a tiered rate picked by
 * comparing price or quantity against up to three thresholds. They differ only in the final step:
 * CalcTax adds tax on top of the price, while CalcVat extracts the tax already included in the
 * price.
 */
using System;

namespace RetailMobileLib.DalvoVel
{
    [Serializable()]
    public class RproTax
    {
        public enum TaxMethods
        {
            SALES,
            SALES_MULTI,
            SALES_MULTI_INCL,
            VAT,
            ICM
        }

        /// <summary>
        /// Every value stays a string until a calculation parses it with Convert.ToDecimal, which
        /// throws FormatException on non-numeric text. A level of "-1" switches that tier off.
        /// </summary>
        private string taxId, taxName, reference, legend, luxury, rebate, levelType;
        private string level1, taxPerc1, level2, taxPerc2, level3, taxPerc3;

        public RproTax()
        {
        }

        public RproTax(string taxId, string taxName, string reference, string legend, string luxury, string rebate
            , string levelType, string level1, string taxPerc1, string level2, string taxPerc2, string level3, string taxPerc3)
        {
            this.taxId = taxId;
            this.taxName = taxName;
            this.reference = reference;
            this.legend = legend;
            this.luxury = luxury;
            this.rebate = rebate;
            this.levelType = levelType;
            this.level1 = level1;
            this.taxPerc1 = taxPerc1;
            this.level2 = level2;
            this.taxPerc2 = taxPerc2;
            this.level3 = level3;
            this.taxPerc3 = taxPerc3;
        }

        public string TaxId
        {
            get { return taxId; }
            set { taxId = value; }
        }

        public string TaxName
        {
            get { return taxName; }
            set { taxName = value; }
        }

        public string Reference
        {
            get { return reference; }
            set { reference = value; }
        }

        public string Legend
        {
            get { return legend; }
            set { legend = value; }
        }

        public string Luxury
        {
            get { return luxury; }
            set { luxury = value; }
        }

        public string Rebate
        {
            get { return rebate; }
            set { rebate = value; }
        }

        public string LevelType
        {
            get { return levelType; }
            set { levelType = value; }
        }

        public string Level1
        {
            get { return level1; }
            set { level1 = value; }
        }

        public string TaxPerc1
        {
            get { return taxPerc1; }
            set { taxPerc1 = value; }
        }

        public string Level2
        {
            get { return level2; }
            set { level2 = value; }
        }

        public string TaxPerc2
        {
            get { return taxPerc2; }
            set { taxPerc2 = value; }
        }

        public string Level3
        {
            get { return level3; }
            set { level3 = value; }
        }

        public string TaxPerc3
        {
            get { return taxPerc3; }
            set { taxPerc3 = value; }
        }

        /// <summary>
        /// vals needs at least 13 entries, read in the same positional order that the constructor
        /// takes and toCsv writes.
        /// </summary>
        public static RproTax fromCsv(string[] vals)
        {
            return new RproTax(vals[0], vals[1], vals[2], vals[3], vals[4], vals[5], vals[6]
                , vals[7], vals[8], vals[9], vals[10], vals[11], vals[12]);
        }

        public string toCsv()
        {
            return TaxId + "," + TaxName + "," + Reference + "," + Legend + "," + Luxury + "," + Rebate + ","
                + LevelType + "," + Level1 + "," + TaxPerc1 + "," + Level2 + "," + TaxPerc2 + "," + Level3 + "," + TaxPerc3;
        }

        /// <summary>
        /// returns the tax percentage
        /// </summary>
        public void CalcTax(decimal price, decimal qty, out decimal taxPerc, out decimal taxAmt)
        {
            // Non-luxury records always use the first rate, whatever the levels hold.
            taxPerc = Convert.ToDecimal(TaxPerc1);
            
            // For luxury records the rate depends on a measured amount: the price when LevelType
            // is "0", otherwise the quantity.
            if( "1".Equals(Luxury) )
            {
                //case for 0 member but qty is passed because we don't know the qty  ;(
                decimal amount = "0".Equals(LevelType) ? price : qty;
                
                // Tiers are tested from level 3 down, and each test is strictly greater-than. With
                // thresholds rising from level 1 to level 3, the highest tier passed wins.
                // Example: levels 100/500/-1 with rates 5/8, price 600: level 3 is skipped, 600 >
                // 500 gives 8. A price of 80 passes no tier and gives 0.
                if( !"-1".Equals(level3) && amount > Convert.ToDecimal(level3))
                    taxPerc = Convert.ToDecimal(TaxPerc3);
                else if (!"-1".Equals(level2) && amount > Convert.ToDecimal(level2))
                    taxPerc = Convert.ToDecimal(TaxPerc2);
                else if (!"-1".Equals(level1) && amount > Convert.ToDecimal(level1))
                    taxPerc = Convert.ToDecimal(TaxPerc1);
                else
                    taxPerc = 0;
            }
            // Tax is added on top of the price: price 200 at 10 gives 20.
            taxAmt = price * taxPerc / 100;
        }

        public void CalcVat(decimal price, decimal qty, out decimal taxPerc, out decimal taxAmt)
        {
            taxPerc = Convert.ToDecimal(TaxPerc1);

            if( "1".Equals(Luxury) )
            {
                //case for 0 member but qty is passed because we don't know the qty  ;(
                decimal amount = "0".Equals(LevelType) ? price : qty;
                
                if( !"-1".Equals(level3) && amount > Convert.ToDecimal(level3))
                    taxPerc = Convert.ToDecimal(TaxPerc3);
                else if (!"-1".Equals(level2) && amount > Convert.ToDecimal(level2))
                    taxPerc = Convert.ToDecimal(TaxPerc2);
                else if (!"-1".Equals(level1) && amount > Convert.ToDecimal(level1))
                    taxPerc = Convert.ToDecimal(TaxPerc1);
                else
                    taxPerc = 0;
            }
            // The price already includes the tax, so this takes out the included part: price 120
            // at 20 gives 120 - 100 = 20.
            taxAmt = price - (price / (1 + taxPerc/100));
        }

    }
}
