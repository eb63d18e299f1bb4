/*
 * Holds one currency row tied to a document-totals row by FK_DocumentTotals. writeElement appends
 * its code, amount and exchange rate, in that order, as children of a caller-supplied element;
 * Payments_DocumentTotals loads and writes these rows.
 */
using System;
using System.Data.SqlClient;
using Dapper;
using System.Xml.Linq;

namespace Sections
{
    public class Payments_Currency
    {

        public String PrimaryKey { get; set; }
        public String CurrencyCode { get; set; }
        public String CurrencyAmount { get; set; }
        public String ExchangeRate { get; set; }

        public String FK_DocumentTotals { get; set; }

        public void writeElement(XElement xeb)
        {
            XElement xCurrencyCode = new XElement("CurrencyCode", this.CurrencyCode);
            xeb.Add(xCurrencyCode);

            XElement xCurrencyAmount = new XElement("CurrencyAmount", this.CurrencyAmount);
            xeb.Add(xCurrencyAmount);

            XElement xExchangeRate = new XElement("ExchangeRate", this.ExchangeRate);
            xeb.Add(xExchangeRate);
        }
    }
}
