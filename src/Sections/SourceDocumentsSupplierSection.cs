/*
 * Builds the supplier source-documents tree from the DocumentosComerciaisFornecedores tables and
 * writes it as XML. Loading runs top down. processSourceDocumentsInfo creates the SourceDocuments
 * objects and calls processChild on each; that loads every Invoices row, each of which loads its
 * Invoice rows, each of which loads its DocumentTotals rows, each of which loads its Currency
 * rows. Each level issues one query per parent object, on its own connection, keyed by the
 * parent's PrimaryKey. Writing mirrors the tree, with each writeElement filling an element made by
 * its parent, so loading must finish before writing.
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
    /// <summary>
    /// Internal entry point for the supplier branch. Besides the connection string it holds no
    /// state.
    /// </summary>
    class SourceDocumentsSupplierSection
    {
        private static string sqlConnection = Helper.DBHelper.getConnectionString();

        public static List<Sections.SourceDocuments> processSourceDocumentsInfo()
        {
            using (IDbConnection db = new SqlConnection(sqlConnection))
            {
                // SELECT 1 returns a single row, so the list holds one SourceDocuments object. The
                // unnamed column matches no property, so the object only serves as the root to
                // load from.
                List<Sections.SourceDocuments> list_sds = db.Query<Sections.SourceDocuments>("SELECT 1").ToList();
                foreach (Sections.SourceDocuments sd in list_sds)
                {
                    // Loading happens while the outer using block is still open; the children open
                    // connections of their own.
                    sd.processChild();
                }

                return list_sds;
            }
        }
    }

    public class SourceDocuments
    {
        private static string sqlConnection = Helper.DBHelper.getConnectionString();
        /*------------------------------------------SOURCE DOCUMENTS SUPPLIER SECTION-------------------------------------------------------*/
        public List<Invoices> Invoices { get; set; }

        /// <summary>
        /// The only loading entry point. Invoices stays null until this runs, and writeElement
        /// would throw before that.
        /// </summary>
        public void processChild()
        {
            processInvoicesInfo();

        }
        private void processInvoicesInfo()
        {
            using (IDbConnection db = new SqlConnection(sqlConnection))
            {
                // The query has no filter, so each SourceDocuments object receives all Invoices
                // rows; FK_SourceDocuments is not consulted.
                Invoices = db.Query<Invoices>("SELECT * FROM DocumentosComerciaisFornecedores.Invoices").ToList();

                // Each Invoices object loads its own Invoice rows, so the number of queries grows
                // with the number of rows at each level.
                foreach (Invoices inv in Invoices)
                {
                    inv.processChild();
                }
            }

        }

        /// <summary>
        /// Writes one Invoices element per loaded object straight into xeb, with no wrapper of its
        /// own.
        /// </summary>
        public void writeElement(XElement xeb)
        {

            foreach (Invoices item in this.Invoices)
            {
                XElement xm = new XElement("Invoices");
                xeb.Add(xm);
                item.writeElement(xm);
            }
        }

    }


    public class Invoices
    {
        private static string sqlConnection = Helper.DBHelper.getConnectionString();
        /*Invoices--------------------------------------------------------------------------------------------------*/
        public String PrimaryKey { get; set; }
        public String NumberOfEntries { get; set; }

        public String FK_SourceDocuments { get; set; }

        public List<Invoice> Invoice { get; set; }

        public void processChild()
        {
            processInvoiceInfo();
        }
        private void processInvoiceInfo()
        {
            using (IDbConnection db = new SqlConnection(sqlConnection))
            {
                // Invoice rows are tied to their group through FK_Invoices.
                Invoice = db.Query<Invoice>("SELECT * FROM DocumentosComerciaisFornecedores.Invoice WHERE FK_Invoices = @PrimaryKey", new { PrimaryKey }).ToList();

                foreach (Invoice inv in Invoice)
                {
                    inv.processChild();
                }
            }

        }

        /// <summary>
        /// NumberOfEntries is written as stored, not counted from the Invoice list.
        /// </summary>
        public void writeElement(XElement xeb)
        {
            XElement xm = new XElement("NumberOfEntries", NumberOfEntries);
            xeb.Add(xm);

            writeChildInvoice(xeb);

        }


        private void writeChildInvoice(XElement xeb)
        {
            foreach (var item in this.Invoice)
            {
                XElement xm = new XElement("Invoice");
                xeb.Add(xm);
                item.writeElement(xm);
            }
        }

    }

    public class Invoice
    {
        private static string sqlConnection = Helper.DBHelper.getConnectionString();
        /*------------------------------------------INVOICE-------------------------------------------------------*/
        public String PrimaryKey { get; set; }
        public String InvoiceDate { get; set; }
        public String Period { get; set; }
        public String InvoiceType { get; set; }
        public String SourceID { get; set; }
        public String SupplierID { get; set; }
        public String InvoiceNo { get; set; }

        public String FK_Invoices { get; set; }

        public List<DocumentTotals> DocumentTotals { get; set; }

        public void processChild()
        {
            processDocumentTotalsInfo();

        }
        private void processDocumentTotalsInfo()
        {
            using (IDbConnection db = new SqlConnection(sqlConnection))
            {
                // Totals are keyed on FK_Invoice, and each then loads its Currency rows, the
                // deepest level of the tree.
                DocumentTotals = db.Query<DocumentTotals>("SELECT * FROM DocumentosComerciaisFornecedores.DocumentTotals WHERE FK_Invoice = @PrimaryKey", new { PrimaryKey }).ToList();

                foreach (DocumentTotals totals in DocumentTotals)
                {
                    totals.processChild();
                }
            }

        }

        /// <summary>
        /// Writes six invoice values, then the DocumentTotals wrapper; the wrapper returned to this
        /// method is not needed.
        /// </summary>
        public void writeElement(XElement xeb)
        {
            XElement xm = new XElement("InvoiceDate", InvoiceDate);
            xeb.Add(xm);

            xm = new XElement("Period", Period);
            xeb.Add(xm);

            xm = new XElement("InvoiceType", InvoiceType);
            xeb.Add(xm);

            xm = new XElement("SourceID", SourceID);
            xeb.Add(xm);

            xm = new XElement("SupplierID", SupplierID);
            xeb.Add(xm);

            xm = new XElement("InvoiceNo", InvoiceNo);
            xeb.Add(xm);


            writeChildDocumentTotals(xeb);

        }

        /// <summary>
        /// Always adds one DocumentTotals element, which stays empty when there are no totals. Two
        /// totals rows put two sets of InputTax through DeductiblePercentage inside that single
        /// element, each set followed by its own Currency elements.
        /// </summary>
        private XElement writeChildDocumentTotals(XElement xeb)
        {
            XElement xm = new XElement("DocumentTotals");
            xeb.Add(xm);

            foreach (var item in this.DocumentTotals)
            {
                item.writeElement(xm);
            }


            return xm;
        }

    }

    public class DocumentTotals
    {
        private static string sqlConnection = Helper.DBHelper.getConnectionString();
        /*------------------------------------------DOCUMENT TOTALS-------------------------------------------------------*/

        public String PrimaryKey { get; set; }
        public String InputTax { get; set; }
        public String TaxBase { get; set; }
        public String GrossTotal { get; set; }
        public String DeductibleTax { get; set; }
        public String DeductiblePercentage { get; set; }

        public String FK_Invoice { get; set; }

        public List<Currency> Currency { get; set; }

        public void processChild()
        {
            processCurrencyInfo();

        }
        /// <summary>
        /// Last level of loading: Currency rows are not asked to load anything further.
        /// </summary>
        private void processCurrencyInfo()
        {
            using (IDbConnection db = new SqlConnection(sqlConnection))
            {
                Currency = db.Query<Currency>("SELECT * FROM DocumentosComerciaisFornecedores.Currency WHERE FK_DocumentTotals = @PrimaryKey", new { PrimaryKey }).ToList();
            }

        }



        /// <summary>
        /// Writes five values, then one Currency element per row, all added to the element passed
        /// in.
        /// </summary>
        public void writeElement(XElement xeb)
        {
            XElement xm = new XElement("InputTax", InputTax);
            xeb.Add(xm);

            xm = new XElement("TaxBase", TaxBase);
            xeb.Add(xm);

            xm = new XElement("GrossTotal", GrossTotal);
            xeb.Add(xm);

            xm = new XElement("DeductibleTax", DeductibleTax);
            xeb.Add(xm);

            xm = new XElement("DeductiblePercentage", DeductiblePercentage);
            xeb.Add(xm);

            writeChildCurrency(xeb);



        }

        private void writeChildCurrency(XElement xeb)
        {
            foreach (var item in this.Currency)
            {
                XElement xm = new XElement("Currency");
                xeb.Add(xm);
                item.writeElement(xm);
            }
        }

    }

}
