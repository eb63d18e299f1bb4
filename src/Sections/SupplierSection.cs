/*
 * Loads suppliers and their addresses from the database with Dapper and writes each supplier as
 * XML children of an element the caller supplies. processSupplierInfo reads every supplier row,
 * then has each one query its billing and ship-from addresses by its PrimaryKey. Each query uses a
 * fresh connection built from a connection string read once per class. writeElement must run only
 * after processChild has filled both address lists, since it iterates them and a null list makes
 * foreach throw.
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
    class SupplierSection
    {
        /// <summary>
        /// Read once, when the class is first used, and shared by every call.
        /// </summary>
        static String sqlConnection = DBHelper.getConnectionString();
        
    	public static List<Supplier> processSupplierInfo(){
            using (IDbConnection db = new SqlConnection(sqlConnection))
            {
               // Dapper maps each result column onto the Supplier property of the same name and
               // ignores columns with no matching property.
               List<Supplier> supplier = db.Query<Supplier>("SELECT * FROM Fornecedores.Supplier").ToList();
               foreach (Supplier s in supplier)
               {
                   // Each supplier runs one pair of address queries, so 50 suppliers cost 100
                   // further round trips after this one.
                   s.processChild();
               }
               return supplier; 
            }
        }
    }

    public class Supplier
    {
        static String sqlConnection = DBHelper.getConnectionString();

        public String PrimaryKey { get; set; }
        public String SupplierID { get; set; }
        public String AccountID { get; set; }
        public String SupplierTaxID { get; set; }
        public String CompanyName { get; set; }
        public String Contact { get; set; }
        public String Telephone { get; set; }
        public String Fax { get; set; }
        public String Email { get; set; }
        public String Website { get; set; }
        public String SelfBillingIndicator { get; set; }
        public String FK_MasterFiles { get; set; }
        public List<BillingAddress> BillingAddress {get; set;}
        public List<ShipFromAddress> ShipFromAddress {get; set;}
        
        public void processChild()
        {
            processBillingAddressInfo();
            processShipFromAddressInfo();
        }

        void processBillingAddressInfo()
        {
            using (IDbConnection db = new SqlConnection(sqlConnection))
            {
                // The anonymous object binds this supplier's PrimaryKey to @PrimaryKey as a query
                // parameter; when no row matches, the result is an empty list, not null.
                this.BillingAddress = db.Query<BillingAddress>("SELECT * FROM Fornecedores.BillingAddress WHERE FK_Supplier = @PrimaryKey", new { PrimaryKey = this.PrimaryKey }).ToList();
            }
        }

        void processShipFromAddressInfo()
        {
            using (IDbConnection db = new SqlConnection(sqlConnection))
            {
                this.ShipFromAddress = db.Query<ShipFromAddress>("SELECT * FROM Fornecedores.ShipFromAddress WHERE FK_Supplier = @PrimaryKey", new { PrimaryKey = this.PrimaryKey }).ToList();
            }
        }

        /// <summary>
        /// Children are appended straight onto xeb, so the caller owns the enclosing element, and
        /// the address elements land between Contact and Telephone. A null property such as Fax
        /// yields an empty Fax element, since LINQ to XML ignores null content.
        /// </summary>
        public void writeElement(XElement xeb)
        {
            XElement tmp = new XElement("SupplierID", this.SupplierID);
            xeb.Add(tmp);
            tmp = new XElement("AccountID", this.AccountID);
            xeb.Add(tmp);
            tmp = new XElement("SupplierTaxID", this.SupplierTaxID);
            xeb.Add(tmp);
            tmp = new XElement("CompanyName", this.CompanyName);
            xeb.Add(tmp);
            tmp = new XElement("Contact", this.Contact);
            xeb.Add(tmp);
            
            writeChildBillingAddress(xeb);
            writeChildShipFromAddress(xeb);
            
            tmp = new XElement("Telephone", this.Telephone);
            xeb.Add(tmp);
            tmp = new XElement("Fax", this.Fax);
            xeb.Add(tmp);
            tmp = new XElement("Email", this.Email);
            xeb.Add(tmp);
            tmp = new XElement("Website", this.Website);
            xeb.Add(tmp);
            tmp = new XElement("SelfBillingIndicator", this.SelfBillingIndicator);
            xeb.Add(tmp);
        }

        /// <summary>
        /// Always adds exactly one BillingAddress element, even for an empty list, and writes every
        /// address's fields into it: two addresses give one BillingAddress holding fourteen
        /// children.
        /// </summary>
        XElement writeChildBillingAddress(XElement xeb)
        {
            XElement xebChild = new XElement("BillingAddress");
            xeb.Add(xebChild);
            foreach (BillingAddress ba in this.BillingAddress)
            {
                ba.writeElement(xebChild);
            }
            return xebChild;
        }
        
        /// <summary>
        /// Unlike the billing side, this wraps each address in its own ShipFromAddress element, so
        /// two rows give two elements and no rows give none.
        /// </summary>
        void writeChildShipFromAddress(XElement xeb)
        {
            foreach (ShipFromAddress sfa in this.ShipFromAddress)
            {
                XElement xebChild = new XElement("ShipFromAddress");
                xeb.Add(xebChild);
                sfa.writeElement(xebChild);
            }
        }   
    }

    public class BillingAddress
    {
        public String PrimaryKey { get; set; }
        public String BuildingNumber { get; set; }
        public String StreetName { get; set; }
        public String AddressDetail { get; set; }
        public String City { get; set; }
        public String PostalCode { get; set; }
        public String Province { get; set; }
        public String Country { get; set; }
        public String FK_Customer { get; set; }
        public String FK_Supplier { get; set; }
        
        /// <summary>
        /// Writes seven address fields in a fixed order; PrimaryKey and the two foreign keys stay
        /// out of the XML.
        /// </summary>
        public void writeElement(XElement xeb)
        {
            XElement tmp = new XElement("BuildingNumber", BuildingNumber);
            xeb.Add(tmp);
            tmp = new XElement("StreetName", StreetName);
            xeb.Add(tmp);
            tmp = new XElement("AddressDetail", AddressDetail);
            xeb.Add(tmp);
            tmp = new XElement("City", City);
            xeb.Add(tmp);
            tmp = new XElement("PostalCode", PostalCode);
            xeb.Add(tmp);
            tmp = new XElement("Province", Province);
            xeb.Add(tmp);
            tmp = new XElement("Country", Country);
            xeb.Add(tmp);
        }
    }

    public class ShipFromAddress
    {
        public String PrimaryKey { get; set; }
        public String BuildingNumber { get; set; }
        public String StreetName { get; set; }
        public String AddressDetail { get; set; }
        public String City { get; set; }
        public String PostalCode { get; set; }
        public String Province { get; set; }
        public String Country { get; set; }
        public String FK_Supplier { get; set; }
        
        /// <summary>
        /// Uses the same field order as BillingAddress.writeElement, and again leaves the key
        /// columns out.
        /// </summary>
        public void writeElement(XElement xeb)
        {
            XElement tmp = new XElement("BuildingNumber", BuildingNumber);
            xeb.Add(tmp);
            tmp = new XElement("StreetName", StreetName);
            xeb.Add(tmp);
            tmp = new XElement("AddressDetail", AddressDetail);
            xeb.Add(tmp);
            tmp = new XElement("City", City);
            xeb.Add(tmp);
            tmp = new XElement("PostalCode", PostalCode);
            xeb.Add(tmp);
            tmp = new XElement("Province", Province);
            xeb.Add(tmp);
            tmp = new XElement("Country", Country);
            xeb.Add(tmp);
        }
    }
}
