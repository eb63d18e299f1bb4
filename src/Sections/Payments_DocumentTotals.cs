/*
 * Loads and writes the totals block of a payment document. After an instance is filled from a row,
 * processChild queries the Settlement and Currency tables for rows whose FK_DocumentTotals equals
 * this PrimaryKey, each query through its own short-lived connection. writeElement then emits the
 * three totals, followed by one Settlement element per settlement row and one Currency element per
 * currency row. processChild must run first, because the write loops iterate the lists it assigns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using Dapper;
using System.Xml.Linq;
using System.Data;

namespace Sections
{
    public class Payments_DocumentTotals
    {
        /// <summary>
        /// The connection string is held in a static field, so it is fetched once for the class and
        /// shared by every instance's queries.
        /// </summary>
        private static string sqlConnection = Helper.DBHelper.getConnectionString();

        public String PrimaryKey { get; set; }
        public String TaxPayable { get; set; }
        public String NetTotal { get; set; }
        public String GrossTotal { get; set; }

        public String FK_Invoice { get; set; }
        public String FK_Payment { get; set; }
        public String FK_StockMovement { get; set; }
        public String FK_WorkDocument { get; set; }

        public List<Payments_Settlement> Settlement { get; set; }
        public List<Payments_Currency> Currency { get; set; }

        public void processChild()
        {
            this.processSettlementInfo();
            this.processCurrencyInfo();
        }

        private void processSettlementInfo()
        {
            using (IDbConnection sqlConn = new SqlConnection(sqlConnection))
            {
                // Dapper maps each result column onto the Payments_Settlement property of the same
                // name. With no matching rows the list is empty, so the write loop adds nothing.
                this.Settlement = sqlConn.Query<Payments_Settlement>("SELECT * FROM DocumentosdeRecibosEmitidos.Settlement WHERE FK_DocumentTotals = @PrimaryKey", new { PrimaryKey = this.PrimaryKey }).ToList();
            }
        }

        private void processCurrencyInfo()
        {
            using (IDbConnection sqlConn = new SqlConnection(sqlConnection))
            {
                this.Currency = sqlConn.Query<Payments_Currency>("SELECT * FROM DocumentosdeRecibosEmitidos.Currency WHERE FK_DocumentTotals = @PrimaryKey", new { PrimaryKey = this.PrimaryKey }).ToList();
            }
        }

        public void writeElement(XElement xeb)
        {
            XElement xTaxPayable = new XElement("TaxPayable", this.TaxPayable);
            xeb.Add(xTaxPayable);

            XElement xNetTotal = new XElement("NetTotal", this.NetTotal);
            xeb.Add(xNetTotal);

            XElement xGrossTotal = new XElement("GrossTotal", this.GrossTotal);
            xeb.Add(xGrossTotal);

            writeChildSettlement(xeb);
            writeChildCurrency(xeb);
        }

        /// <summary>
        /// Each row gets its own Settlement wrapper; for example, two settlement rows yield two
        /// sibling Settlement elements after GrossTotal.
        /// </summary>
        private void writeChildSettlement(XElement xeb)
        {
            foreach (var settLine in this.Settlement)
            {
                XElement xSettlement = new XElement("Settlement");
                xeb.Add(xSettlement);
                settLine.writeElement(xSettlement);
            }
        }

        private void writeChildCurrency(XElement xeb)
        {
            foreach (var currLine in this.Currency)
            {
                XElement xCurrency = new XElement("Currency");
                xeb.Add(xCurrency);
                currLine.writeElement(xCurrency);
            }
        }


    }
}
