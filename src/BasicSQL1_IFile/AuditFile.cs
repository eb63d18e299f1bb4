/*
 * Builds an audit XML document in two passes and saves it to disk. processChild fills the Header,
 * MasterFiles, GeneralLedgerEntries and SourceDocuments lists. Each of the two local types comes
 * from a single-row database query that yields one instance, and that instance then loads its own
 * children. writeElement walks those lists in the same order, nesting each item under an element
 * named for its list below one AuditFile root. createXMLFile runs load, build and save in that
 * order, and each later step reads state the earlier one set.
 */
using System.Collections.Generic;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Dapper;
using System.Xml.Linq;
using System.Xml.XPath;

namespace BasicSQL1_IFile
{
    public class AuditFile
    {
        private XDocument xDoc;
        /// <summary>
        /// Both fields are filled once per instance, when the object is constructed, from the
        /// helper calls.
        /// </summary>
        private string fileLocation = Helper.FileHelper.getDirectoryLocationString();
        private string sqlConnection = Helper.DBHelper.getConnectionString();

        public List<Sections.Header> Header { get; set; }
        public List<MasterFiles> MasterFiles { get; set; }
        public List<Sections.GeneralLedgerEntries> GeneralLedgerEntries { get; set; }
        public List<SourceDocuments> SourceDocuments { get; set; }

        public void processChild()
        {
            Header = Sections.HeaderSection.processHeaderInfo();
            
            processMasterFilesInfo();
            GeneralLedgerEntries = Sections.GeneralLedgerEntriesSection.processGeneralLedgerEntriesInfo();
            processSourceDocumentsInfo();
        }

        private void processMasterFilesInfo()
        {
            using (IDbConnection conn = new SqlConnection(sqlConnection))
            {

                // SELECT 1 returns exactly one row, so Dapper yields one MasterFiles object, and
                // this list decides how many MasterFiles elements are written later. Dapper opens
                // the closed connection for the query, and the using block disposes of it.
                MasterFiles = conn.Query<MasterFiles>("SELECT 1").ToList();

                foreach (MasterFiles aux in MasterFiles)
                {
                    // Each instance loads its own child lists; nothing from this connection is
                    // passed to it.
                    aux.processChild();
                }
            }
        }

        private void processSourceDocumentsInfo()
        {
            using (IDbConnection conn = new SqlConnection(sqlConnection))
            {
                SourceDocuments = conn.Query<SourceDocuments>("SELECT 1").ToList();

                foreach (SourceDocuments aux in SourceDocuments)
                {
                    aux.processChild();
                }
            }
        }

        public void writeElement()
        {
            // A fresh document replaces any earlier one, so calling writeElement twice rebuilds
            // the tree rather than appending to it; the null standalone argument leaves that
            // attribute out of the declaration.
            xDoc = new XDocument(
                new XDeclaration("1.0", "UTF-8", null)
                );

            XElement root = new XElement("AuditFile");
            xDoc.Add(root);

            writeHeaderElement(root);
            writeMasterFilesElement(root);
            writeGeneralLedgerEntriesElement(root);
            writeSourceDocumentsElement(root);
        }

        private void writeHeaderElement(XElement xeb)
        {
            // One Header element is written per list item: two items give two sibling Header
            // elements, and an empty list gives none. A null list throws in the foreach, which is
            // what happens if processChild has not run.
            foreach(Sections.Header header in Header)
            {
                XElement x = new XElement("Header");
                xeb.Add(x);
                // The element is attached to the parent before the item fills it, so the item
                // writes into a node that is already in the tree.
                header.writeElement(x);
            }
        }

        private void writeMasterFilesElement(XElement xeb)
        {
            foreach(MasterFiles mf in MasterFiles)
            {
                XElement x = new XElement("MasterFiles");
                xeb.Add(x);
                mf.writeElement(x);
            }
        }

        private void writeGeneralLedgerEntriesElement(XElement xeb)
        {
            foreach(Sections.GeneralLedgerEntries GLE in GeneralLedgerEntries)
            {
                XElement x = new XElement("GeneralLedgerEntries");
                xeb.Add(x);
                GLE.writeElement(x);
            }
        }

        private void writeSourceDocumentsElement(XElement xeb)
        {
            foreach(SourceDocuments sd in SourceDocuments)
            {
                XElement x = new XElement("SourceDocuments");
                xeb.Add(x);
                sd.writeElement(x);
            }
        }


        public void printXML()
        {
            System.IO.StringWriter sw = new System.IO.StringWriter();
            // Saving to a StringWriter uses that writer's UTF-16 encoding, so the printed
            // declaration can differ from the UTF-8 one set in writeElement.
            xDoc.Save(sw);
            Console.WriteLine(sw);
        }

        public void saveXML(string fileName)
        {
            // The name is concatenated with no separator, so the directory string must already end
            // in one: "out/" plus "a.xml" gives "out/a.xml", but "out" gives "outa.xml".
            xDoc.Save(fileLocation + fileName);
        }

        // Create NEW XML FILE
        public static void createXMLFile(string fileName)
        {
            // Order matters here: writeElement needs the lists that processChild fills, and
            // saveXML needs the document that writeElement builds.
            AuditFile auditFile = new AuditFile();
            auditFile.processChild();
            auditFile.writeElement();
            auditFile.saveXML(fileName);
        }
    }
}
