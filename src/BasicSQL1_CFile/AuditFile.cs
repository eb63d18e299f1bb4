/*
 * Builds an XML audit document from header, master-file and general-ledger-entry data.
 * processChild loads the three lists, with MasterFiles obtained through a database round trip and
 * then filled by each item. writeElement assembles an XDocument under an AuditFile root, and
 * saveXML or printXML writes it out. createXMLFile shows the required order, because every writer
 * and output method depends on state set by the step before it.
 */
namespace BasicSQL1_CFile {
    using System;
    using System.Data;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using System.IO;

    using Sections;
    using Helper;

    using System.Data.SqlClient;
    using Dapper;

    public class AuditFile {
        /// <summary>
        /// Copied from FileHelper when the object is constructed, so the directory must be set
        /// before new AuditFile() runs.
        /// </summary>
        private string fileLocation = FileHelper.getDirectoryLocationString();

        /// <summary>
        /// Copied from DBHelper at construction, with the same ordering rule as fileLocation.
        /// </summary>
        private string sqlConnection = DBHelper.getConnectionString();

        public List<Header> Header { get; set; }

        public List<MasterFiles> MasterFiles { get; set; }

        public List<GeneralLedgerEntries> GeneralLedgerEntries { get; set; }

        private XDocument xDoc;
        
        public void processChild() {
            this.Header = HeaderSection.processHeaderInfo();

            this.processMasterFilesInfo();

            this.GeneralLedgerEntries = GeneralLedgerEntriesSection.processGeneralLedgerEntriesInfo();
        }

        private void processMasterFilesInfo() {
            using (IDbConnection db = new SqlConnection(sqlConnection)) {
                // The one-row "SELECT 1" result makes Dapper produce exactly one MasterFiles,
                // whose lists its processChild then loads.
                this.MasterFiles = db.Query<MasterFiles>("SELECT 1").ToList();
                
                // start MasterFiles iterations
                foreach(MasterFiles each in this.MasterFiles) {
                    // Child at MasterFiles
                    each.processChild();
                }
                // end MasterFiles iterations
            }
        }

        /// <summary>
        /// A new XDocument is made on every call, and the three write calls decide the order of
        /// sections under AuditFile: Header, MasterFiles, then GeneralLedgerEntries.
        /// </summary>
        public void writeElement() {
            // declaration
            this.xDoc = new XDocument(
                new XDeclaration("1.0", "UTF-8", null)
            );

            // AuditFile element parent
            var xebAuditFile = new XElement("AuditFile");
            this.xDoc.Add(xebAuditFile);

            this.writeHeaderElement(xebAuditFile);
            this.writeMasterFilesElement(xebAuditFile);
            this.writeGeneralLedgerEntriesElement(xebAuditFile);
        }

        private void writeHeaderElement(XElement xeb) {
            foreach(Header each in this.Header) {
                var xebHeader = new XElement("Header");
                xeb.Add(xebHeader);

                each.writeElement(xebHeader);
            }
        }

        private void writeMasterFilesElement(XElement xeb) {
            foreach(MasterFiles each in this.MasterFiles) {
                var x = new XElement("MasterFiles");
                xeb.Add(x);

                each.writeElement(x);
            }
        }

        private void writeGeneralLedgerEntriesElement(XElement xeb) {
            foreach(GeneralLedgerEntries each in this.GeneralLedgerEntries) {
                var x = new XElement("GeneralLedgerEntries");
                xeb.Add(x);

                each.writeElement(x);
            }
        }

        /// <summary>
        /// Throws if writeElement has not yet built xDoc.
        /// </summary>
        public void printXML() {
            StringWriter sw = new StringWriter();

            this.xDoc.Save(sw);
            Console.WriteLine(sw);
        }

        public void saveXML(String fileName) {    
            // The directory and file name are joined directly, so "D:\exp\" plus "c.xml" is
            // "D:\exp\c.xml", while a directory without a trailing separator merges into the file
            // name.
            var location = this.fileLocation + fileName;

            this.xDoc.Save(location);
        }

        public static void createXMLFile(String fileName) {
            var auditFile = new AuditFile();
            auditFile.processChild();

            auditFile.writeElement();

            auditFile.saveXML(fileName);
        }
    }
}
