/*
 * Runs each of the seven audit-file classes against the rows that DatabaseFixture loads, and
 * checks the saved XML with XPath. Every fact goes through create, which points FileHelper's
 * shared static directory at a fresh temporary folder, calls the class's static createXMLFile with
 * a bare file name and loads the result, so each test reads only its own file. The helpers count,
 * value and values turn XPath selections into numbers or strings for Assert.Equal. XPath positions
 * start at 1. The last fact drives an instance through processChild, writeElement and printXML,
 * then checks that the printed document equals the saved one.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using Xunit;

namespace SAFTLibrary.Tests
{
    /// <summary>
    /// IClassFixture makes xUnit build one DatabaseFixture before the first fact of this class, so
    /// the tables are loaded and the connection string is set before any createXMLFile call reads
    /// them.
    /// </summary>
    public class AuditFileTests : IClassFixture<DatabaseFixture>
    {
        private static XDocument create(Action<string> createXMLFile)
        {
            // The trailing separator matters because the file path is built below by plain
            // concatenation of this string and the name; without it the name would be glued onto
            // the folder name.
            var directory = Directory.CreateTempSubdirectory().FullName + Path.DirectorySeparatorChar;
            Helper.FileHelper.setDirectoryLocationString(directory);

            // createXMLFile gets only the file name, and the load below finds the file only if it
            // is saved under the directory set just above.
            createXMLFile("saft.xml");

            return XDocument.Load(directory + "saft.xml");
        }

        private static int count(XDocument doc, string path)
        {
            return doc.XPathSelectElements(path).Count();
        }

        private static string value(XDocument doc, string path)
        {
            // The first match's text, or null when nothing matches, so a missing element makes
            // Assert.Equal fail showing the expected text instead of throwing.
            return doc.XPathSelectElement(path)?.Value;
        }

        // One value for each element that the path selects: its child's, or its own text
        private static string[] values(XDocument doc, string path, string child = null)
        {
            // With a child name, every selected element must have that child: Element returns null
            // and reading Value then throws, failing the test. Without one, Value joins all
            // descendant text, so a whole address compares as one string.
            return doc.XPathSelectElements(path).Select(e => child == null ? e.Value : e.Element(child).Value).ToArray();
        }

        /// <summary>
        /// Every kind of file is checked against the same company header.
        /// </summary>
        private static void assertHeader(XDocument doc)
        {
            Assert.Equal("Empresa Exemplo Lda", value(doc, "/AuditFile/Header/CompanyName"));
            Assert.Equal("Lisboa", value(doc, "/AuditFile/Header/CompanyAddress/City"));
        }

        [Fact]
        public void aFileHoldsSuppliersOneTaxTableAndSupplierInvoices()
        {
            var doc = create(BasicSQL1_AFile.AuditFile.createXMLFile);

            assertHeader(doc);
            Assert.Equal(2, count(doc, "/AuditFile/MasterFiles/Supplier"));
            Assert.Equal("Coimbra", value(doc, "/AuditFile/MasterFiles/Supplier[1]/BillingAddress/City"));
            // ShipFromAddress repeats within one supplier, and each whole address's text is
            // compared in document order.
            Assert.Equal(new[] { "Aveiro", "Evora" }, values(doc, "/AuditFile/MasterFiles/Supplier[1]/ShipFromAddress"));
            Assert.Equal(1, count(doc, "/AuditFile/MasterFiles/TaxTable"));
            Assert.Equal(new[] { "NOR", "RED" }, values(doc, "/AuditFile/MasterFiles/TaxTable/TaxTableEntry/TaxCode"));
            Assert.Equal(2, count(doc, "/AuditFile/SourceDocuments/Invoices/Invoice"));
            Assert.Equal("FC 2026/2", value(doc, "/AuditFile/SourceDocuments/Invoices/Invoice[2]/InvoiceNo"));
            Assert.Equal("USD", value(doc, "/AuditFile/SourceDocuments/Invoices/Invoice[1]/DocumentTotals/Currency/CurrencyCode"));
            // Count 0 means the Currency element is absent, not merely empty: only the first
            // invoice carries one.
            Assert.Equal(0, count(doc, "/AuditFile/SourceDocuments/Invoices/Invoice[2]/DocumentTotals/Currency"));
        }

        [Fact]
        public void cFileHoldsAccountsAndOneJournalPerRowWithTheirLines()
        {
            var doc = create(BasicSQL1_CFile.AuditFile.createXMLFile);

            assertHeader(doc);
            Assert.Equal("Depositos a ordem", value(doc, "/AuditFile/MasterFiles/GeneralLedgerAccounts/Account[2]/AccountDescription"));
            Assert.Equal("1", value(doc, "/AuditFile/MasterFiles/GeneralLedgerAccounts/Account[2]/GroupingCode"));
            Assert.Equal("CUST2", value(doc, "/AuditFile/MasterFiles/Customer[2]/CustomerID"));
            Assert.Equal(new[] { "Braga", "Faro" }, values(doc, "/AuditFile/MasterFiles/Customer[1]/ShipToAddress"));
            Assert.Equal("SUP2", value(doc, "/AuditFile/MasterFiles/Supplier[2]/SupplierID"));
            Assert.Equal(2, count(doc, "/AuditFile/GeneralLedgerEntries/Journal"));
            Assert.Equal("Compras", value(doc, "/AuditFile/GeneralLedgerEntries/Journal[2]/Description"));
            Assert.Equal("2026-01-06 J2 1", value(doc, "/AuditFile/GeneralLedgerEntries/Journal[2]/Transaction/TransactionID"));
            // Journal[1] holds two transactions, so transactions are nested under their journal
            // rather than each getting its own Journal.
            Assert.Equal(new[] { "2026-01-05 J1 1", "2026-01-07 J1 2" }, values(doc, "/AuditFile/GeneralLedgerEntries/Journal[1]/Transaction", "TransactionID"));
            var lines = "/AuditFile/GeneralLedgerEntries/Journal[1]/Transaction[1]/Lines";
            // Debit and credit lines are listed separately: here the debits 150.00 + 50.00 =
            // 200.00 balance the credits 170.00 + 30.00 = 200.00, and amounts keep two decimals.
            Assert.Equal(new[] { "150.00", "50.00" }, values(doc, lines + "/DebitLine", "DebitAmount"));
            Assert.Equal(new[] { "170.00", "30.00" }, values(doc, lines + "/CreditLine", "CreditAmount"));
        }

        [Fact]
        public void fFileHoldsProductsAndOneInvoiceWorkDocumentAndPaymentPerRow()
        {
            var doc = create(BasicSQL1_FFile.AuditFile.createXMLFile);

            assertHeader(doc);
            Assert.Equal("Montagem", value(doc, "/AuditFile/MasterFiles/Product[2]/ProductDescription"));
            Assert.Equal(2, count(doc, "/AuditFile/GeneralLedgerEntries/Journal"));
            var invoices = "/AuditFile/SourceDocuments/SalesInvoices/Invoice";
            Assert.Equal(2, count(doc, invoices));
            Assert.Equal("SRV1", value(doc, invoices + "[1]/Line[2]/ProductCode"));
            Assert.Equal("FT A/2", value(doc, invoices + "[2]/InvoiceNo"));
            // Invoice[1] has at least two lines and Invoice[2] exactly one, so lines are grouped
            // under the invoice they belong to.
            Assert.Equal(1, count(doc, invoices + "[2]/Line"));
            Assert.Equal(2, count(doc, "/AuditFile/SourceDocuments/WorkingDocuments/WorkDocument"));
            Assert.Equal("N", value(doc, "/AuditFile/SourceDocuments/WorkingDocuments/WorkDocument[1]/DocumentStatus/WorkStatus"));
            Assert.Equal("SRV1", value(doc, "/AuditFile/SourceDocuments/WorkingDocuments/WorkDocument[1]/Line[2]/ProductCode"));
            Assert.Equal(0, count(doc, "/AuditFile/SourceDocuments/WorkingDocuments/WorkDocument[1]/DocumentTotals/Currency"));
            Assert.Equal("RC A/2", value(doc, "/AuditFile/SourceDocuments/Payments/Payment[2]/PaymentRefNo"));
        }

        [Fact]
        public void iFileHoldsOneStockMovementPerRowWithItsLines()
        {
            var doc = create(BasicSQL1_IFile.AuditFile.createXMLFile);

            assertHeader(doc);
            Assert.Equal("SUP1", value(doc, "/AuditFile/MasterFiles/Supplier[1]/SupplierID"));
            Assert.Equal("11", value(doc, "/AuditFile/MasterFiles/GeneralLedgerAccounts/Account[1]/AccountID"));
            Assert.Equal(2, count(doc, "/AuditFile/GeneralLedgerEntries/Journal"));
            var movements = "/AuditFile/SourceDocuments/MovementOfGoods/StockMovement";
            Assert.Equal(2, count(doc, movements));
            Assert.Equal("GT A/2", value(doc, movements + "[2]/DocumentNumber"));
            Assert.Equal("N", value(doc, movements + "[1]/DocumentStatus/MovementStatus"));
            Assert.Equal("Setubal", value(doc, movements + "[1]/ShipTo/ShipToAddress/City"));
            Assert.Equal("Sines", value(doc, movements + "[1]/ShipFrom/ShipFromAddress/City"));
            Assert.Equal(2, count(doc, movements + "[1]/Line"));
            // OrderReferences repeats inside one line, and each expected value is that reference's
            // OriginatingON child.
            Assert.Equal(new[] { "NE B/1", "NE B/2" }, values(doc, movements + "[1]/Line[1]/OrderReferences", "OriginatingON"));
            Assert.Equal("FT A/1", value(doc, "/AuditFile/SourceDocuments/SalesInvoices/Invoice[1]/InvoiceNo"));
            Assert.Equal("OR A/1", value(doc, "/AuditFile/SourceDocuments/WorkingDocuments/WorkDocument[1]/DocumentNumber"));
        }

        [Fact]
        public void qFileHoldsCustomerAndSupplierDocuments()
        {
            var doc = create(BasicSQL1_QFile.AuditFile.createXMLFile);

            assertHeader(doc);
            Assert.Equal("PRD1", value(doc, "/AuditFile/MasterFiles/Product[1]/ProductCode"));
            // Two SourceDocuments elements sit side by side, sales documents first and the
            // supplier Invoices second, so every path below names the index.
            Assert.Equal(2, count(doc, "/AuditFile/SourceDocuments"));
            Assert.Equal("FT A/2", value(doc, "/AuditFile/SourceDocuments[1]/SalesInvoices/Invoice[2]/InvoiceNo"));
            Assert.Equal("OR A/2", value(doc, "/AuditFile/SourceDocuments[1]/WorkingDocuments/WorkDocument[2]/DocumentNumber"));
            Assert.Equal("RC A/1", value(doc, "/AuditFile/SourceDocuments[1]/Payments/Payment[1]/PaymentRefNo"));
            Assert.Equal("FC 2026/1", value(doc, "/AuditFile/SourceDocuments[2]/Invoices/Invoice[1]/InvoiceNo"));
        }

        [Fact]
        public void rFileWritesEachReceiptWithStatusMethodsLinesTotalsAndWithholdingTax()
        {
            var doc = create(BasicSQL1_RFile.AuditFile.createXMLFile);

            assertHeader(doc);
            Assert.Equal(2, count(doc, "/AuditFile/MasterFiles/Customer"));
            var payment = "/AuditFile/SourceDocuments/Payments/Payment";
            Assert.Equal(2, count(doc, payment));
            // Settlement is optional per payment: the second payment leaves it out, while the
            // first, checked below, has one.
            Assert.Equal(0, count(doc, payment + "[2]/DocumentTotals/Settlement"));
            Assert.Equal(0, count(doc, payment + "/DocumentTotals/Currency"));
            // From here on, payment addresses only the first Payment.
            payment += "[1]";
            Assert.Equal("N", value(doc, payment + "/DocumentStatus/PaymentStatus"));
            // The status date keeps date and time in ISO form with no time zone.
            Assert.Equal("2026-01-10T10:00:00", value(doc, payment + "/DocumentStatus/PaymentStatusDate"));
            Assert.Equal("P", value(doc, payment + "/DocumentStatus/SourcePayment"));
            Assert.Equal(new[] { "NU", "TB" }, values(doc, payment + "/PaymentMethod", "PaymentMechanism"));
            Assert.Equal(2, count(doc, payment + "/Line"));
            Assert.Equal(new[] { "FT A/1", "FT A/2" }, values(doc, payment + "/Line[1]/SourceDocumentID", "OriginatingON"));
            Assert.Equal("184.50", value(doc, payment + "/DocumentTotals/GrossTotal"));
            Assert.Equal("3.00", value(doc, payment + "/DocumentTotals/Settlement/SettlementAmount"));
            Assert.Equal(new[] { "7.00", "2.00" }, values(doc, payment + "/WithholdingTax", "WithholdingTaxAmount"));
            // Distinct keeps the first occurrence of each name in document order. The expected
            // list therefore checks the order of the Payment's children, counts the repeated
            // PaymentMethod, Line and WithholdingTax once each, and fails if any other child
            // appears.
            var names = doc.XPathSelectElement(payment).Elements().Select(e => e.Name.LocalName).Distinct();
            Assert.Equal(new[] { "PaymentRefNo", "Period", "TransactionID", "TransactionDate", "PaymentType", "Description", "SystemID", "DocumentStatus",
                "PaymentMethod", "SourceID", "SystemEntryDate", "CustomerID", "Line", "DocumentTotals", "WithholdingTax" }, names);
        }

        [Fact]
        public void sFileWritesEachInvoiceWithItsRepeatedElements()
        {
            var doc = create(BasicSQL1_SFile.AuditFile.createXMLFile);

            assertHeader(doc);
            Assert.Equal("Caixa", value(doc, "/AuditFile/MasterFiles/GeneralLedgerAccounts/Account[1]/AccountDescription"));
            var invoice = "/AuditFile/SourceDocuments/SalesInvoices/Invoice[1]";
            Assert.Equal("N", value(doc, invoice + "/DocumentStatus/InvoiceStatus"));
            Assert.Equal("Tomar", value(doc, invoice + "/ShipFrom/ShipFromAddress/City"));
            // The foreign-key column must not turn up as a child element of the invoice.
            Assert.Equal(0, count(doc, invoice + "/FK_SalesInvoices"));
            Assert.Equal(0, count(doc, invoice + "/DocumentTotals/Currency"));
            Assert.Equal(new[] { "NE A/1", "NE A/2" }, values(doc, invoice + "/Line[1]/OrderReferences", "OriginatingON"));
            Assert.Equal(new[] { "FT A/0", "FT A/00" }, values(doc, invoice + "/Line[1]/References", "Reference"));
            // The percentage is written without decimal places, unlike the amounts.
            Assert.Equal("23", value(doc, invoice + "/Line[1]/Tax/TaxPercentage"));
            Assert.Equal(new[] { "1.00", "2.00" }, values(doc, invoice + "/DocumentTotals/Settlement", "SettlementAmount"));
            Assert.Equal(new[] { "NU", "CC" }, values(doc, invoice + "/DocumentTotals/Payment", "PaymentMechanism"));
            Assert.Equal(new[] { "IRS", "IS" }, values(doc, invoice + "/WithholdingTax", "WithholdingTaxType"));
        }

        [Fact]
        public void printXMLPrintsTheDocumentThatCreateXMLFileSaves()
        {
            var saved = create(BasicSQL1_FFile.AuditFile.createXMLFile);

            var auditFile = new BasicSQL1_FFile.AuditFile();
            // The same three calls in the same order that Program.cs makes when no output file is
            // given.
            auditFile.processChild();
            auditFile.writeElement();
            var console = Console.Out;
            var printed = new StringWriter();
            // printXML writes to Console.Out, so Console.Out is swapped for a StringWriter to
            // capture the text.
            Console.SetOut(printed);
            try
            {
                auditFile.printXML();
            }
            finally
            {
                // Restoring in finally keeps a throwing printXML from leaving later tests' console
                // output redirected.
                Console.SetOut(console);
            }

            // Comparing roots sets aside the XML declaration. DeepEquals still compares names,
            // attributes, text and child order.
            Assert.True(XNode.DeepEquals(saved.Root, XDocument.Parse(printed.ToString()).Root));
        }
    }
}
