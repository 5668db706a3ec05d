using System;

namespace VALNEVIK.Brivodex.RF.Resources.Utilities
{
    /// <summary>
    /// Spells a decimal amount in words as dollars and cents.
    /// </summary>
    public static class AmountsToWords
    {
        public static string ConvertToWords(this decimal amount)
        {
            Int64 i = 0;
            int cummSize = 0;
            string words = "";
            // Format always gives two decimal places, rounding; e.g. 1234.5 gives "1234.50".
            string amt = amount.ToString("###############################0.00", System.Globalization.CultureInfo.InvariantCulture);
            try
            {
                string[] temp = new string[2];
                temp = amt.Split('.');
                if (temp[0] != string.Empty)
                    i = System.Convert.ToInt64(temp[0], System.Globalization.CultureInfo.InvariantCulture);
                words = "";
                amt = temp[1];
                // A leading zero in the cents is dropped: "05" becomes "5" and "00" becomes "0".
                if (amt.StartsWith("0"))
                    amt = amt.Substring(1);
            }
            catch
            {
                return string.Empty;
            }

            string[] places = { "", "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight",
             "Nine", "Ten", "Eleven", "Twelve", "Thirteen", "Fourteen", "Fifteen", "Sixteen", "Seventeen", "Eighteen", "Nineteen"};

            string[] tens = { "", "Ten", "Twenty", "Thirty", "Forty", "Fifty", "Sixty", "Seventy", "Eighty", "Ninety" };
            string[] ord = { "", "Thousand", "Million", "Billion", "Trillion", "Quadrillion", "Quintillion" };
            bool isNegative = false;

            if (amount < 0)
            {
                isNegative = true;
                // For amounts between -1 and 0 the whole part is "-0", which parses to 0, so only
                // the flag records the sign.
                i = i * -1;
            }

            if (i == 0)
            {
                if (isNegative)
                    words = "Negative ";
                return words + "No Dollars and " + amt + (amt == "1" ? " Cent" : " Cents");
            }
            string Value = i.ToString();

            int count = 0;
            int pValue = 0;
            while (Value.Length > 0)
            {
                if (Value.Length > 0)
                {
                    // Saves the lowest three-digit group so that "and" is used when it is 1..99,
                    // e.g. 1005 gives "One Thousand and Five".
                    if (count == 1 && count > 0 && cummSize > 0)
                        pValue = cummSize;
                    // Takes the lowest three digits each pass; count picks the scale word.
                    cummSize = int.Parse(Value.Length < 3 ? Value : Value.Substring(Value.Length - 3, 3));
                    int left = cummSize % 100;
                    int thousand = cummSize / 100;
                    int ten = left / 10;
                    int one = cummSize % 10;

                    if (count > 0 && cummSize > 0)
                    {
                        if (pValue > 0 && pValue < 100)
                        {
                            words = ord[count] + " and " + words;
                            pValue = 0;
                        }
                        else
                            words = ord[count] + " " + words;
                    }

                    if (left > 0)
                    {
                        if (left < 20)
                        {
                            words = places[left] + " " + words;

                        }
                        else if (!string.IsNullOrEmpty(places[one]))
                        {
                            words = tens[ten] + " " + places[one] + " " + words;
                        }
                        else
                        {
                            words = tens[ten] + " " + words;
                        }

                        // A group under 100 with fewer than three digits left is the top group, so
                        // the method returns early here; below 2 in magnitude it uses singular
                        // "Dollar".
                        if (Value.Length < 3)
                        {
                            if (isNegative)
                                words = "Negative " + words;
                            if (System.Math.Abs(amount) < 2)
                            {
                                return words + "Dollar and " + amt + (amt == "1" ? " Cent" : " Cents");
                            }
                            return words + "Dollars and " + amt + (amt == "1" ? " Cent" : " Cents");
                        }
                    }

                    if (thousand > 0)
                    {
                        if (ten + one == 0)
                        {
                            words = places[thousand] + " Hundred " + words;
                        }
                        else
                        {
                            words = places[thousand] + " Hundred and " + words;
                        }
                    }

                    Value = Value.Length - 3 > 0 ? Value.Substring(0, Value.Length - 3) : "";
                    count++;
                }
            }
            if (isNegative)
                words = "Negative " + words;
            return words + "Dollars and " + amt + (amt == "1" ? " Cent" : " Cents");
        }
    }
}
