/*
 * Loads one document line and its child rows from the DocumentosdeVenda tables, then writes them
 * as XML elements. The scalar properties are set from outside. processChild then runs one query
 * per child list, matching FK_Line against this line's PrimaryKey. writeElement adds the line's
 * values to an element supplied by the caller and inserts the child lists at fixed points between
 * them. Each child type only turns its own values into XML. processChild must run before
 * writeElement, because the writers loop over the lists and a list left null throws
 * NullReferenceException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Xml.Linq;
using Dapper;

namespace Sections {
    /// <summary>
    /// All values, amounts and dates included, are held as strings, so they reach the XML exactly
    /// as they were set, with no formatting or checking here.
    /// </summary>
    public class Line {
        /// <summary>
        /// Read once, when the type is first used. If getConnectionString throws, the exception
        /// surfaces as a TypeInitializationException and every later use of Line fails as well.
        /// </summary>
        private static string sqlConnection = Helper.DBHelper.getConnectionString();
        /*---------------------------------------------------Line--------------------------------------------------------*/
        public String PrimaryKey { get; set; }
        public String LineNumber { get; set; }
        public String ProductCode { get; set; }
        public String ProductDescription { get; set; }
        public String Quantity { get; set; }
        public String UnitOfMeasure { get; set; }
        public String UnitPrice { get; set; }
        public String TaxBase { get; set; }
        public String TaxPointDate { get; set; }
        public String Description { get; set; }
        public String DebitAmount { get; set; }
        public String CreditAmount { get; set; }
        public String TaxExemptionReason { get; set; }
        public String TaxExemptionCode { get; set; }
        public String SettlementAmount { get; set; }

        /// <summary>
        /// None of the FK_ properties, nor PrimaryKey, is emitted by writeElement; they are only
        /// carried on the object.
        /// </summary>
        public String FK_Invoice { get; set; }
        public String FK_Payment { get; set; }
        public String FK_StockMovement { get; set; }

        public String FK_WorkDocument { get; set; }

        /// <summary>
        /// Each child list stays null until processChild, or a caller, assigns it.
        /// </summary>
        public List<OrderReferences> OrderReferences { get; set; }

        public List<References> References { get; set; }
        public List<ProductSerialNumber> ProductSerialNumber { get; set; }

        public List<Tax> Tax { get; set; }
        public List<CustomsInformation> CustomsInformation { get; set; }

        // MÉTODO PARA CARREGAR A INFORMAÇÃO RELATIVA ÀS SUBSTAÇÕES! :)

        public void processChild()
        {
            // Each call opens its own connection and replaces its list wholesale, so calling
            // processChild twice reloads rather than appends. The five queries are independent, so
            // their order does not change the result.
            processOrderReferencesInfo();
            processReferencesInfo();
            processProductSerialNumberInfo();
            processTaxInfo();
            processCustomsInformationInfo();
        }

        private void processOrderReferencesInfo()
        {
            // The using block disposes the connection once the query ends; Dapper opens a closed
            // connection itself for the duration of the call.
            using (IDbConnection db = new SqlConnection(sqlConnection))
            {
                // The anonymous object supplies @PrimaryKey from this line's own PrimaryKey.
                // ToList buffers every row before the connection is disposed. No matching rows
                // gives an empty list, and then writeChildOrderReferences writes nothing.
                OrderReferences = db.Query<OrderReferences>("SELECT * FROM DocumentosdeVenda.OrderReferences WHERE FK_Line = @PrimaryKey", new { PrimaryKey }).ToList();
            }
        }
        private void processReferencesInfo()
        {
            using (IDbConnection db = new SqlConnection(sqlConnection))
            {
                // References is bracketed because REFERENCES is a reserved word in T-SQL.
                References = db.Query<References>("SELECT * FROM DocumentosdeVenda.[References] WHERE FK_Line = @PrimaryKey", new { PrimaryKey }).ToList();
            }
                
        }
        private void processProductSerialNumberInfo()
        {
            using (IDbConnection db = new SqlConnection(sqlConnection))
            {
                // An empty result here still produces an empty ProductSerialNumber element in
                // writeElement, unlike an empty OrderReferences list.
                ProductSerialNumber = db.Query<ProductSerialNumber>("SELECT * FROM DocumentosdeVenda.ProductSerialNumber WHERE FK_Line = @PrimaryKey", new { PrimaryKey }).ToList();
            }
        }
        private void processTaxInfo()
        {
            using (IDbConnection db = new SqlConnection(sqlConnection))
            {
                Tax = db.Query<Tax>("SELECT * FROM DocumentosdeVenda.Tax WHERE FK_Line = @PrimaryKey", new { PrimaryKey }).ToList();
            }
        }
        private void processCustomsInformationInfo()
        {
            using (IDbConnection db = new SqlConnection(sqlConnection))
            {
                CustomsInformation = db.Query<CustomsInformation>("SELECT * FROM DocumentosdeVenda.CustomsInformation WHERE FK_Line = @PrimaryKey", new { PrimaryKey }).ToList();
            }
        }


        /// <summary>
        /// Children are added straight to xeb, so the caller owns the element that encloses the
        /// line. Output order follows the order of the calls below, and moving a call moves that
        /// group in the output. A null property yields an empty element rather than being skipped,
        /// because XElement ignores null content.
        /// </summary>
        public void writeElement(XElement xeb)
        {
            XElement xm = new XElement("LineNumber", LineNumber);
            xeb.Add(xm);

            // The OrderReferences elements come right after LineNumber and before the product
            // values.
            writeChildOrderReferences(xeb);

            xm = new XElement("ProductCode", ProductCode);
            xeb.Add(xm);

            xm = new XElement("ProductDescription", ProductDescription);
            xeb.Add(xm);

            xm = new XElement("Quantity", Quantity);
            xeb.Add(xm);

            xm = new XElement("UnitOfMeasure", UnitOfMeasure);
            xeb.Add(xm);

            xm = new XElement("UnitPrice", UnitPrice);
            xeb.Add(xm);

            xm = new XElement("TaxBase", TaxBase);
            xeb.Add(xm);

            xm = new XElement("TaxPointDate", TaxPointDate);
            xeb.Add(xm);

            // References sit between TaxPointDate and Description, and serial numbers come after
            // Description.
            writeChildReferences(xeb);

            xm = new XElement("Description", Description);
            xeb.Add(xm);

            writeChildProductSerialNumber(xeb);

            xm = new XElement("DebitAmount", DebitAmount);
            xeb.Add(xm);

            xm = new XElement("CreditAmount", CreditAmount);
            xeb.Add(xm);

            // Tax comes after both amounts and before the exemption fields. The wrapper it returns
            // is not used here.
            writeChildTax(xeb);

            xm = new XElement("TaxExemptionReason", TaxExemptionReason);
            xeb.Add(xm);

            xm = new XElement("TaxExemptionCode", TaxExemptionCode);
            xeb.Add(xm);

            xm = new XElement("SettlementAmount", SettlementAmount);
            xeb.Add(xm);

            writeChildCustomsInformation(xeb);

        }


        /// <summary>
        /// Writes one OrderReferences element per item, each holding that item's OriginatingON and
        /// OrderDate.
        /// </summary>
        private void writeChildOrderReferences(XElement xeb)
        {
            foreach (var item in this.OrderReferences)
            {
                XElement xm = new XElement("OrderReferences");
                xeb.Add(xm);
                item.writeElement(xm);
            }
        }

        /// <summary>
        /// Same shape as the method above: one References element per item, and nothing for an
        /// empty list.
        /// </summary>
        private void writeChildReferences(XElement xeb)
        {
            foreach (var item in this.References)
            {
                XElement xm = new XElement("References");
                xeb.Add(xm);
                item.writeElement(xm);
            }
        }


        /// <summary>
        /// Unlike the two writers above, this one always adds exactly one ProductSerialNumber
        /// element, even for an empty list, and places every item's SerialNumber inside it. Two
        /// serial rows give one wrapper holding two SerialNumber elements.
        /// </summary>
        private XElement writeChildProductSerialNumber(XElement xeb)
        {
            XElement xm = new XElement("ProductSerialNumber");
            xeb.Add(xm);


            foreach (var item in this.ProductSerialNumber)
            {
                item.writeElement(xm);
            }


            return xm;
        }
        /// <summary>
        /// Same single-wrapper shape. With two Tax rows, the one Tax element holds TaxType,
        /// TaxCountryRegion, TaxCode, TaxPercentage and TaxAmount for the first row, then the same
        /// five for the second.
        /// </summary>
        private XElement writeChildTax(XElement xeb)
        {
            XElement xm = new XElement("Tax");
            xeb.Add(xm);


            foreach (var item in this.Tax)
            {
                item.writeElement(xm);
            }


            return xm;
        }
        /// <summary>
        /// Also a single wrapper: the ARCNo and IECAmount pairs of all items follow one another
        /// inside it.
        /// </summary>
        private XElement writeChildCustomsInformation(XElement xeb)
        {
            XElement xm = new XElement("CustomsInformation");
            xeb.Add(xm);

            foreach (var item in this.CustomsInformation)
            {
                item.writeElement(xm);
            }


            return xm;
        }
    }


    /// <summary>
    /// Flat record for one order reference row. Its writeElement fills a wrapper that Line has
    /// already created and attached.
    /// </summary>
    public class OrderReferences
    {
        /*OrderReferences--------------------------------------------------------------------------------------------------*/

        public String PrimaryKey { get; set; }
        public String OriginatingON { get; set; }
        public String OrderDate { get; set; }

        public String FK_Line { get; set; }

        /// <summary>
        /// Writes only OriginatingON and OrderDate; PrimaryKey and FK_Line stay out of the XML.
        /// </summary>
        public void writeElement(XElement xeb)
        {
            XElement xm = new XElement("OriginatingON", OriginatingON);
            xeb.Add(xm);

            xm = new XElement("OrderDate", OrderDate);
            xeb.Add(xm);
        }
    }

    public class References
    {
        /*References--------------------------------------------------------------------------------------------------*/
        public String PrimaryKey { get; set; }
        public String Reference { get; set; }
        public String Reason { get; set; }

        public String FK_Line { get; set; }

        /// <summary>
        /// Writes Reference, then Reason, into the wrapper created by Line.
        /// </summary>
        public void writeElement(XElement xeb)
        {
            XElement xm = new XElement("Reference", Reference);
            xeb.Add(xm);

            xm = new XElement("Reason", Reason);
            xeb.Add(xm);
        }
    }

    public class ProductSerialNumber
    {
        /*ProductSerialNumber-----------------------------------------------------------------------------------------*/
        public String PrimaryKey { get; set; }
        public String SerialNumber { get; set; }

        public String FK_Line { get; set; }

        /// <summary>
        /// Called once per serial number on the shared ProductSerialNumber wrapper, so it adds a
        /// bare SerialNumber element with no wrapper of its own.
        /// </summary>
        public void writeElement(XElement xeb)
        {
            XElement xm = new XElement("SerialNumber", SerialNumber);
            xeb.Add(xm);
        }
    }


    public class Tax
    {
        /*Tax-----------------------------------------------------------------------------------------*/
        public String PrimaryKey { get; set; }
        public String TaxType { get; set; }
        public String TaxCountryRegion { get; set; }
        public String TaxCode { get; set; }
        public String TaxPercentage { get; set; }
        public String TaxAmount { get; set; }

        public String FK_Line { get; set; }

        /// <summary>
        /// Writes five elements in fixed order. Several Tax items share one wrapper, so this order
        /// is the only thing that groups their values by position.
        /// </summary>
        public void writeElement(XElement xeb)
        {
            XElement xm = new XElement("TaxType", TaxType);
            xeb.Add(xm);

            xm = new XElement("TaxCountryRegion", TaxCountryRegion);
            xeb.Add(xm);

            xm = new XElement("TaxCode", TaxCode);
            xeb.Add(xm);

            xm = new XElement("TaxPercentage", TaxPercentage);
            xeb.Add(xm);

            xm = new XElement("TaxAmount", TaxAmount);
            xeb.Add(xm);
        }
    }

    public class CustomsInformation
    {
        /*CustomsInformation-----------------------------------------------------------------------------------------*/
        public String PrimaryKey { get; set; }
        public String ARCNo { get; set; }
        public String IECAmount { get; set; }

        public String FK_Line { get; set; }
        /// <summary>
        /// Adds ARCNo then IECAmount to the shared CustomsInformation element, with no per-item
        /// wrapper.
        /// </summary>
        public void writeElement(XElement xeb)
        {
            XElement xm = new XElement("ARCNo", ARCNo);
            xeb.Add(xm);

            xm = new XElement("IECAmount", IECAmount);
            xeb.Add(xm);
        }
    }

}
