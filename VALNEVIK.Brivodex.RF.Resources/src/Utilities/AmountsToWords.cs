/*
 * Spells a decimal amount as cheque-style English, with the whole dollars in words and the cents
 * as digits. For example, 1234.56 becomes "One Thousand Two Hundred and Thirty Four Dollars and 56
 * Cents". The dollars are split into three-digit groups taken from the right, and the phrase is
 * built by prepending each group's words and its scale word. Negative amounts get a "Negative "
 * prefix.
 */
using System;

namespace VALNEVIK.Brivodex.RF.Resources.Utilities
{
    public static class AmountsToWords
    {
        public static string ConvertToWords(this decimal amount)
        {
            Int64 dollars = 0;
            int groupValue = 0;
            string words = "";
            // The invariant format always gives at least one integer digit and exactly two
            // decimals after a point, so the split below finds two parts. A negative amount keeps
            // its leading minus in the integer part.
            string amt = amount.ToString("###############################0.00", System.Globalization.CultureInfo.InvariantCulture);
            try
            {
                string[] parts = amt.Split('.');
                if (parts[0] != string.Empty)
                    dollars = System.Convert.ToInt64(parts[0], System.Globalization.CultureInfo.InvariantCulture);
                words = "";
                // The cents keep their digits with one leading zero removed, so ".05" gives "5"
                // and ".00" gives "0". Only "1" takes the singular "Cent".
                amt = parts[1];
                if (amt.StartsWith("0"))
                    amt = amt.Substring(1);
            }
            catch
            {
                // An integer part too large for Int64, such as one from a very large decimal,
                // makes the conversion throw, and the method then returns an empty string.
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
                // The parsed integer part carries the minus sign, so it is flipped back to
                // positive and the sign is kept in isNegative instead.
                dollars = dollars * -1;
            }

            if (dollars == 0)
            {
                if (isNegative)
                    words = "Negative ";
                // Amounts under one dollar read, for example, "Negative No Dollars and 50 Cents"
                // for -0.50.
                return words + "No Dollars and " + amt + (amt == "1" ? " Cent" : " Cents");
            }
            string remainingDigits = dollars.ToString();

            // count is the index of the current group and of its scale word in ord: 0 for units, 1
            // for thousands, and so on.
            int count = 0;
            int lowestGroupValue = 0;
            while (remainingDigits.Length > 0)
            {
                if (remainingDigits.Length > 0)
                {
                    // At the start of the second pass, groupValue still holds the units group. It
                    // is kept so that a units group of 1 to 99 puts "and" after the next non-zero
                    // scale word, so 1005 gives "One Thousand and Five".
                    if (count == 1 && count > 0 && groupValue > 0)
                        lowestGroupValue = groupValue;
                    groupValue = int.Parse(remainingDigits.Length < 3 ? remainingDigits : remainingDigits.Substring(remainingDigits.Length - 3, 3));
                    int left = groupValue % 100;
                    int hundreds = groupValue / 100;
                    int ten = left / 10;
                    int one = groupValue % 10;

                    if (count > 0 && groupValue > 0)
                    {
                        if (lowestGroupValue > 0 && lowestGroupValue < 100)
                        {
                            words = ord[count] + " and " + words;
                            lowestGroupValue = 0;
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

                        // A group shorter than three digits can only be the leading one, so the
                        // phrase is finished here. A three-digit leading group instead runs
                        // through the hundreds step and ends the loop.
                        if (remainingDigits.Length < 3)
                        {
                            if (isNegative)
                                words = "Negative " + words;
                            // Only amounts of 1.xx reach here with less than two dollars, which
                            // gives the singular "One Dollar".
                            if (System.Math.Abs(amount) < 2)
                            {
                                return words + "Dollar and " + amt + (amt == "1" ? " Cent" : " Cents");
                            }
                            return words + "Dollars and " + amt + (amt == "1" ? " Cent" : " Cents");
                        }
                    }

                    if (hundreds > 0)
                    {
                        // ten + one is zero only when both digits are zero, so 300 reads "Three
                        // Hundred" and 305 reads "Three Hundred and Five".
                        if (ten + one == 0)
                        {
                            words = places[hundreds] + " Hundred " + words;
                        }
                        else
                        {
                            words = places[hundreds] + " Hundred and " + words;
                        }
                    }

                    // Drops the group just handled; the loop ends when no digits remain.
                    remainingDigits = remainingDigits.Length - 3 > 0 ? remainingDigits.Substring(0, remainingDigits.Length - 3) : "";
                    count++;
                }
            }
            if (isNegative)
                words = "Negative " + words;
            return words + "Dollars and " + amt + (amt == "1" ? " Cent" : " Cents");
        }
    }
}
