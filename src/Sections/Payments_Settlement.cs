/*
 * Holds one settlement row linked to a totals row by FK_DocumentTotals. When written, it appends a
 * SettlementAmount element, and only that element, under the Settlement element that its parent
 * creates.
 */
using System;
using System.Xml.Linq;
using System.Data.SqlClient;
using Dapper;

namespace Sections
{
    public class Payments_Settlement
    {

        public String PrimaryKey { get; set; }
        public String SettlementDiscount { get; set; }
        public String SettlementAmount { get; set; }
        public String SettlementDate { get; set; }
        public String PaymentTerms { get; set; }

        public String FK_DocumentTotals { get; set; }

        public void writeElement(XElement xeb)
        {
            XElement xSettlementAmount = new XElement("SettlementAmount", this.SettlementAmount);
            xeb.Add(xSettlementAmount);
        }
    }
}
