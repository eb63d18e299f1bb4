/*
 * Holds one header record and the company addresses tied to it, and writes them as the header part
 * of the XML output. processChild opens a connection and loads every CompanyAddress row whose
 * FK_Header matches this PrimaryKey. writeElement then emits the header fields in a fixed order,
 * with the address block inserted after BusinessName. processChild must run before writeElement,
 * because writing iterates the CompanyAddress list, and a list that was never loaded is null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Data.SqlClient;
using Dapper;
using System.Data;
using Helper;

namespace Sections
{
    public class Header
    {       
        /// <summary>
        /// Read once per type, when Header is first used, and shared by every instance. Each query
        /// opens its own connection from it.
        /// </summary>
        private static string sqlConnection = DBHelper.getConnectionString();
        
        public string PrimaryKey { get; set; }
        public string AuditFileVersion { get; set; }
        public string CompanyID { get; set; }
        public string TaxRegistrationNumber { get; set; }
        public string TaxAccountingBasis { get; set; }
        public string CompanyName { get; set; }
        public string BusinessName { get; set; }
        public string FiscalYear { get; set; }
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public string CurrencyCode { get; set; }
        public string DateCreated { get; set; }
        public string TaxEntity { get; set; }
        public string ProductCompanyTaxID { get; set; }
        public string SoftwareValidationNumber { get; set; }
        public string ProductID { get; set; }
        public string ProductVersion { get; set; }
        public string HeaderComment { get; set; }
        public string Telephone { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        public string Website { get; set; }
        public string FK_AuditFile { get; set; }

        /// <summary>
        /// Filled only by processChild. When the query matches no rows, Dapper returns an empty
        /// list, not null.
        /// </summary>
        public List<CompanyAddress> CompanyAddress { get; set; }

        /// <summary>
        /// Correr todas as classes filhos que se relaciona no Header
        /// </summary>
        public void processChild()
        {
            using (IDbConnection cnn = new SqlConnection(sqlConnection))
            {
                // Dapper maps each column to the property of the same name. The anonymous object
                // supplies @PrimaryKey, so the key is passed as a parameter instead of being
                // spliced into the SQL.
                CompanyAddress = cnn.Query<CompanyAddress>("SELECT * FROM cabecalho.CompanyAddress WHERE FK_Header = @PrimaryKey", new { PrimaryKey }).ToList();
            }
        }

        /// <summary>
        /// Escrever os valores de cabecalho no ficheiro XML
        /// </summary>
        /// <param name="xeb">Variável XElement da Root</param>
        public void writeElement(XElement xeb)
        {
            // Each element is added straight into the caller's element, and the output keeps this
            // order. Null values become empty elements.
            var xee = new XElement("AuditFileVersion", AuditFileVersion);
            xeb.Add(xee);

            xee = new XElement("CompanyID", CompanyID);
            xeb.Add(xee);

            xee = new XElement("TaxRegistrationNumber", TaxRegistrationNumber);
            xeb.Add(xee);

            xee = new XElement("TaxAccountingBasis", TaxAccountingBasis);
            xeb.Add(xee);

            xee = new XElement("CompanyName", CompanyName);
            xeb.Add(xee);

            xee = new XElement("BusinessName", BusinessName);
            xeb.Add(xee);

            // The CompanyAddress block sits between BusinessName and FiscalYear. Moving this call
            // moves the block in the output.
            writeChildCompanyAddress(xeb);

            xee = new XElement("FiscalYear", FiscalYear);
            xeb.Add(xee);

            xee = new XElement("StartDate", StartDate);
            xeb.Add(xee);

            xee = new XElement("EndDate", EndDate);
            xeb.Add(xee);

            xee = new XElement("CurrencyCode", CurrencyCode);
            xeb.Add(xee);

            xee = new XElement("DateCreated", DateCreated);
            xeb.Add(xee);

            xee = new XElement("TaxEntity", TaxEntity);
            xeb.Add(xee);

            xee = new XElement("ProductCompanyTaxID", ProductCompanyTaxID);
            xeb.Add(xee);

            xee = new XElement("SoftwareValidationNumber", SoftwareValidationNumber);
            xeb.Add(xee);

            xee = new XElement("ProductID", ProductID);
            xeb.Add(xee);

            xee = new XElement("ProductVersion", ProductVersion);
            xeb.Add(xee);

            xee = new XElement("HeaderComment", HeaderComment);
            xeb.Add(xee);

            xee = new XElement("Telephone", Telephone);
            xeb.Add(xee);

            xee = new XElement("Fax", Fax);
            xeb.Add(xee);

            xee = new XElement("Email", Email);
            xeb.Add(xee);

            xee = new XElement("Website", Website);
            xeb.Add(xee);
        }

        /// <summary>
        /// Escrever os valores da tabela Company Address no ficheiro XML
        /// </summary>
        /// <param name="xeb">Variável XElement da section Header</param>
        private XElement writeChildCompanyAddress(XElement xeb)
        {
            // One wrapper element is added even when the list is empty. Every address row writes
            // its fields into that same wrapper, so two rows give one CompanyAddress element with
            // fourteen children.
            var xee = new XElement("CompanyAddress");
            xeb.Add(xee);
            foreach (var c in this.CompanyAddress)
            {
                c.writeElement(xee);
            }
            return xee;
        }
    }
}
