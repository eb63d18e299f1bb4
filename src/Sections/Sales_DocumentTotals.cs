/*
 * Loads the totals block of a document from the DocumentosdeVenda tables and writes it as XML.
 * After processChild, Sales_DocumentTotals holds three totals plus lists of currency, settlement
 * and payment rows. Each list is fetched by its own query on FK_DocumentTotals = PrimaryKey.
 * writeElement adds the three totals to the caller's element, then one wrapper per child row,
 * which the child's writeElement fills with its own values. WithholdingTax follows the same
 * flat-record pattern, but nothing here loads or writes it. processChild must run before
 * writeElement, because the child writers loop over lists that are otherwise null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Xml.Linq;
using Dapper;

namespace Sections
{
    public class Sales_DocumentTotals
    {
        /// <summary>
        /// Shared by every Sales_DocumentTotals and resolved once, on first use of the type.
        /// </summary>
        private static string sqlConnection = Helper.DBHelper.getConnectionString();

        /*------------------------------------------DOCUMENT TOTALS-------------------------------------------------------*/
        public String PrimaryKey { get; set; }
        public String TaxPayable { get; set; }
        public String NetTotal { get; set; }
        public String GrossTotal { get; set; }

        /// <summary>
        /// Neither the FK_ keys nor PrimaryKey reach the XML. PrimaryKey only serves as the filter
        /// value for the child queries.
        /// </summary>
        public String FK_Invoice { get; set; }
        public String FK_Payment { get; set; }
        public String FK_StockMovement { get; set; }

        public String FK_WorkDocument { get; set; }

        /// <summary>
        /// Typed as Sales_Currency, which is separate from the Currency type used by the supplier
        /// DocumentTotals.
        /// </summary>
        public List<Sales_Currency> Currency { get; set; }
        public List<Settlement> Settlement { get; set; }
        public List<Payment> Payment { get; set; }

        public void processChild()
        {
            // Runs three independent queries, each on its own connection. Every call replaces the
            // lists, so a second call reloads them.
            processCurrencyInfo();
            processSettlementInfo();
            processPaymentInfo();
        }

        private void processCurrencyInfo()
        {
            using (IDbConnection db = new SqlConnection(sqlConnection))
            {
                // Rows are matched on FK_DocumentTotals. With no matches the list is empty and no
                // Currency element is written.
                Currency = db.Query<Sales_Currency>("SELECT * FROM DocumentosdeVenda.Currency WHERE FK_DocumentTotals = @PrimaryKey", new { PrimaryKey }).ToList();
            }

        }
        private void processSettlementInfo()
        {
            using (IDbConnection db = new SqlConnection(sqlConnection))
            {
                // ToList buffers the rows, so the list stays usable after the connection is
                // disposed.
                Settlement = db.Query<Settlement>("SELECT * FROM DocumentosdeVenda.Settlement WHERE FK_DocumentTotals = @PrimaryKey", new { PrimaryKey }).ToList();
            }
        }
        private void processPaymentInfo()
        {
            using (IDbConnection db = new SqlConnection(sqlConnection))
            {
                // Payment also has an FK_Payments property, which this filter does not use.
                Payment = db.Query<Payment>("SELECT * FROM DocumentosdeVenda.Payment WHERE FK_DocumentTotals = @PrimaryKey", new { PrimaryKey }).ToList();
            }
        }


        /// <summary>
        /// Totals come first, then every Currency, then every Settlement, then every Payment
        /// element. Unlike Line's Tax, each child row gets its own wrapper: two settlement rows
        /// give two sibling Settlement elements.
        /// </summary>
        public void writeElement(XElement xeb)
        {
            XElement xm = new XElement("TaxPayable", TaxPayable);
            xeb.Add(xm);

            xm = new XElement("NetTotal", NetTotal);
            xeb.Add(xm);

            xm = new XElement("GrossTotal", GrossTotal);
            xeb.Add(xm);

            writeChildCurrency(xeb);

            writeChildSettlement(xeb);

            writeChildPayment(xeb);



        }

        /// <summary>
        /// The wrapper is attached to xeb before the item fills it, so each Currency element ends
        /// up in list order.
        /// </summary>
        private void writeChildCurrency(XElement xeb)
        {
            foreach (var item in this.Currency)
            {
                XElement xm = new XElement("Currency");
                xeb.Add(xm);
                item.writeElement(xm);
            }
        }

        private void writeChildSettlement(XElement xeb)
        {
            foreach (var item in this.Settlement)
            {
                XElement xm = new XElement("Settlement");
                xeb.Add(xm);
                item.writeElement(xm);
            }
        }

        private void writeChildPayment(XElement xeb)
        {
            foreach (var item in this.Payment)
            {
                XElement xm = new XElement("Payment");
                xeb.Add(xm);
                item.writeElement(xm);
            }
        }

    }

    public class Sales_Currency
    {
        /*Currency--------------------------------------------------------------------------------------------------*/
        public String PrimaryKey { get; set; }
        public String CurrencyCode { get; set; }
        public String CurrencyAmount { get; set; }
        public String ExchangeRate { get; set; }

        public String FK_DocumentTotals { get; set; }

        /// <summary>
        /// Fills the Currency wrapper made by writeChildCurrency with CurrencyCode, CurrencyAmount
        /// and ExchangeRate.
        /// </summary>
        public void writeElement(XElement xeb)
        {
            XElement xm = new XElement("CurrencyCode", CurrencyCode);
            xeb.Add(xm);

            xm = new XElement("CurrencyAmount", CurrencyAmount);
            xeb.Add(xm);

            xm = new XElement("ExchangeRate", ExchangeRate);
            xeb.Add(xm);
        }
    }

    public class Settlement
    {
        /*Settlement--------------------------------------------------------------------------------------------------*/
        public String PrimaryKey { get; set; }
        public String SettlementDiscount { get; set; }
        public String SettlementAmount { get; set; }
        public String SettlementDate { get; set; }
        public String PaymentTerms { get; set; }

        public String FK_DocumentTotals { get; set; }

        /// <summary>
        /// Writes four settlement values in fixed order; a null value still yields an empty
        /// element.
        /// </summary>
        public void writeElement(XElement xeb)
        {
            XElement xm = new XElement("SettlementDiscount", SettlementDiscount);
            xeb.Add(xm);

            xm = new XElement("SettlementAmount", SettlementAmount);
            xeb.Add(xm);

            xm = new XElement("SettlementDate", SettlementDate);
            xeb.Add(xm);

            xm = new XElement("PaymentTerms", PaymentTerms);
            xeb.Add(xm);
        }
    }

    /// <summary>
    /// One payment row, written as a Payment element under the totals with thirteen values and none
    /// of its keys.
    /// </summary>
    public class Payment
    {
        /*Payment--------------------------------------------------------------------------------------------------*/
        public String PrimaryKey { get; set; }
        public String PaymentMechanism { get; set; }
        public String PaymentAmount { get; set; }
        public String PaymentDate { get; set; }


        public String PaymentRefNo { get; set; }
        public String Period { get; set; }
        public String TransactionID { get; set; }
        public String TransactionDate { get; set; }
        public String PaymentType { get; set; }
        public String Description { get; set; }
        public String SystemID { get; set; }
        public String SourceID { get; set; }
        public String SystemEntryDate { get; set; }
        public String CustomerID { get; set; }

        public String FK_DocumentTotals { get; set; }
        public String FK_Payments { get; set; }

        /// <summary>
        /// Element order here is the output order. PrimaryKey, FK_DocumentTotals and FK_Payments
        /// are left out.
        /// </summary>
        public void writeElement(XElement xeb)
        {
            XElement xm = new XElement("PaymentMechanism", PaymentMechanism);
            xeb.Add(xm);

            xm = new XElement("PaymentAmount", PaymentAmount);
            xeb.Add(xm);

            xm = new XElement("PaymentDate", PaymentDate);
            xeb.Add(xm);

            xm = new XElement("PaymentRefNo", PaymentRefNo);
            xeb.Add(xm);

            xm = new XElement("Period", Period);
            xeb.Add(xm);

            xm = new XElement("TransactionID", TransactionID);
            xeb.Add(xm);

            xm = new XElement("TransactionDate", TransactionDate);
            xeb.Add(xm);

            xm = new XElement("PaymentType", PaymentType);
            xeb.Add(xm);

            xm = new XElement("Description", Description);
            xeb.Add(xm);

            xm = new XElement("SystemID", SystemID);
            xeb.Add(xm);

            xm = new XElement("SourceID", SourceID);
            xeb.Add(xm);

            xm = new XElement("SystemEntryDate", SystemEntryDate);
            xeb.Add(xm);

            xm = new XElement("CustomerID", CustomerID);
            xeb.Add(xm);
        }
    }

    /// <summary>
    /// Not loaded or written by Sales_DocumentTotals. Whoever holds an instance must call
    /// writeElement with an element it has created.
    /// </summary>
    public class WithholdingTax
    {
        /*WithholdingTax--------------------------------------------------------------------------------------------------*/
        public String PrimaryKey { get; set; }
        public String WithholdingTaxType { get; set; }
        public String WithholdingTaxDescription { get; set; }
        public String WithholdingTaxAmount { get; set; }

        public String FK_Invoice { get; set; }
        public String FK_Payment { get; set; }


        /// <summary>
        /// Adds the three withholding values, in fixed order, to the given element.
        /// </summary>
        public void writeElement(XElement xeb)
        {
            XElement xm = new XElement("WithholdingTaxType", WithholdingTaxType);
            xeb.Add(xm);

            xm = new XElement("WithholdingTaxDescription", WithholdingTaxDescription);
            xeb.Add(xm);

            xm = new XElement("WithholdingTaxAmount", WithholdingTaxAmount);
            xeb.Add(xm);
        }
    }

}
