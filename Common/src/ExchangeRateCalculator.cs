/*
 * Converts a currency amount by querying a web calculator over HTTP and reading the number out of
 * its text reply.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Common
{
    public static class ExchangeRateCalculator
    {

        public static decimal Convert(decimal amount, string fromCurrency, string toCurrency)
        {
            var wc = new System.Net.WebClient();
            string url = string.Format(CultureInfo.InvariantCulture, "http://www.google.com/ig/calculator?hl=en&q={2}{0}%3D%3F{1}",
                                       Uri.EscapeDataString(fromCurrency.ToUpper()), Uri.EscapeDataString(toCurrency.ToUpper()), amount);
            var result = wc.DownloadString(url);

            // Takes the first capture group after "rhs: ". If nothing matches, the empty group
            // value fails to parse and Convert.ToDecimal throws FormatException.
            var regex = new Regex(@"rhs: (\d*.\d*)");
            var match = regex.Match(result);

            var converted = System.Convert.ToDecimal(match.Groups[1].Value, CultureInfo.InvariantCulture);

            return converted;
        }

    }
}
