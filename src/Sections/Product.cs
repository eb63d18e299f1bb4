/*
 * Reads every row of the product table and fills each product element.
 * ProductSection.processProductInfo runs one unfiltered query and returns the rows as Product
 * objects. A caller then creates an element for each product and passes it to writeElement, which
 * appends the seven product fields in a fixed order.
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
    class ProductSection
    {
        /// <summary>
        /// The connection string is held statically, so it is fetched once for the class.
        /// </summary>
        private static string sqlConnection = Helper.DBHelper.getConnectionString();

        public static List<Product> processProductInfo()
        {
            using (IDbConnection sqlConn = new SqlConnection(sqlConnection))
            {
                // ToList produces the whole list before the using block disposes the connection,
                // so the returned list stays usable afterwards.
                return sqlConn.Query<Product>("SELECT * FROM ProdutosServicos.Product").ToList();
            }
        }
    }

    public class Product
    {
        public String PrimaryKey { get; set; }
        public String ProductType { get; set; }
        public String ProductCode { get; set; }
        public String ProductGroup { get; set; }
        public String ProductDescription { get; set; }
        public String ProductNumberCode { get; set; }
        public String CustomsDetails { get; set; }
        public String UNNumber { get; set; }

        /// <summary>
        /// A null property becomes an empty element rather than being skipped, so all seven
        /// elements are always appended, in this order.
        /// </summary>
        public void writeElement(XElement xeb)
        {
            XElement xProductType = new XElement("ProductType", this.ProductType);
            xeb.Add(xProductType);

            XElement xProductCode = new XElement("ProductCode", this.ProductCode);
            xeb.Add(xProductCode);

            XElement xProductGroup = new XElement("ProductGroup", this.ProductGroup);
            xeb.Add(xProductGroup);

            XElement xProductDescription = new XElement("ProductDescription", this.ProductDescription);
            xeb.Add(xProductDescription);

            XElement xProductNumberCode = new XElement("ProductNumberCode", this.ProductNumberCode);
            xeb.Add(xProductNumberCode);

            XElement xCustomsDetails = new XElement("CustomsDetails", this.CustomsDetails);
            xeb.Add(xCustomsDetails);

            XElement xUNNumber = new XElement("UNNumber", this.UNNumber);
            xeb.Add(xUNNumber);
        }
    }
}
