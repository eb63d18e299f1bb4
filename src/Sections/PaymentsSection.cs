using Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Xml.Linq;

namespace Sections
{
    /// <summary>
    /// Payments from customers. Section used to classify this type of document.
    /// </summary>
    class PaymentsSection
    {
        /// <summary>
        /// String that contains the connection.
        /// </summary>
        private static String sqlConnection = Helper.DBHelper.getConnectionString();

        /// <summary>
        /// Method that processes all the Payments information.
        /// </summary>
        /// <returns>list of Payments.</returns>
        public static List<Payments> processPaymentsInfo()
        {
            // Reads every row of the Payments table with no filter. Each child level then runs its
            // own queries on separate connections. One Payments row with two Payment rows of three
            // lines each costs 1 + 1 + 2×5 + 6×2 = 24 queries, not counting whatever the
            // DocumentTotals children load.
            using (IDbConnection cnn = new SqlConnection(sqlConnection))
            {
                // Dapper maps columns to properties by name, so a property with no matching column
                // stays null.
                List<Payments> payments = cnn.Query<Payments>("SELECT * " +
                    "FROM DocumentosdeRecibosEmitidos.Payments").ToList(); // Section -> Payments

                foreach (Payments p in payments)
                {
                    // Children have to be loaded here, because writeElement iterates the lists
                    // this fills and throws on a null list.
                    p.processChild();
                }
                return payments;
            }
        }

    }

    /// <summary>
    /// Class responsible for containing all information about Payments section.
    /// </summary>
    public class Payments
    {
        /// <summary>
        /// String that contains the connection.
        /// </summary>
        private static String sqlConnection = Helper.DBHelper.getConnectionString();

        /// <summary>
        /// Primary key for the table when processing information from a DB.
        /// </summary>
        public String PrimaryKey { get; set; }
        /// <summary>
        /// The number of entries accounted for in the Payment section.
        /// </summary>
        public String NumberOfEntries { get; set; }
        /// <summary>
        /// Summation of the amounts in the Payment section debit fields. It should always be equal to the summation of amounts in the Payment section credit fields.In accordance with Article 123.º-E of the Código do IVA, the amounts should also contain information on the currency in use. Therefore, the number of decimal places should be high enough to accommodate foreign currency without loss of information caused by rounding.
        /// </summary>
        public String TotalDebit { get; set; }
        /// <summary>
        /// Summation of the amounts in the Payment section credit fields. It should always be equal to the summation of amounts in the Payment section debit fields.
        /// </summary>
        public String TotalCredit { get; set; }
        /// <summary>
        /// Foreign Key that is defined when this class is processed as a child of the SourceDocument class.
        /// </summary>
        public String FK_SourceDocuments { get; set; }
        /// <summary>
        /// Class that represents the Payment element.
        /// It contains the table registers where FK_Payments is equal to the current primary key.
        /// </summary>
        public List<Payments_Payment> Payment { get; set; }

        /// <summary>
        /// Processes child entities, related to this class Payment
        /// </summary>
        public void processChild()
        {
            // Must run before writeElement, which iterates Payment without a null check.
            processPaymentInfo();
        }

        /// <summary>
        /// Method responsible for adding Payment information to list and processes its children
        /// </summary>
        private void processPaymentInfo()
        {
            // A new connection per call: each Payments row opens one here, and each Payment row
            // opens five more in its own loads.
            using (IDbConnection cnn1 = new SqlConnection(sqlConnection))
            {
                // ToList finishes reading the rows before the using block disposes the connection.
                Payment = cnn1.Query<Payments_Payment>("SELECT * FROM DocumentosdeRecibosEmitidos.Payment WHERE FK_Payments = @PrimaryKey", new { PrimaryKey }).ToList();
                foreach (Payments_Payment p in Payment)
                {
                    // Each Payment loads its children through its own connections, not through
                    // cnn1.
                    p.processChild();
                }
            }
        }

        /// <summary>
        /// Writes the Payments element
        /// </summary>
        /// <param name="xeb">Element to which the Payments element will be added.</param>
        public void writeElement(XElement xeb)
        {
            // XElement.Add appends, so the call order here is the element order in the output: the
            // three totals, then the Payment elements. A null value still produces an empty
            // element rather than leaving it out.
            XElement e1;
            e1 = new XElement("NumberOfEntries", NumberOfEntries);
            xeb.Add(e1);
            e1 = new XElement("TotalDebit", TotalDebit);
            xeb.Add(e1);
            e1 = new XElement("TotalCredit", TotalCredit);
            xeb.Add(e1);
            writeChildPayment(xeb);
        }

        /// <summary>
        /// Writes the Payment element
        /// </summary>
        /// <param name="xeb">Element to which the Payment element will be added..</param>
        private void writeChildPayment(XElement xeb)
        {
            // One Payment element per row, and none for an empty list. The wrapper-style children
            // such as DocumentStatus work differently.
            foreach(Payments_Payment p in Payment)
            {
                XElement e1 = new XElement("Payment");
                xeb.Add(e1);
                p.writeElement(e1);
            }
        }
    }
    /// <summary>
    /// Class responsible for containing all information about a Payment.
    /// </summary>
    public class Payments_Payment
    {
        /// <summary>
        /// String that contains the connection.
        /// </summary>
        private static String sqlConnection = Helper.DBHelper.getConnectionString();

        /// <summary>
        /// Primary key for the table when processing information from a DB.
        /// </summary>
        public String PrimaryKey { get; set; }
        /// <summary>
        /// Unique identifier of the document.
        /// Can be assigned by the taxpayer,by a software vendor programme or by the IT system used by the taxpayer; for example, 1,2,3,…
        /// </summary>
        public String PaymentRefNo { get; set; }
        /// <summary>
        /// Period (month) in which the document is accounted for in the Payment section. Numeric values ranging from “0”, “1” and “2” up to “12”, whereas “0” represents the period prior to the establishment of the company; for monthly accounting, “1” represents the month of January and “12” represents the month of December.
        /// </summary>
        public String Period { get; set; }
        /// <summary>
        /// Date on which the accounting entry for the document is generated by the computer application; normal accounting date.
        /// </summary>
        public String TransactionID { get; set; }
        /// <summary>
        /// Date on which the transaction took place; as shown on the document. Where Date of Operation (DataOperacao) > Accounting Date(DataContabilistica) an accounting simulation for the past shall be in question.
        /// </summary>
        public String TransactionDate { get; set; }
        /// <summary>
        /// Payment Type of the document. This definition is set in the SAF-T (PT) file.
        /// </summary>
        public String PaymentType { get; set; }
        /// <summary>
        /// Description of the document evidence registered on the Journal section.
        /// </summary>
        public String Description { get; set; }
        /// <summary>
        /// Computer generated sequential number that allows to identify documents based on their order.
        /// These numbers should not include duplicates or omissions, except for those cases where, in accordance with the legislation in force, a processing certificate has been issued.
        /// </summary>
        public String SystemID { get; set; }
        /// <summary>
        /// Firstly,information about the computer programme used to generate the System ID; for example:
        /// ERP9000|GIC1.00/155
        /// Afterwards,periodically, information should be included to allow checking of the method of assigning System ID by using the following text: user|programme|two-digit code numbered from O1 onwardsIn the latter case, information can be included to allow checking of the method of allocating of the System number by using the the following text:user|programme|when correction|two-digit numbering beginning from O1 onwardsIf the programme accepts changes from more than one user, the user box should be filled in with the characters “###”.
        /// </summary>
        public String SourceID { get; set; }
        /// <summary>
        /// Computer application date of assigning the System ID number to the document.
        /// This date may be the same as the accounting date,as long as there has been no document backdating or document backdated.
        /// </summary>
        public String SystemEntryDate { get; set; }
        /// <summary>
        /// Customer unique identification, which may be a number,alphanumeric code (up to 30 characters) or[DUMMY] for non-identified customers.
        /// Common non-identified country code e.g.:Sales to completely unidentified customers.
        /// VAT-exempted sales to customers having their residence or registered office in countries with no control over their VAT numbers.
        /// In all cases, customers with no VAT number should be identified – for example,including their name and address.
        /// </summary>
        public String CustomerID { get; set; }
        /// <summary>
        /// Foreign Key that is defined when this class is processed as a child of the Payments class.
        /// </summary>
        public String FK_Payments { get; set; }
        /// <summary>
        /// Foreign Key that is defined when this class is processed as a child of the Payment_DocumentTotals class.
        /// </summary>
        public String FK_DocumentTotals { get; set; }
        /// <summary>
        /// Class that represents the DocumentStatus element.
        /// It contains the table registers where FK_Payment is equal to the current primary key.
        /// </summary>
        public List<Payments_DocumentStatus> DocumentStatus { get; set; }
        /// <summary>
        /// Class that represents the PaymentMethod element.
        /// It contains the table registers where FK_Payment is equal to the current primary key.
        /// </summary>
        public List<PaymentMethod> PaymentMethod { get; set; }
        /// <summary>
        /// Class that represents the Line element.
        /// It contains the table registers where FK_Payment is equal to the current primary key.
        /// </summary>
        public List<Payments_Line> Line { get; set; }
        /// <summary>
        /// Class that represents the DocumentTotals element.
        /// It contains the table registers where FK_Payment is equal to the current primary key.
        /// </summary>
        public List<Payments_DocumentTotals> DocumentTotals { get; set; }
        /// <summary>
        /// Class that represents the WithholdingTax element.
        /// It contains the table registers where FK_Payment is equal to the current primary key.
        /// </summary>
        public List<WithholdingTax> WithholdingTax { get; set; }

        /// <summary>
        /// Processes child entities, related to this class DocumentStatus, PaymentMethod, Line, DocumentTotals and WithholdingTax
        /// </summary>
        public void processChild()
        {
            // All five lists must be set before writeElement, which iterates each of them without
            // a null check.
            processDocumentStatusInfo();
            processPaymentMethodInfo();
            processLineInfo();
            processDocumentTotalsInfo();
            processWithholdingTaxInfo();
        }

        /// <summary>
        /// Adiciona a informação do DocumentStatus à lista
        /// </summary>
        private void processDocumentStatusInfo()
        {
            using (IDbConnection cnn1 = new SqlConnection(sqlConnection))
            {
                // The filter is on FK_Payment only, matched against this Payment's PrimaryKey.
                DocumentStatus = cnn1.Query<Payments_DocumentStatus>("SELECT * FROM DocumentosdeRecibosEmitidos.DocumentStatus WHERE FK_Payment = @PrimaryKey", new { PrimaryKey }).ToList();
            }
        }

        /// <summary>
        /// Method responsible for adding PaymentMethod information to list
        /// </summary>
        private void processPaymentMethodInfo()
        {
            using (IDbConnection cnn1 = new SqlConnection(sqlConnection))
            {
                PaymentMethod = cnn1.Query<PaymentMethod>("SELECT * FROM DocumentosdeRecibosEmitidos.PaymentMethod WHERE FK_Payment = @PrimaryKey", new { PrimaryKey }).ToList();
            }
        }

        /// <summary>
        /// Method responsible for adding Payment Line information to list and processes its children
        /// </summary>
        private void processLineInfo()
        {
            using (IDbConnection cnn1 = new SqlConnection(sqlConnection))
            {
                Line = cnn1.Query<Payments_Line>("SELECT * FROM DocumentosdeRecibosEmitidos.Line WHERE FK_Payment = @PrimaryKey", new { PrimaryKey }).ToList();
                foreach (Payments_Line l in Line)
                {
                    // Each line loads its SourceDocumentID and Tax lists here; writing a line
                    // throws if this was skipped.
                    l.processChild();
                }
            }
        }

        /// <summary>
        /// Method responsible for adding Payment DocumentTotals information to list and processes its children
        /// </summary>
        private void processDocumentTotalsInfo()
        {
            using (IDbConnection cnn1 = new SqlConnection(sqlConnection))
            {
                DocumentTotals = cnn1.Query<Payments_DocumentTotals>("SELECT * FROM DocumentosdeRecibosEmitidos.DocumentTotals WHERE FK_Payment = @PrimaryKey", new { PrimaryKey }).ToList();
                foreach (Payments_DocumentTotals dT in DocumentTotals)
                {
                    // DocumentTotals children are loaded here, before any writing starts.
                    dT.processChild();
                }
            }
        }

        /// <summary>
        /// Method responsible for adding WithholdingTax information to list
        /// </summary>
        private void processWithholdingTaxInfo()
        {
            using (IDbConnection cnn1 = new SqlConnection(sqlConnection))
            {
                WithholdingTax = cnn1.Query<WithholdingTax>("SELECT * FROM DocumentosdeRecibosEmitidos.WithholdingTax WHERE FK_Payment = @PrimaryKey", new { PrimaryKey }).ToList();
            }
        }

        /// <summary>
        /// Writes the Payment element
        /// </summary>
        /// <param name="xeb">Element to which the Payment element will be added.</param>
        public void writeElement(XElement xeb)
        {
            // Element order follows the call order: SystemID, then DocumentStatus and
            // PaymentMethod, then SourceID, SystemEntryDate and CustomerID, then Line,
            // DocumentTotals and WithholdingTax. Moving a call moves that block in the output.
            XElement e1;
            e1 = new XElement("PaymentRefNo", PaymentRefNo);
            xeb.Add(e1);
            e1 = new XElement("Period", Period);
            xeb.Add(e1);
            e1 = new XElement("TransactionID", TransactionID);
            xeb.Add(e1);
            e1 = new XElement("TransactionDate", TransactionDate);
            xeb.Add(e1);
            e1 = new XElement("PaymentType", PaymentType);
            xeb.Add(e1);
            e1 = new XElement("Description", Description);
            xeb.Add(e1);
            e1 = new XElement("SystemID", SystemID);
            xeb.Add(e1);
            // Always writes exactly one DocumentStatus element, empty if there are no status rows.
            writeChildDocumentStatus(xeb);
            // Writes zero or more PaymentMethod elements, one per row.
            writeChildPaymentMethod(xeb);
            e1 = new XElement("SourceID", SourceID);
            xeb.Add(e1);
            e1 = new XElement("SystemEntryDate", SystemEntryDate);
            xeb.Add(e1);
            e1 = new XElement("CustomerID", CustomerID);
            xeb.Add(e1);
            // Line elements come after CustomerID and before DocumentTotals.
            writeChildLine(xeb);
            writeChildDocumentTotals(xeb);
            writeChildWithholdingTax(xeb);
        }

        /// <summary>
        /// Writes the DocumentStatus element
        /// </summary>
        /// <param name="xeb">Element to which the DocumentStatus element will be added..</param>
        private XElement writeChildDocumentStatus(XElement xeb)
        {
            // One wrapper for all rows. With two status rows, both sets of fields land inside the
            // same DocumentStatus element, one after the other.
            XElement e1 = new XElement("DocumentStatus");
            xeb.Add(e1);
            foreach (Payments_DocumentStatus dS in DocumentStatus)
            {
                dS.writeElement(e1);
            }
            return e1;
        }

        /// <summary>
        /// Writes the PaymentMethod element
        /// </summary>
        /// <param name="xeb">Element to which the PaymentMethod element will be added..</param>
        private void writeChildPaymentMethod(XElement xeb)
        {
            // Each row gets its own PaymentMethod element, unlike DocumentStatus, so no rows means
            // no element.
            foreach (PaymentMethod pM in PaymentMethod)
            {
                XElement e1 = new XElement("PaymentMethod");
                xeb.Add(e1);
                pM.writeElement(e1);
            }
        }

        /// <summary>
        /// Writes the Line element
        /// </summary>
        /// <param name="xeb">Element to which the Line element will be added..</param>
        private void writeChildLine(XElement xeb)
        {
            foreach (Payments_Line l in Line)
            {
                XElement e1 = new XElement("Line");
                xeb.Add(e1);
                l.writeElement(e1);
            }
        }

        /// <summary>
        /// Writes the DocumentTotals element
        /// </summary>
        /// <param name="xeb">Element to which the DocumentTotals element will be added..</param>
        private XElement writeChildDocumentTotals(XElement xeb)
        {
            // Same wrapper pattern as DocumentStatus: a single DocumentTotals element, present
            // even when empty, holding whatever each row writes.
            XElement e1 = new XElement("DocumentTotals");
            xeb.Add(e1);
            foreach (Payments_DocumentTotals dT in DocumentTotals)
            {
                dT.writeElement(e1);
            }
            return e1;
        }

        /// <summary>
        /// Writes the WithholdingTax element
        /// </summary>
        /// <param name="xeb">Element to which the WithholdingTax element will be added..</param>
        private void writeChildWithholdingTax(XElement xeb)
        {
            // One WithholdingTax element per row; none when the list is empty.
            foreach (WithholdingTax wT in WithholdingTax)
            {
                XElement e1 = new XElement("WithholdingTax");
                xeb.Add(e1);
                wT.writeElement(e1);
            }
        }

    }
    /// <summary>
    /// Class responsible for containing all information about DocumentStatus.
    /// </summary>
    public class Payments_DocumentStatus
    {
        /// <summary>
        /// Primary key for the table when processing information from a DB.
        /// </summary>
        public String PrimaryKey { get; set; }
        /// <summary>
        /// Normal (N), means document printed and available for immediate use di-rectly related to source documents for the movement of goods or the provision of services; cancelled (A); under appraisal(W); invoiced (F);issued in illustration of the physical movement of assets(D);documents which are not part of debtors’accounting systems (Y);adjustments to invoicing that may be realised by means of creating a document evidentiary to payment without a printed copy.
        /// </summary>
        public String InvoiceStatus { get; set; }
        /// <summary>
        /// Date on which the document’s status was last updated. The date xsdate format should be used.
        /// </summary>
        public String InvoiceStatusDate { get; set; }
        /// <summary>
        /// Brief reason for cancellation of the document or brief description of the document source.
        /// </summary>
        public String Reason { get; set; }
        /// <summary>
        /// Identification of origin of the Status Change if different from SourceID.
        /// </summary>
        public String SourceID { get; set; }
        /// <summary>
        /// Indication of whether the document evidentiary payment of the accounting evidentiary of production.
        /// </summary>
        public String SourceBilling { get; set; }
        /// <summary>
        /// Inventory Status: Normal (N), i.e. a physical movement of the inventory has taken place; cancelled (A);under appraisal (W);invoiced (F); Issued in illustration of the physical movement of assets(D).For reasons of integrity,the dates of the invoicing and movement status should be the same.
        /// </summary>
        public String MovementStatus { get; set; }
        /// <summary>
        /// Date on which the movement status was last updated. This date cannot be earlier than the document date in inventory.
        /// </summary>
        public String MovementStatusDate { get; set; }
        /// <summary>
        /// Work Status: Normal (N); under appraisal (W); inputted (F).Normal means that stock movements corresponding to work have taken place. For reason of integrity, the dates of the movement status and the work status should be the same.
        /// </summary>
        public String WorkStatus { get; set; }
        /// <summary>
        /// Date on which the work status was last updated.
        /// </summary>
        public String WorkStatusDate { get; set; }
        /// <summary>
        /// Indications of status of the Payment evidentiary vouchers / payment slips / ticket stubs, namely: Normal(N); under appraisal (W); irregular (F); deleted without being printed (A); settled (D). For reasons of integrity, the invoice status date and the payment status date should be the same.
        /// </summary>
        public String PaymentStatus { get; set; }
        /// <summary>
        /// Date on which the payment status was last updated, except for deletion.
        /// </summary>
        public String PaymentStatusDate { get; set; }
        /// <summary>
        /// Identification of origin of the deletion.
        /// </summary>
        public String SourcePayment { get; set; }
        /// <summary>
        /// Foreign Key that is defined when this class is processed as a child of the Invoice class.
        /// </summary>
        public String FK_Invoice { get; set; }
        /// <summary>
        /// Foreign Key that is defined when this class is processed as a child of the Payment class.
        /// </summary>
        public String FK_Payment { get; set; }
        /// <summary>
        /// Foreign Key that is defined when this class is processed as a child of the StockMovement class.
        /// </summary>
        public String FK_StockMovement { get; set; }
        /// <summary>
        /// Foreign Key that is defined when this class is processed as a child of the WorkDocument class.
        /// </summary>
        public String FK_WorkDocument { get; set; }

        /// <summary>
        /// Writes the DocumentStatus element
        /// </summary>
        /// <param name="xeb">Element to which the DocumentStatus element will be added.</param>
        public void writeElement(XElement xeb)
        {
            // Only the payment-related status fields are written here. InvoiceStatus,
            // MovementStatus, WorkStatus and their dates are not output by this method.
            XElement e1;
            e1 = new XElement("PaymentStatus", PaymentStatus);
            xeb.Add(e1);
            e1 = new XElement("PaymentStatusDate", PaymentStatusDate);
            xeb.Add(e1);
            e1 = new XElement("Reason", Reason);
            xeb.Add(e1);
            e1 = new XElement("SourceID", SourceID);
            xeb.Add(e1);
            e1 = new XElement("SourcePayment", SourcePayment);
            xeb.Add(e1);
        }

    }
    /// <summary>
    /// Class responsible for containing all information about PaymentMethod.
    /// </summary>
    public class PaymentMethod
    {
        /// <summary>
        /// Primary key for the table when processing information from a DB.
        /// </summary>
        public String PrimaryKey { get; set; }
        /// <summary>
        /// Payment mechanism that is being used.
        /// </summary>
        public String PaymentMechanism { get; set; }
        /// <summary>
        /// Amount paid using the given payment mechanism. The currency in use is shown on the CurrencyCode attribute.
        /// </summary>
        public String PaymentAmount { get; set; }
        /// <summary>
        /// XML schema date of the financial instrument in use. This date can be seen as the effective payment date.
        /// </summary>
        public String PaymentDate { get; set; }
        /// <summary>
        /// Foreign Key that is defined when this class is processed as a child of the Payments_Payment class.
        /// </summary>
        public String FK_Payment { get; set; }

        /// <summary>
        /// Writes the PaymentMethod element
        /// </summary>
        /// <param name="xeb">Element to which the PaymentMethod element will be added.</param>
        public void writeElement(XElement xeb)
        {
            // Null values still produce empty elements; a missing PaymentDate yields an empty
            // PaymentDate element rather than none.
            XElement e1;
            e1 = new XElement("PaymentMechanism", PaymentMechanism);
            xeb.Add(e1);
            e1 = new XElement("PaymentAmount", PaymentAmount);
            xeb.Add(e1);
            e1 = new XElement("PaymentDate", PaymentDate);
            xeb.Add(e1);
        }
    }
    /// <summary>
    /// Class responsible for containing all information about Payment Payment Line.
    /// </summary>
    public class Payments_Line
    {
        /// <summary>
        /// String that contains the connection.
        /// </summary>
        private static String sqlConnection = Helper.DBHelper.getConnectionString();

        /// <summary>
        /// Primary key for the table when processing information from a DB.
        /// </summary>
        public String PrimaryKey { get; set; }
        /// <summary>
        /// One based sequential line number within a given Payment. LineNumber: sequence ranging from 1 to 9999 - retstart for each period – line of the document, which may be made up of several lines of the transaction.
        /// </summary>
        public String LineNumber { get; set; }
        /// <summary>
        /// Inventory code or number used by the taxpayer; the invoice code for invoicing purposes should be indicated here as the service provided (e.g. rubbish collection or other municipal taxes, subscriptions, agency commissions, interest…).
        /// </summary>
        public String ProductCode { get; set; }
        /// <summary>
        /// Inventory description.
        /// </summary>
        public String ProductDescription { get; set; }
        /// <summary>
        /// Quantity of product, or number of services, or number of work units.
        /// </summary>
        public String Quantity { get; set; }
        /// <summary>
        /// Unit of measurement of the product, in accordance with the Construction of another application domain that are allowed. Unit of measurement (e.g. “kg” or “unit”).
        /// </summary>
        public String UnitOfMeasure { get; set; }
        /// <summary>
        /// Amount of the unit price for the product, including taxes and other surcharges.
        /// </summary>
        public String UnitPrice { get; set; }
        /// <summary>
        /// Description of product, for a better identification of the invoice.
        /// </summary>
        public String Description { get; set; }
        /// <summary>
        /// Amount of the debit entry in the Journal, in Escudos, including taxes when applicable.
        /// </summary>
        public String DebitAmount { get; set; }
        /// <summary>
        /// Amount of the credit entry in the Journal, in Escudos, including taxes when applicable.
        /// </summary>
        public String CreditAmount { get; set; }
        /// <summary>
        /// Descriptive text of the tax exemption reason.
        /// </summary>
        public String TaxExemptionReason { get; set; }
        /// <summary>
        /// Code of the tax-exemption reason contains the values defined in Table 2. If omitted.
        /// </summary>
        public String TaxExemptionCode { get; set; }
        /// <summary>
        /// Amount deducted of discounts in Escudos, including taxes when applicable.
        /// </summary>
        public String SettlementAmount { get; set; }
        /// <summary>
        /// Foreign Key that is defined when this class is processed as a child of the Invoice class.
        /// </summary>
        public String FK_Invoice { get; set; }
        /// <summary>
        /// Foreign Key that is defined when this class is processed as a child of the Payment class.
        /// </summary>
        public String FK_Payment { get; set; }
        /// <summary>
        /// Foreign Key that is defined when this class is processed as a child of the StockMovement class.
        /// </summary>
        public String FK_StockMovement { get; set; }
        /// <summary>
        /// Foreign Key that is defined when this class is processed as a child of the WorkDocument class.
        /// </summary>
        public String FK_WorkDocument { get; set; }
        /// <summary>
        /// Class that represents the SourceDocumentID element.
        /// It contains the table registers where FK_Line is equal to the current primary key.
        /// </summary>
        public List<SourceDocumentID> SourceDocumentID { get; set; }
        /// <summary>
        /// Class that represents the Tax element.
        /// It contains the table registers where FK_Line is equal to the current primary key.
        /// </summary>
        public List<Payments_Tax> Tax { get; set; }

        /// <summary>
        /// Processes child entities, related to this class SourceDocumentID, Tax
        /// </summary>
        public void processChild()
        {
            processSourceDocumentIDInfo();
            processTaxInfo();
        }

        /// <summary>
        /// Method responsible for adding SourceDocumentID information to list
        /// </summary>
        private void processSourceDocumentIDInfo()
        {
            using (IDbConnection cnn1 = new SqlConnection(sqlConnection))
            {
                // Filtered by FK_Line against this line's PrimaryKey; Tax below uses the same key.
                SourceDocumentID = cnn1.Query<SourceDocumentID>("SELECT * FROM DocumentosdeRecibosEmitidos.SourceDocumentID WHERE FK_Line = @PrimaryKey", new { PrimaryKey }).ToList();
            }
        }

        /// <summary>
        /// Method responsible for adding Tax information to list
        /// </summary>
        private void processTaxInfo()
        {
            using (IDbConnection cnn1 = new SqlConnection(sqlConnection))
            {
                Tax = cnn1.Query<Payments_Tax>("SELECT * FROM DocumentosdeRecibosEmitidos.Tax WHERE FK_Line = @PrimaryKey", new { PrimaryKey }).ToList();
            }
        }

        /// <summary>
        /// Writes the Line element
        /// </summary>
        /// <param name="xeb">Element to which the Line element will be added.</param>
        public void writeElement(XElement xeb)
        {
            // LineNumber comes first, then the SourceDocumentID elements, the amounts, the Tax
            // wrapper and the exemption fields. Call order is output order.
            XElement e1;
            e1 = new XElement("LineNumber", LineNumber);
            xeb.Add(e1);
            // Needs processChild to have run; SourceDocumentID is null until then.
            writeChildSourceDocumentID(xeb);
            e1 = new XElement("SettlementAmount", SettlementAmount);
            xeb.Add(e1);
            e1 = new XElement("DebitAmount", DebitAmount);
            xeb.Add(e1);
            e1 = new XElement("CreditAmount", CreditAmount);
            xeb.Add(e1);
            // Tax sits between CreditAmount and TaxExemptionReason.
            writeChildTax(xeb);
            e1 = new XElement("TaxExemptionReason", TaxExemptionReason);
            xeb.Add(e1);
            e1 = new XElement("TaxExemptionCode", TaxExemptionCode);
            xeb.Add(e1);
        }

        /// <summary>
        /// Writes the SourceDocumentID element
        /// </summary>
        /// <param name="xeb">Element to which the SourceDocumentID element will be added..</param>
        private void writeChildSourceDocumentID(XElement xeb)
        {
            // One SourceDocumentID element per row, none for an empty list.
            foreach (SourceDocumentID sD in SourceDocumentID)
            {
                XElement e1 = new XElement("SourceDocumentID");
                xeb.Add(e1);
                sD.writeElement(e1);
            }
        }

        /// <summary>
        /// Writes the Tax element
        /// </summary>
        /// <param name="xeb">Element to which the Tax element will be added..</param>
        private XElement writeChildTax(XElement xeb)
        {
            // A single Tax element holds every tax row's fields, and it is written even when the
            // line has no tax rows.
            XElement e1 = new XElement("Tax");
            xeb.Add(e1);
            foreach (Payments_Tax t in Tax)
            {
                t.writeElement(e1);
            }
            return e1;
        }

    }

    /// <summary>
    /// Filled by Dapper from the SourceDocumentID table by column name; it runs no queries of its
    /// own.
    /// </summary>
    public class SourceDocumentID {
        /// <summary>
        /// Primary key for the table when processing information from a DB.
        /// </summary>
        public String PrimaryKey { get; set; }
        /// <summary>
        /// SAF-T (PT) code related with the Document (Table 1). Should be the document that is paid. Related with DocumentTotals/SourceID element.
        /// </summary>
        public String OriginatingON { get; set; }
        /// <summary>
        /// Date on which the document was issued. The date xsdate format should be used.
        /// </summary>
        public String InvoiceDate { get; set; }
        /// <summary>
        /// Brief description of the document.
        /// </summary>
        public String Description { get; set; }
        /// <summary>
        /// Foreign Key that is defined when this class is processed as a child of the Line class.
        /// </summary>
        public String FK_Line { get; set; }

        /// <summary>
        /// Writes the SourceDocumentID element
        /// </summary>
        /// <param name="xeb">Element to which the SourceDocumentID element will be added.</param>
        public void writeElement(XElement xeb)
        {
            XElement e1;
            e1 = new XElement("OriginatingON", OriginatingON);
            xeb.Add(e1);
            e1 = new XElement("InvoiceDate", InvoiceDate);
            xeb.Add(e1);
            e1 = new XElement("Description", Description);
            xeb.Add(e1);
        }
    }
    
    /// <summary>
    /// Class responsible for containing all information about Payment Tax.
    /// </summary>
    public class Payments_Tax
    {
        /// <summary>
        /// Primary key for the table when processing information from a DB.
        /// </summary>
        public String PrimaryKey { get; set; }
        /// <summary>
        /// The possible values for TaxType are PT:IVA, PT:IS and NS.
        /// </summary>
        public String TaxType { get; set; }
        /// <summary>
        /// If TaxType = PT:IVA
        /// PT-MA means Madeira tax special area (IVA reduzido para a Região Autónoma da Madeira),
        /// PT-AC means Azores tax special area (IVA reduzido para a Região Autónoma dos Açores)
        /// or PT means all other cases.
        /// If TaxType = PT:IS
        /// PT means all cases.
        /// If TaxType = NS (non-subject)
        /// PT-MA means Madeira tax special area (IVA reduzido para a Região Autónoma da Madeira),,or
        /// PT-AC means Azores tax special area(IVA reduzido para a Região Autónoma dos Açores).
        /// </summary>
        public String TaxCountryRegion { get; set; }
        /// <summary>
        /// contains these possible values:
        /// If TaxType=PT:IVA: values described in Table 3.
        /// If TaxType=PT:IS : values described in Table 4.
        /// If TaxType=NS : values described in Table 5.
        /// </summary>
        public String TaxCode { get; set; }
        /// <summary>
        /// The percentage of the tax.
        /// </summary>
        public String TaxPercentage { get; set; }
        /// <summary>
        /// Total tax amount for the given document; this should be the sum of the tax amounts computed per SourceDocuments/PaymentsDocuments/Payment/Line/Tax, the amount in the second line of the field when transactions in foreign currency are involved.
        /// </summary>
        public String TaxAmount { get; set; }

        /// <summary>
        /// Foreign Key that is defined when this class is processed as a child of the Line class.
        /// </summary>
        public String FK_Line { get; set; }
        /// <summary>
        /// Writes the Tax element
        /// </summary>
        /// <param name="xeb">Element to which the Tax element will be added.</param>
        public void writeElement(XElement xeb)
        {

            // Each field becomes one child of the Tax element passed in. With several tax rows
            // they repeat inside that one element, so two rows give TaxType twice.
            XElement e1;
            e1 = new XElement("TaxType", TaxType);
            xeb.Add(e1);
            e1 = new XElement("TaxCountryRegion", TaxCountryRegion);
            xeb.Add(e1);
            e1 = new XElement("TaxCode", TaxCode);
            xeb.Add(e1);
            e1 = new XElement("TaxPercentage", TaxPercentage);
            xeb.Add(e1);
            e1 = new XElement("TaxAmount", TaxAmount);
            xeb.Add(e1);
        }
    }
}
