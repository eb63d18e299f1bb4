/*
 * Loads tax tables and their entries from the database with Dapper and writes them into an XML
 * element the caller supplies. processTaxTableInfo reads all tax table rows, then each table runs
 * processChild to load its entries on a new connection. writeElement must come after that step,
 * because it iterates the entry list and a null list makes foreach throw.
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
    class TaxTableSection
    {
        static String sqlConnection = DBHelper.getConnectionString();
        
    	public static List<TaxTable> processTaxTableInfo(){
            using (IDbConnection db = new SqlConnection(sqlConnection))
            {
               List<TaxTable> taxTable = db.Query<TaxTable>("SELECT * FROM Impostos.TaxTable").ToList();
               foreach (TaxTable t in taxTable)
               {
                   t.processChild();
               }
               return taxTable; 
            }
        }
    }

    public class TaxTable
    {
        /// <summary>
        /// Read once on first use of the class and shared by all instances.
        /// </summary>
        static String sqlConnection = DBHelper.getConnectionString();

        public List<TaxTableEntry> TaxTableEntry{get; set;}

        public void processChild()
        {
            processTaxTableEntryInfo();
        }

        void processTaxTableEntryInfo()
        {
            using (IDbConnection db = new SqlConnection(sqlConnection))
            {
                // The result replaces any list already held, so calling processChild twice reloads
                // the entries rather than appending to them.
                this.TaxTableEntry = db.Query<TaxTableEntry>("SELECT * FROM Impostos.TaxTableEntry").ToList();
            }
        }

        /// <summary>
        /// Emits one TaxTableEntry element per entry directly under xeb; an empty list adds
        /// nothing.
        /// </summary>
        public void writeElement(XElement xeb)
        {

            foreach (TaxTableEntry t in this.TaxTableEntry)
            {
                XElement tmp = new XElement("TaxTableEntry");
                xeb.Add(tmp);
                t.writeElement(tmp);
            }
        }
    }

    public class TaxTableEntry
    {
        public String PrimaryKey { get; set; }
        public String TaxType { get; set; }
        public String TaxCountryRegion { get; set; }
        public String TaxCode { get; set; }
        public String Description { get; set; }
        public String TaxExpirationDate { get; set; }
        public String TaxPercentage { get; set; }
        public String TaxAmount { get; set; }
        public String FK_TaxTable { get; set; }
        
        /// <summary>
        /// Writes seven fields in a fixed order. The values are strings as stored, so percentages
        /// and amounts appear without reformatting, and PrimaryKey and FK_TaxTable are left out.
        /// </summary>
        public void writeElement(XElement xeb)
        {
            XElement tmp = new XElement("TaxType", TaxType);
            xeb.Add(tmp);
            tmp = new XElement("TaxCountryRegion", TaxCountryRegion);
            xeb.Add(tmp);
            tmp = new XElement("TaxCode", TaxCode);
            xeb.Add(tmp);
            tmp = new XElement("Description", Description);
            xeb.Add(tmp);
            tmp = new XElement("TaxExpirationDate", TaxExpirationDate);
            xeb.Add(tmp);
            tmp = new XElement("TaxPercentage", TaxPercentage);
            xeb.Add(tmp);
            tmp = new XElement("TaxAmount", TaxAmount);
            xeb.Add(tmp);
        }
    }
}
