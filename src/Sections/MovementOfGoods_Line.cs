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
    /// Class responsible for containing all the information about a line.
    /// </summary>
    public class MovementOfGoods_Line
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
        /// One based sequential line number within a given StockMovement.
        /// </summary>
        public String LineNumber { get; set; }
        /// <summary>
        /// Inventory Number or Inventory Code for the product.
        /// </summary>
        public String ProductCode { get; set; }
        /// <summary>
        /// Product description of the product in the given line.
        /// </summary>
        public String ProductDescription { get; set; }
        /// <summary>
        /// Quantity of product.
        /// </summary>
        public String Quantity { get; set; }
        /// <summary>
        /// Unit of measure of the product. As provided in file UNIDADE (constant UnitOfMeasure).
        /// </summary>
        public String UnitOfMeasure { get; set; }
        /// <summary>
        /// Total unit amount before deducting the discount.
        /// </summary>
        public String UnitPrice { get; set; }
        /// <summary>
        /// Description of product for detailed information purpose.
        /// </summary>
        public String Description { get; set; }
        /// <summary>
        /// Amount being debited to the ending stock.
        /// </summary>
        public String DebitAmount { get; set; }
        /// <summary>
        /// Amount being credited to the ending stock.
        /// </summary>
        public String CreditAmount { get; set; }
        /// <summary>
        /// Description of the tax exemption reason.
        /// </summary>
        public String TaxExemptionReason { get; set; }
        /// <summary>
        /// Exemption reason code document: It is required when there is an amount in TaxExemptionReason.
        /// If omitted,then TaxExemptionReason/@exemptionReasonCode = M99.
        /// </summary>
        public String TaxExemptionCode { get; set; }
        /// <summary>
        /// Amount in Escudos deducted of rebates and discounts.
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
        /// Class that represents the OrderReferences element.
        /// It contains the table registers where FK_Line is equal to the current primary key.
        /// </summary>
        public List<OrderReferences> OrderReferences { get; set; }
        /// <summary>
        /// Class that represents the ProductSerialNumber element.
        /// It contains the table registers where FK_Line is equal to the current primary key.
        /// </summary>
        public List<ProductSerialNumber> ProductSerialNumber { get; set; }
        /// <summary>
        /// Class that represents the Tax element.
        /// It contains the table registers where FK_Line is equal to the current primary key.
        /// </summary>
        public List<MovementOfGoods_Tax> Tax { get; set; }
        /// <summary>
        /// Class that represents the CustomsInformation element.
        /// It contains the table registers where FK_Line is equal to the current primary key.
        /// </summary>
        public List<CustomsInformation> CustomsInformation { get; set; }

        /// <summary>
        /// Processes child entities, related to this class OrderReferences, ProductSerialNumber, Tax and CustomsInformation
        /// </summary>
        public void processChild()
        {
            // Loads the same children as the sales line except References, which this class
            // neither reads nor writes. These loads do not depend on each other.
            processOrderReferencesInfo();
            processProductSerialNumberInfo();
            processTaxInfo();
            processCustomsInformationInfo();

        }

        /// <summary>
        /// method responsible for adding OrderReferences information to list
        /// </summary>
        private void processOrderReferencesInfo()
        {
            using (IDbConnection cnn1 = new SqlConnection(sqlConnection))
            {
                // Rows come from the movement-of-goods schema but map onto the classes shared with
                // sales lines, so column names here must match those classes' properties.
                OrderReferences = cnn1.Query<OrderReferences>("SELECT * FROM DocumentosdeMovimentaçãodeMercadorias.OrderReferences" +
                    " WHERE FK_Line = @PrimaryKey", new { PrimaryKey }).ToList();
            }
        }

        /// <summary>
        /// Method responsible for adding ProductSerialNumber information to list
        /// </summary>
        private void processProductSerialNumberInfo()
        {
            using (IDbConnection cnn1 = new SqlConnection(sqlConnection))
            {
                // Exactly one of the concatenated pieces must carry the space. Without it the SQL
                // becomes "...ProductSerialNumberWHERE" and fails to parse.
                ProductSerialNumber = cnn1.Query<ProductSerialNumber>("SELECT * FROM DocumentosdeMovimentaçãodeMercadorias.ProductSerialNumber " +
                    "WHERE FK_Line = @PrimaryKey", new { PrimaryKey }).ToList();
            }
        }

        /// <summary>
        /// Method responsible for adding Tax information to list
        /// </summary>
        private void processTaxInfo()
        {
            using (IDbConnection cnn1 = new SqlConnection(sqlConnection))
            {
                // MovementOfGoods_Tax has no TaxAmount property, so any such column in this table
                // is ignored by Dapper.
                Tax = cnn1.Query<MovementOfGoods_Tax>("SELECT * FROM DocumentosdeMovimentaçãodeMercadorias.Tax" +
                    " WHERE FK_Line = @PrimaryKey", new { PrimaryKey }).ToList();
            }
        }

        /// <summary>
        /// Method responsible for adding CustomsInformation to list
        /// </summary>
        private void processCustomsInformationInfo()
        {
            using (IDbConnection cnn1 = new SqlConnection(sqlConnection))
            {
                CustomsInformation = cnn1.Query<CustomsInformation>("SELECT * FROM DocumentosdeMovimentaçãodeMercadorias.CustomsInformation" +
                    " WHERE FK_Line = @PrimaryKey", new { PrimaryKey }).ToList();
            }
        }

        /// <summary>
        /// Writes the Line element
        /// </summary>
        /// <param name="xeb">Element to which the Line element will be added.</param>
        public void writeElement(XElement xeb)
        {
            // Same interleaved order as the sales line, minus TaxBase, TaxPointDate and
            // References. Reordering these calls changes the output element order.
            XElement e1;
            e1 = new XElement("LineNumber", LineNumber);
            xeb.Add(e1);
            writeChildOrderReferences(xeb);
            e1 = new XElement("ProductCode", ProductCode);
            xeb.Add(e1);
            e1 = new XElement("ProductDescription", ProductDescription);
            xeb.Add(e1);
            e1 = new XElement("Quantity", Quantity);
            xeb.Add(e1);
            e1 = new XElement("UnitOfMeasure", UnitOfMeasure);
            xeb.Add(e1);
            e1 = new XElement("UnitPrice", UnitPrice);
            xeb.Add(e1);
            e1 = new XElement("Description", Description);
            xeb.Add(e1);
            writeChildProductSerialNumber(xeb);
            e1 = new XElement("DebitAmount", DebitAmount);
            xeb.Add(e1);
            e1 = new XElement("CreditAmount", CreditAmount);
            xeb.Add(e1);
            writeChildTax(xeb);
            e1 = new XElement("TaxExemptionReason", TaxExemptionReason);
            xeb.Add(e1);
            e1 = new XElement("TaxExemptionCode", TaxExemptionCode);
            xeb.Add(e1);
            e1 = new XElement("SettlementAmount", SettlementAmount);
            xeb.Add(e1);
            writeChildCustomsInformation(xeb);
        }

        /// <summary>
        /// Writes the OrderReferences element
        /// </summary>
        /// <param name="xeb">Element to which the OrderReferences element will be added..</param>
        private void writeChildOrderReferences(XElement xeb)
        {
            // One OrderReferences wrapper per row. Throws NullReferenceException if processChild
            // has not filled the list.
            foreach (OrderReferences oR in OrderReferences)
            {
                XElement e1 = new XElement("OrderReferences");
                xeb.Add(e1);
                oR.writeElement(e1);
            }
        }

        /// <summary>
        /// Writes the ProductSerialNumber element
        /// </summary>
        /// <param name="xeb">Element to which the ProductSerialNumber element will be added..</param>
        private XElement writeChildProductSerialNumber(XElement xeb)
        {
            // Exactly one wrapper, even when empty. Serial numbers from all rows are flattened
            // into it.
            XElement e1 = new XElement("ProductSerialNumber");
            xeb.Add(e1);
            foreach (ProductSerialNumber pS in ProductSerialNumber)
            {
                pS.writeElement(e1);
            }
            return e1;
        }

        /// <summary>
        /// Writes the Tax element
        /// </summary>
        /// <param name="xeb">Element to which the Tax element will be added..</param>
        private XElement writeChildTax(XElement xeb)
        {
            XElement e1 = new XElement("Tax");
            xeb.Add(e1);
            // One Tax wrapper. With two rows it holds TaxType, TaxCountryRegion, TaxCode,
            // TaxPercentage, then the same four again.
            foreach(MovementOfGoods_Tax t in Tax)
            {
                t.writeElement(e1);
            }
            return e1;
        }

        /// <summary>
        /// Writes the CustomsInformation element
        /// </summary>
        /// <param name="xeb">Element to which the CustomsInformation element will be added..</param>
        private XElement writeChildCustomsInformation(XElement xeb)
        {
            XElement e1 = new XElement("CustomsInformation");
            xeb.Add(e1);
            // One wrapper holding ARCNo and IECAmount for each row in sequence.
            foreach(CustomsInformation cI in CustomsInformation)
            {
                cI.writeElement(e1);
            }
            return e1;
        }

      
    }
    /// <summary>
    /// Class responsible for containing all the information about a tax.
    /// </summary>
    public class MovementOfGoods_Tax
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
        /// PT-AC means Azores tax special area (IVA reduzido para a Região Autónoma dos Açores).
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
        /// Foreign Key that is defined when this class is processed as a child of the Line class.
        /// </summary>
        public String FK_Line { get; set; }
        /// <summary>
        /// Writes the Tax element
        /// </summary>
        /// <param name="xeb">Element to which the Tax element will be added.</param>
        public void writeElement(XElement xeb)
        {

            // Writes four elements only, with no TaxAmount, in this fixed order. A null value
            // gives an empty element.
            XElement e1;
            e1 = new XElement("TaxType", TaxType);
            xeb.Add(e1);
            e1 = new XElement("TaxCountryRegion", TaxCountryRegion);
            xeb.Add(e1);
            e1 = new XElement("TaxCode", TaxCode);
            xeb.Add(e1);
            e1 = new XElement("TaxPercentage", TaxPercentage);
            xeb.Add(e1);
        }
    }

    /// <summary>
    /// Class responsible for containing all the information about the Document totals.
    /// </summary>
    public class MovementOfGoods_DocumentTotals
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
        /// Value in Escudos of the total tax payable, value in second line in foreign currency according to the type of cur- rency.
        /// </summary>
        public String TaxPayable { get; set; }
        /// <summary>
        /// Value in Escudos of the total amount without tax.
        /// </summary>
        public String NetTotal { get; set; }
        /// <summary>
        /// Value in Escudos of the total amount including tax.
        /// </summary>
        public String GrossTotal { get; set; }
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
        /// Class that represents the Currency element.
        /// It contains the table registers where FK_DocumentTotals is equal to the current primary key.
        /// </summary>
        public List<Sales_Currency> Currency { get; set; }

        /// <summary>
        /// Processes child entities, related to this class Currency
        /// </summary>
        public void processChild()
        {
            // Must run before writeElement, which iterates Currency without a null check.
            processCurrencyInfo();

        }

        /// <summary>
        /// Method responsible for adding Currency information to list
        /// </summary>
        private void processCurrencyInfo()
        {
            using (IDbConnection cnn1 = new SqlConnection(sqlConnection))
            {
                // Currency rows are linked by FK_DocumentTotals, not FK_Line, and are mapped onto
                // Sales_Currency by column name.
                Currency = cnn1.Query<Sales_Currency>("SELECT * FROM DocumentosdeMovimentaçãodeMercadorias.Currency WHERE FK_DocumentTotals = @PrimaryKey", new { PrimaryKey }).ToList();
            }
        }

        /// <summary>
        /// Writes the DocumentTotals element
        /// </summary>
        /// <param name="xeb">Element to which the DocumentTotals element will be added.</param>
        public void writeElement(XElement xeb)
        {
            // The totals are written exactly as stored, with no check that GrossTotal equals
            // NetTotal plus TaxPayable.
            XElement e1;
            e1 = new XElement("TaxPayable", TaxPayable);
            xeb.Add(e1);
            e1 = new XElement("NetTotal", NetTotal);
            xeb.Add(e1);
            e1 = new XElement("GrossTotal", GrossTotal);
            xeb.Add(e1);
            // Currency elements follow the three totals. An empty list adds none.
            writeChildCurrency(xeb);
        }

        /// <summary>
        /// Writes the Currency element
        /// </summary>
        /// <param name="xeb">Element to which the Currency element will be added..</param>
        private void writeChildCurrency(XElement xeb)
        {
            foreach (Sales_Currency c in Currency)
            {
                // One Currency wrapper per row, so two currencies give two sibling elements.
                XElement e1 = new XElement("Currency");
                xeb.Add(e1);
                c.writeElement(e1);
            }
        }

    }
}
