/*
 * Holds one currency row and writes its code and amount as CurrencyCode then CurrencyAmount
 * children of the given element; a null value gives an empty element.
 */
using System;
using System.Xml.Linq;

namespace Sections
{
    public class Currency
    {
        public String PrimaryKey { get; set; }
        public String CurrencyCode { get; set; }
        public String CurrencyAmount { get; set; }
        public String FK_DocumentTotals { get; set; }

        public void writeElement(XElement xeb)
        {
            XElement tmp = new XElement("CurrencyCode", CurrencyCode);
            xeb.Add(tmp);
            tmp = new XElement("CurrencyAmount", CurrencyAmount);
            xeb.Add(tmp);

        }
    }
}
