/*
 * Builds the sales-invoice part of an XML export from the database. SalesInvoicesSection loads
 * every SalesInvoices row, and each object's processChild fills its invoices. Each invoice's
 * processChild then fills its status, special regimes, ship-to and ship-from with their addresses,
 * lines, totals and withholding tax, using one query per child table keyed on the parent's
 * PrimaryKey. Writing walks the same tree: the writeElement methods here append their scalar
 * fields to a caller-supplied element and recurse into any child lists. Loading must finish before
 * writing, because the write loops iterate the lists that processChild assigns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Data.SqlClient;
using Dapper;
using System.Data;

namespace Sections
{
    class SalesInvoicesSection
    {
        /// <summary>
        /// The connection string is held statically, so it is fetched once for this class.
        /// SalesInvoices, Sales_Invoice, ShipTo and ShipFrom each hold their own copy in the same
        /// way.
        /// </summary>
        private static string sqlConnection = Helper.DBHelper.getConnectionString();

        public static List<SalesInvoices> processSalesInvoicesInfo()
        {
            using (IDbConnection sqlConn = new SqlConnection(sqlConnection))
            {
                // There is no filter, so every row of the SalesInvoices table is loaded. Its
                // columns are mapped by name onto the string properties.
                var salesInvoicesList = sqlConn.Query<SalesInvoices>("SELECT * FROM DocumentosdeVenda.SalesInvoices").ToList();

                // Children are loaded eagerly for each row while this connection is still open,
                // and each child query opens a further connection of its own. For example, one
                // SalesInvoices row with two invoices, each with one ShipTo and one ShipFrom,
                // costs 1 + 1 + 2 × 9 = 20 queries, before counting anything that the Line and
                // DocumentTotals children add.
                foreach (var salesInvoices in salesInvoicesList)
                {
                    salesInvoices.processChild();
                }

                return salesInvoicesList;
            }
        }
    }

    public class SalesInvoices
    {
        private static string sqlConnection = Helper.DBHelper.getConnectionString();

        public String PrimaryKey { get; set; }
        public String NumberOfEntries { get; set; }
        public String TotalDebit { get; set; }
        public String TotalCredit { get; set; }

        /// <summary>
        /// processChild fills this list, and it stays null until then; writeElement's loop needs it
        /// set.
        /// </summary>
        public List<Sales_Invoice> Invoice { get; set; }

        public void processChild()
        {
            this.processInvoiceInfo();
        }

        /// <summary>
        /// This connection stays open while each invoice loads its subtree. Up to four connections
        /// are then open at once: the top-level one, this one, the invoice's ShipTo or ShipFrom
        /// query and that row's address query.
        /// </summary>
        private void processInvoiceInfo()
        {
            using (IDbConnection sqlConn = new SqlConnection(sqlConnection))
            {
                // Selects the invoices whose FK_SalesInvoices equals this PrimaryKey, passed as a
                // query parameter rather than spliced into the SQL text.
                this.Invoice = sqlConn.Query<Sales_Invoice>("SELECT * FROM DocumentosdeVenda.Invoice WHERE FK_SalesInvoices = @PrimaryKey", new { PrimaryKey = this.PrimaryKey }).ToList();

                foreach (var invoice in this.Invoice)
                {
                    invoice.processChild();
                }
            }
        }

        /// <summary>
        /// Appends the three control totals, then one Invoice element per loaded invoice after
        /// them.
        /// </summary>
        public void writeElement(XElement xeb)
        {
            XElement xNumberOfEntries = new XElement("NumberOfEntries", this.NumberOfEntries);
            xeb.Add(xNumberOfEntries);

            XElement xTotalDebit = new XElement("TotalDebit", this.TotalDebit);
            xeb.Add(xTotalDebit);

            XElement xTotalCredit = new XElement("TotalCredit", this.TotalCredit);
            xeb.Add(xTotalCredit);

            this.writeChildInvoice(xeb);
        }

        private void writeChildInvoice(XElement xeb)
        {
            foreach (var invoice in this.Invoice)
            {
                XElement xInvoice = new XElement("Invoice");
                xeb.Add(xInvoice);
                invoice.writeElement(xInvoice);
            }
        }
    }

    public class Sales_Invoice
    {
        private static string sqlConnection = Helper.DBHelper.getConnectionString();

        /// <summary>
        /// PrimaryKey is the value that every child query filters on, so it must be loaded before
        /// processChild runs.
        /// </summary>
        public String PrimaryKey { get; set; }
        public String InvoiceNo { get; set; }
        public String Hash { get; set; }
        public String HashControl { get; set; }
        public String Period { get; set; }
        public String InvoiceDate { get; set; }
        public String InvoiceType { get; set; }
        public String SourceID { get; set; }
        public String EACCode { get; set; }
        public String SystemEntryDate { get; set; }
        public String TransactionID { get; set; }
        public String CustomerID { get; set; }
        public String MovementEndTime { get; set; }
        public String MovementStartTime { get; set; }


        public String FK_SalesInvoices { get; set; }

        public List<DocumentStatus> DocumentStatus { get; set; }
        public List<SpecialRegimes> SpecialRegimes { get; set; }
        public List<ShipTo> ShipTo { get; set; }
        public List<ShipFrom> ShipFrom { get; set; }
        public List<Line> Line { get; set; }
        public List<Sales_DocumentTotals> DocumentTotals { get; set; }
        public List<WithholdingTax> WithholdingTax { get; set; }

        /// <summary>
        /// The seven loads are independent queries. Their order here does not set the output order,
        /// which writeElement fixes.
        /// </summary>
        public void processChild()
        {
            this.processDocumentStatusInfo();
            this.processSpecialRegimesInfo();
            this.processShipToInfo();
            this.processShipFromInfo();
            this.processLineInfo();
            this.processDocumentTotalsInfo();
            this.processWithholdingTaxInfo();
        }

        private void processDocumentStatusInfo()
        {
            using (IDbConnection sqlConn = new SqlConnection(sqlConnection))
            {
                // Status rows are not processed further; their fields come straight from the row.
                this.DocumentStatus = sqlConn.Query<DocumentStatus>("SELECT * FROM DocumentosdeVenda.DocumentStatus WHERE FK_Invoice = @PrimaryKey", new { PrimaryKey = this.PrimaryKey }).ToList();
            }
        }

        private void processSpecialRegimesInfo()
        {
            using (IDbConnection sqlConn = new SqlConnection(sqlConnection))
            {
                this.SpecialRegimes = sqlConn.Query<SpecialRegimes>("SELECT * FROM DocumentosdeVenda.SpecialRegimes WHERE FK_Invoice = @PrimaryKey", new { PrimaryKey = this.PrimaryKey }).ToList();
            }
        }

        private void processShipToInfo()
        {
            using (IDbConnection sqlConn = new SqlConnection(sqlConnection))
            {
                // ShipTo rows are selected by FK_Invoice, and each one then queries its addresses
                // by its own key.
                this.ShipTo = sqlConn.Query<ShipTo>("SELECT * FROM DocumentosdeVenda.ShipTo WHERE FK_Invoice = @PrimaryKey", new { PrimaryKey = this.PrimaryKey }).ToList();

                foreach (var shipTo in this.ShipTo)
                {
                    shipTo.processChild();
                }
            }
        }

        private void processShipFromInfo()
        {
            using (IDbConnection sqlConn = new SqlConnection(sqlConnection))
            {
                this.ShipFrom = sqlConn.Query<ShipFrom>("SELECT * FROM DocumentosdeVenda.ShipFrom WHERE FK_Invoice = @PrimaryKey", new { PrimaryKey = this.PrimaryKey }).ToList();

                foreach (var shipFrom in this.ShipFrom)
                {
                    shipFrom.processChild();
                }
            }
        }

        private void processLineInfo()
        {
            using (IDbConnection sqlConn = new SqlConnection(sqlConnection))
            {
                // Line rows get their own processChild call, the same pattern as ShipTo, ShipFrom
                // and DocumentTotals. DocumentStatus, SpecialRegimes and WithholdingTax rows get
                // none.
                this.Line = sqlConn.Query<Line>("SELECT * FROM DocumentosdeVenda.Line WHERE FK_Invoice = @PrimaryKey", new { PrimaryKey = this.PrimaryKey }).ToList();

                foreach (var aLine in this.Line)
                {
                    aLine.processChild();
                }
            }
        }

        private void processDocumentTotalsInfo()
        {
            using (IDbConnection sqlConn = new SqlConnection(sqlConnection))
            {
                // Each totals row runs its own processChild before this method returns.
                this.DocumentTotals = sqlConn.Query<Sales_DocumentTotals>("SELECT * FROM DocumentosdeVenda.DocumentTotals WHERE FK_Invoice = @PrimaryKey", new { PrimaryKey = this.PrimaryKey }).ToList();

                foreach (var documentTotals in this.DocumentTotals)
                {
                    documentTotals.processChild();
                }
            }
        }

        private void processWithholdingTaxInfo()
        {
            using (IDbConnection sqlConn = new SqlConnection(sqlConnection))
            {
                this.WithholdingTax = sqlConn.Query<WithholdingTax>("SELECT * FROM DocumentosdeVenda.WithholdingTax WHERE FK_Invoice = @PrimaryKey", new { PrimaryKey = this.PrimaryKey }).ToList();
            }
        }

        /// <summary>
        /// Child sections are interleaved with scalar fields. DocumentStatus follows InvoiceNo,
        /// SpecialRegimes follows InvoiceType, ShipTo and ShipFrom follow CustomerID, and Line,
        /// DocumentTotals and WithholdingTax come last. Moving a call moves that block in the
        /// output, so the call order here is the element order of the invoice.
        /// </summary>
        public void writeElement(XElement xeb)
        {
            XElement xInvoiceNo = new XElement("InvoiceNo", this.InvoiceNo);
            xeb.Add(xInvoiceNo);
            this.writeChildDocumentStatus(xeb);

            XElement xHash = new XElement("Hash", this.Hash);
            xeb.Add(xHash);

            XElement xHashControl = new XElement("HashControl", this.HashControl);
            xeb.Add(xHashControl);

            XElement xPeriod = new XElement("Period", this.Period);
            xeb.Add(xPeriod);

            XElement xInvoiceDate = new XElement("InvoiceDate", this.InvoiceDate);
            xeb.Add(xInvoiceDate);

            XElement xInvoiceType = new XElement("InvoiceType", this.InvoiceType);
            xeb.Add(xInvoiceType);
            this.writeChildSpecialRegimes(xeb);

            XElement xSourceID = new XElement("SourceID", this.SourceID);
            xeb.Add(xSourceID);

            XElement xEACCode = new XElement("EACCode", this.EACCode);
            xeb.Add(xEACCode);

            XElement xSystemEntryDate = new XElement("SystemEntryDate", this.SystemEntryDate);
            xeb.Add(xSystemEntryDate);

            XElement xTransactionID = new XElement("TransactionID", this.TransactionID);
            xeb.Add(xTransactionID);

            XElement xCustomerID = new XElement("CustomerID", this.CustomerID);
            xeb.Add(xCustomerID);
            // ShipTo precedes ShipFrom. Each of these wrapper blocks appears once even when it has
            // no rows.
            this.writeChildShipTo(xeb);
            this.writeChildShipFrom(xeb);

            XElement xMovementEndTime = new XElement("MovementEndTime", this.MovementEndTime);
            xeb.Add(xMovementEndTime);

            XElement xMovementStartTime = new XElement("MovementStartTime", this.MovementStartTime);
            xeb.Add(xMovementStartTime);

            this.writeChildLine(xeb);
            this.writeChildDocumentTotals(xeb);
            this.writeChildWithholdingTax(xeb);
        }

        /// <summary>
        /// Creates one DocumentStatus wrapper even when there are no rows, and writes every row's
        /// fields into that same wrapper. For example, two status rows give one DocumentStatus
        /// element with ten children, and no rows give an empty element. SpecialRegimes, ShipTo,
        /// ShipFrom and DocumentTotals follow this same single-wrapper pattern.
        /// </summary>
        private XElement writeChildDocumentStatus(XElement xeb)
        {
            XElement xDocumentStatus = new XElement("DocumentStatus");
            xeb.Add(xDocumentStatus);

            foreach (var documentStatus in this.DocumentStatus)
            {
                documentStatus.writeElement(xDocumentStatus);
            }

            return xDocumentStatus;
        }

        private XElement writeChildSpecialRegimes(XElement xeb)
        {
            XElement xSpecialRegimes = new XElement("SpecialRegimes");
            xeb.Add(xSpecialRegimes);

            foreach (var specialRegimes in this.SpecialRegimes)
            {
                specialRegimes.writeElement(xSpecialRegimes);
            }

            return xSpecialRegimes;
        }

        private XElement writeChildShipTo(XElement xeb)
        {
            XElement xShipTo = new XElement("ShipTo");
            xeb.Add(xShipTo);

            foreach (var shipTo in this.ShipTo)
            {
                shipTo.writeElement(xShipTo);
            }

            return xShipTo;
        }

        private XElement writeChildShipFrom(XElement xeb)
        {
            XElement xShipFrom = new XElement("ShipFrom");
            xeb.Add(xShipFrom);
            foreach (var shipFrom in this.ShipFrom)
            {
                shipFrom.writeElement(xShipFrom);
            }

            return xShipFrom;
        }

        /// <summary>
        /// Unlike the wrapper methods above, each line gets its own Line element, and nothing is
        /// written when there are no lines. For example, three lines give three sibling Line
        /// elements.
        /// </summary>
        private void writeChildLine(XElement xeb)
        {
            foreach (var line in this.Line)
            {
                XElement xLine = new XElement("Line");
                xeb.Add(xLine);
                line.writeElement(xLine);
            }
        }

        /// <summary>
        /// Same single-wrapper pattern: every totals row writes into one DocumentTotals element.
        /// </summary>
        private XElement writeChildDocumentTotals(XElement xeb)
        {
            XElement xDocumentTotals = new XElement("DocumentTotals");
            xeb.Add(xDocumentTotals);

            foreach (var documentTotals in this.DocumentTotals)
            {
                documentTotals.writeElement(xDocumentTotals);
            }

            return xDocumentTotals;
        }

        /// <summary>
        /// One WithholdingTax element per row, as with Line, and none when the list is empty.
        /// </summary>
        private void writeChildWithholdingTax(XElement xeb)
        {
            foreach (var withholdingTax in this.WithholdingTax)
            {
                XElement xWithholdingTax = new XElement("WithholdingTax");
                xeb.Add(xWithholdingTax);
                withholdingTax.writeElement(xWithholdingTax);
            }
        }
    }

    /// <summary>
    /// Status row for an invoice, linked by FK_Invoice; Dapper fills whichever of these properties
    /// match the table's column names.
    /// </summary>
    public class DocumentStatus
    {
        public String PrimaryKey { get; set; }
        public String InvoiceStatus { get; set; }
        public String InvoiceStatusDate { get; set; }
        public String Reason { get; set; }
        public String SourceID { get; set; }
        public String SourceBilling { get; set; }
        public String MovementStatus { get; set; }
        public String MovementStatusDate { get; set; }
        public String WorkStatus { get; set; }
        public String WorkStatusDate { get; set; }
        public String PaymentStatus { get; set; }
        public String PaymentStatusDate { get; set; }
        public String SourcePayment { get; set; }

        public String FK_Invoice { get; set; }
        public String FK_Payment { get; set; }
        public String FK_StockMovement { get; set; }
        public String FK_WorkDocument { get; set; }

        /// <summary>
        /// Writes InvoiceStatus, InvoiceStatusDate, Reason, SourceID and SourceBilling only. Each
        /// row appends these five to the shared wrapper, so rows are told apart only by their
        /// order.
        /// </summary>
        public void writeElement(XElement xeb)
        {
            XElement xInvoiceStatus = new XElement("InvoiceStatus", this.InvoiceStatus);
            xeb.Add(xInvoiceStatus);

            XElement xInvoiceStatusDate = new XElement("InvoiceStatusDate", this.InvoiceStatusDate);
            xeb.Add(xInvoiceStatusDate);

            XElement xReason = new XElement("Reason", this.Reason);
            xeb.Add(xReason);

            XElement xSourceID = new XElement("SourceID", this.SourceID);
            xeb.Add(xSourceID);

            XElement xSourceBilling = new XElement("SourceBilling", this.SourceBilling);
            xeb.Add(xSourceBilling);
        }
    }

	/// <summary>
	/// Three indicator fields of an invoice, written in a fixed order into the SpecialRegimes
	/// wrapper; a null value still yields an empty element.
	/// </summary>
	public class SpecialRegimes
	{
		public String PrimaryKey {get; set;}
		public String SelfBillingIndicator {get;set;}
		public String CashVATSchemeIndicator {get;set;}
		public String ThirdPartiesBillingIndicator {get;set;}

        public String FK_Invoice { get; set; }

        public void writeElement(XElement xeb)
        {
            XElement xSelfBillingIndicator = new XElement("SelfBillingIndicator", this.SelfBillingIndicator);
            xeb.Add(xSelfBillingIndicator);

            XElement xCashVATSchemeIndicator = new XElement("CashVATSchemeIndicator", this.CashVATSchemeIndicator);
            xeb.Add(xCashVATSchemeIndicator);

            XElement xThirdPartiesBillingIndicator = new XElement("ThirdPartiesBillingIndicator", this.ThirdPartiesBillingIndicator);
            xeb.Add(xThirdPartiesBillingIndicator);
        }
	}

	/// <summary>
	/// Delivery destination for an invoice. processChild loads its addresses by FK_ShipTo, and
	/// writeElement emits the four delivery fields followed by one ShipToAddress element.
	/// </summary>
	public class ShipTo
    {
        private static string sqlConnection = Helper.DBHelper.getConnectionString();

		public String PrimaryKey {get; set;}
		public String DeliveryID {get;set;}
		public String DeliveryDate {get;set;}
		public String WarehouseID {get;set;}
		public String LocationID {get;set;}

		public String FK_Invoice {get;set;}
		public String FK_StockMovement {get;set;}

        public List<Address> Address { get; set; }

        public void processChild()
        {
            this.processAddressInfo();
        }

        private void processAddressInfo()
        {
            using (IDbConnection sqlConn = new SqlConnection(sqlConnection))
            {
                // Filters on FK_ShipTo. ShipFrom queries the same table filtered on FK_ShipFrom,
                // so an Address row appears under whichever side its key columns point to.
                this.Address = sqlConn.Query<Address>("SELECT * FROM DocumentosdeVenda.Address WHERE FK_ShipTo = @PrimaryKey", new { PrimaryKey = this.PrimaryKey }).ToList();
            }
        }

        public void writeElement(XElement xeb)
        {
            XElement xDeliveryID = new XElement("DeliveryID", this.DeliveryID);
            xeb.Add(xDeliveryID);

            XElement xDeliveryDate = new XElement("DeliveryDate", this.DeliveryDate);
            xeb.Add(xDeliveryDate);

            XElement xWarehouseID = new XElement("WarehouseID", this.WarehouseID);
            xeb.Add(xWarehouseID);

            XElement xLocationID = new XElement("LocationID", this.LocationID);
            xeb.Add(xLocationID);

            // The address block follows LocationID inside the same element, not as a sibling of
            // it.
            this.writeChildAddress(xeb);
        }

        /// <summary>
        /// Every address row writes into a single ShipToAddress element. Two rows produce fourteen
        /// children in one element, and no rows still produce an empty ShipToAddress.
        /// </summary>
        private XElement writeChildAddress(XElement xeb)
        {
            XElement xAddress = new XElement("ShipToAddress");
            xeb.Add(xAddress);

            foreach (var address in this.Address)
            {
                address.writeElement(xAddress);
            }

            return xAddress;
        }
	}

	/// <summary>
	/// Mirror of ShipTo for the delivery origin; only the address filter column and the
	/// ShipFromAddress element name differ.
	/// </summary>
	public class ShipFrom
    {
        private static string sqlConnection = Helper.DBHelper.getConnectionString();

		public String PrimaryKey {get; set;}
		public String DeliveryID {get;set;}
		public String DeliveryDate {get;set;}
		public String WarehouseID {get;set;}
		public String LocationID {get;set;}

		public String FK_Invoice {get;set;}
		public String FK_StockMovement {get;set;}

        public List<Address> Address { get; set; }

        public void processChild()
        {
            this.processAddressInfo();
        }

        private void processAddressInfo()
        {
            using (IDbConnection sqlConn = new SqlConnection(sqlConnection))
            {
                this.Address = sqlConn.Query<Address>("SELECT * FROM DocumentosdeVenda.Address WHERE FK_ShipFrom = @PrimaryKey", new { PrimaryKey = this.PrimaryKey }).ToList();
            }
        }

        public void writeElement(XElement xeb)
        {
            XElement xDeliveryID = new XElement("DeliveryID", this.DeliveryID);
            xeb.Add(xDeliveryID);

            XElement xDeliveryDate = new XElement("DeliveryDate", this.DeliveryDate);
            xeb.Add(xDeliveryDate);

            XElement xWarehouseID = new XElement("WarehouseID", this.WarehouseID);
            xeb.Add(xWarehouseID);

            XElement xLocationID = new XElement("LocationID", this.LocationID);
            xeb.Add(xLocationID);

            this.writeChildAddress(xeb);
        }

        private XElement writeChildAddress(XElement xeb)
        {
            // Same single-wrapper behaviour as the ShipTo address block, under the name
            // ShipFromAddress.
            XElement xAddress = new XElement("ShipFromAddress");
            xeb.Add(xAddress);

            foreach (var address in this.Address)
            {
                address.writeElement(xAddress);
            }

            return xAddress;
        }
    }

    /// <summary>
    /// Address row that both ShipTo and ShipFrom use through the two foreign keys. writeElement
    /// appends seven fields, in a fixed order, to the wrapper that its owner supplies.
    /// </summary>
    public class Address
    {
        public String PrimaryKey { get; set; }
        public String BuildingNumber { get; set; }
        public String StreetName { get; set; }
        public String AddressDetail { get; set; }
        public String City { get; set; }
        public String PostalCode { get; set; }
        public String Province { get; set; }
        public String Country { get; set; }

        public String FK_ShipFrom { get; set; }
        public String FK_ShipTo { get; set; }

        /// <summary>
        /// Null fields still produce empty elements, so every address contributes exactly seven
        /// children.
        /// </summary>
        public void writeElement(XElement xeb)
        {
            XElement xBuildingNumber = new XElement("BuildingNumber", this.BuildingNumber);
            xeb.Add(xBuildingNumber);

            XElement xStreetName = new XElement("StreetName", this.StreetName);
            xeb.Add(xStreetName);

            XElement xAddressDetail = new XElement("AddressDetail", this.AddressDetail);
            xeb.Add(xAddressDetail);

            XElement xCity = new XElement("City", this.City);
            xeb.Add(xCity);

            XElement xPostalCode = new XElement("PostalCode", this.PostalCode);
            xeb.Add(xPostalCode);

            XElement xProvince = new XElement("Province", this.Province);
            xeb.Add(xProvince);

            XElement xCountry = new XElement("Country", this.Country);
            xeb.Add(xCountry);
        }
    }
}
