/*
 * Loads working documents from the database as a three-level tree and writes it into XML elements
 * the caller supplies. processWorkingDocumentsInfo reads every WorkingDocuments row, and each
 * one's processChild loads its WorkDocument rows by foreign key. Each WorkDocument then loads its
 * status rows, lines and totals, and calls processChild on lines and totals so loading cascades
 * down to the leaves. Every query opens its own connection from a connection string read once per
 * class. writeElement at each level walks the lists filled during loading, so it must follow
 * processChild, because a list left null makes foreach throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Data.SqlClient;
using System.Data;
using Dapper;
using Helper;

namespace Sections
{
    class WorkingDocumentsSection
    {
        static String sqlConnection = DBHelper.getConnectionString();
        
    	public static List<WorkingDocuments> processWorkingDocumentsInfo(){
            using (IDbConnection db = new SqlConnection(sqlConnection))
            {
               // Dapper maps columns to properties by name, and the list is returned only after
               // every row has loaded its whole subtree.
               List<WorkingDocuments> workDocs = db.Query<WorkingDocuments>("SELECT * FROM DocumentosdeConferenciadeEntrega.WorkingDocuments").ToList();
               foreach (WorkingDocuments w in workDocs)
               {
                   w.processChild();
               }
               return workDocs; 
            }
        }
    }

    public class WorkingDocuments
    {
        static String sqlConnection = DBHelper.getConnectionString();

        public String PrimaryKey { get; set; }
        public String NumberOfEntries { get; set; }
        public String TotalDebit { get; set; }
        public String TotalCredit { get; set; }
        public String FK_SourceDocuments { get; set; }
        public List<WorkDocument> WorkDocument {get; set;}
        
        public void processChild()
        {
            processWorkDocumentInfo();
        }

        void processWorkDocumentInfo()
        {
            using (IDbConnection db = new SqlConnection(sqlConnection))
            {
                // Matches rows whose FK_WorkingDocuments equals this row's PrimaryKey; each
                // returned document then loads its own children before the next one starts.
                this.WorkDocument = db.Query<WorkDocument>("SELECT * FROM DocumentosdeConferenciadeEntrega.WorkDocument WHERE FK_WorkingDocuments = @PrimaryKey", new { PrimaryKey = this.PrimaryKey }).ToList();
                foreach (WorkDocument wd in this.WorkDocument)
                {
                   wd.processChild();
                }
            }
        }

        /// <summary>
        /// The totals and entry count are written as loaded and are not recomputed from the
        /// WorkDocument list; one WorkDocument element per document follows TotalCredit, and zero
        /// documents add none.
        /// </summary>
        public void writeElement(XElement xeb)
        {
            XElement tmp = new XElement("NumberOfEntries", NumberOfEntries);
            xeb.Add(tmp);
            tmp = new XElement("TotalDebit", TotalDebit);
            xeb.Add(tmp);
            tmp = new XElement("TotalCredit", TotalCredit);
            xeb.Add(tmp);
            writeChildWorkDocument(xeb);
        }

        void writeChildWorkDocument(XElement xeb)
        {
            foreach (WorkDocument wd in this.WorkDocument)
            {
                XElement xebChild = new XElement("WorkDocument");
                xeb.Add(xebChild);
                wd.writeElement(xebChild);
            }
        }      
    }

    public class WorkDocument
    {
        /// <summary>
        /// Read once on first use of the class and shared by every instance.
        /// </summary>
        static String sqlConnection = DBHelper.getConnectionString();

        public String PrimaryKey { get; set; }
        public String DocumentNumber { get; set; }
        public String Hash { get; set; }
        public String HashControl { get; set; }
        public String Period { get; set; }
        public String WorkDate { get; set; }
        public String WorkType { get; set; }
        public String SourceID { get; set; }
        public String EACCode { get; set; }
        public String SystemEntryDate { get; set; }
        public String TransactionID { get; set; }
        public String CustomerID { get; set; }
        public String FK_WorkingDocuments { get; set; }
        public List<WorkingDocuments_DocumentStatus> DocumentStatus {get; set;}
        public List<Line> Line {get; set;}
        public List<MovementOfGoods_DocumentTotals> DocumentTotals {get; set;}
        
        /// <summary>
        /// Runs the three loads in sequence, each on its own connection, and all three lists must
        /// be filled before writeElement.
        /// </summary>
        public void processChild()
        {
            processDocumentStatusInfo();
            processLineInfo();
            processDocumentTotalsInfo();
        }

        void processDocumentStatusInfo()
        {
            using (IDbConnection db = new SqlConnection(sqlConnection))
            {
                this.DocumentStatus = db.Query<WorkingDocuments_DocumentStatus>("SELECT * FROM DocumentosdeConferenciadeEntrega.DocumentStatus WHERE FK_WorkDocument = @PrimaryKey", new { PrimaryKey = this.PrimaryKey }).ToList();
            }
        }

        void processLineInfo()
        {
            using (IDbConnection db = new SqlConnection(sqlConnection))
            {
                // Each Line then runs its own processChild, so lines load their sub-rows before
                // processDocumentTotalsInfo starts.
                this.Line = db.Query<Line>("SELECT * FROM DocumentosdeConferenciadeEntrega.Line WHERE FK_WorkDocument = @PrimaryKey", new { PrimaryKey = PrimaryKey }).ToList();
                foreach (Line l in this.Line)
                {
                    l.processChild();
                }
            }
        }

        void processDocumentTotalsInfo()
        {
            using (IDbConnection db = new SqlConnection(sqlConnection))
            {
                // Each totals row then runs its own processChild, which makes this the last of the
                // three loads for this document.
                this.DocumentTotals = db.Query<MovementOfGoods_DocumentTotals>("SELECT * FROM DocumentosdeConferenciadeEntrega.DocumentTotals WHERE FK_WorkDocument = @PrimaryKey", new { PrimaryKey = PrimaryKey }).ToList();
                foreach (MovementOfGoods_DocumentTotals dt in this.DocumentTotals)
                {
                    dt.processChild();
                }
            }
        }

        /// <summary>
        /// Element order follows the sequence of Add calls: DocumentNumber, then DocumentStatus,
        /// then the ten scalar fields from Hash to CustomerID, then the Line elements and
        /// DocumentTotals. Null values give empty elements.
        /// </summary>
        public void writeElement(XElement xeb)
        {
            XElement tmp = new XElement("DocumentNumber", DocumentNumber);
            xeb.Add(tmp);

            writeChildDocumentStatus(xeb);
            tmp = new XElement("Hash", Hash);
            xeb.Add(tmp);
            tmp = new XElement("HashControl", HashControl);
            xeb.Add(tmp);
            tmp = new XElement("Period", Period);
            xeb.Add(tmp);
            tmp = new XElement("WorkDate", WorkDate);
            xeb.Add(tmp);
            tmp = new XElement("WorkType", WorkType);
            xeb.Add(tmp);
            tmp = new XElement("SourceID", SourceID);
            xeb.Add(tmp);
            tmp = new XElement("EACCode", EACCode);
            xeb.Add(tmp);
            tmp = new XElement("SystemEntryDate", SystemEntryDate);
            xeb.Add(tmp);
            tmp = new XElement("TransactionID", TransactionID);
            xeb.Add(tmp);
            tmp = new XElement("CustomerID", CustomerID);
            xeb.Add(tmp);
            
            writeChildLine(xeb);
            writeChildDocumentTotals(xeb);
        }

        /// <summary>
        /// Always adds exactly one DocumentStatus element, even with no status rows, and every
        /// status row writes its fields into it: two rows give one DocumentStatus with ten
        /// children.
        /// </summary>
        XElement writeChildDocumentStatus(XElement xeb)
        {
            XElement xebChild = new XElement("DocumentStatus");
            xeb.Add(xebChild);
            foreach (WorkingDocuments_DocumentStatus ds in this.DocumentStatus)
            {
                ds.writeElement(xebChild);
            }
            return xebChild;
        }

        /// <summary>
        /// Adds one Line element per line, so an empty list adds none.
        /// </summary>
        void writeChildLine(XElement xeb)
        {
            foreach (Line l in this.Line)
            {
                XElement xebChild = new XElement("Line");
                xeb.Add(xebChild);
                l.writeElement(xebChild);
            }
        }
        
        /// <summary>
        /// Like the status writer, this adds a single DocumentTotals element that every totals row
        /// writes into, and it is present even when the list is empty.
        /// </summary>
        XElement writeChildDocumentTotals(XElement xeb)
        {
            XElement xebChild = new XElement("DocumentTotals");
            xeb.Add(xebChild);
            foreach (MovementOfGoods_DocumentTotals dt in this.DocumentTotals)
            {
                dt.writeElement(xebChild);
            }
            return xebChild;
        }
    }

    /// <summary>
    /// Maps one status row. The type carries status, date and source properties for several
    /// document kinds, with a foreign key for each, but this file queries it only by
    /// FK_WorkDocument.
    /// </summary>
    public class WorkingDocuments_DocumentStatus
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
        /// Writes only WorkStatus, WorkStatusDate, Reason, SourceID and SourceBilling; the invoice,
        /// movement and payment properties are not emitted.
        /// </summary>
        public void writeElement(XElement xeb)
        {
            XElement tmp = new XElement("WorkStatus", WorkStatus);
            xeb.Add(tmp);
            tmp = new XElement("WorkStatusDate", WorkStatusDate);
            xeb.Add(tmp);
            tmp = new XElement("Reason", Reason);
            xeb.Add(tmp);
            tmp = new XElement("SourceID", SourceID);
            xeb.Add(tmp);
            tmp = new XElement("SourceBilling", SourceBilling);
            xeb.Add(tmp);
        }
    }
}
