/*
 * Holds one stock movement document and its five child collections: document status, ship-to,
 * ship-from, lines and totals. processChild loads each collection with its own connection and a
 * query filtered by FK_StockMovement. It then asks the ship-to, ship-from, line and totals rows to
 * load their own children. writeElement writes the movement's fields with the child blocks placed
 * between them at fixed points. Every child list must be loaded before writing, because each write
 * step iterates its list.
 */
using Dapper;
using Helper;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Xml.Linq;

namespace Sections
{
    public class StockMovement
    {

        /// <summary>
        /// Read once per type, when StockMovement is first used. Each loader below opens and closes
        /// its own connection from it.
        /// </summary>
        private static string sqlConnection = DBHelper.getConnectionString();
        public string PrimaryKey { get; set; }
        public string DocumentNumber { get; set; }
        public string Hash { get; set; }
        public string HashControl { get; set; }
        public string Period { get; set; }
        public string MovementDate { get; set; }
        public string MovementType { get; set; }
        public string SystemEntryDate { get; set; }
        public string TransactionID { get; set; }
        public string CustomerID { get; set; }
        public string SupplierID { get; set; }
        public string SourceID { get; set; }
        public string EACCode { get; set; }
        public string MovementComments { get; set; }
        public string MovementEndTime { get; set; }
        public string MovementStartTime { get; set; }
        public string AGTDocCodeID { get; set; }

        public string FK_MovementOfGoods { get; set; }

        /// <summary>
        /// These lists stay null until processChild runs. A query that matches nothing yields an
        /// empty list.
        /// </summary>
        public List<MovementOfGoods_DocumentStatus> DocumentStatus { get; set; }
        public List<MovementOfGoods_ShipTo> ShipTo { get; set; }
        public List<MovementOfGoods_ShipFrom> ShipFrom { get; set; }
        public List<MovementOfGoods_Line> Line { get; set; }
        public List<MovementOfGoods_DocumentTotals> DocumentTotals { get; set; }

        /// <summary>
        /// Correr todas as classes filhos que se relaciona no StockMovement
        /// </summary>
        public void processChild()
        {
            // Each loader fills a different list from its own query, so the order of these calls
            // does not shape the output; writeElement sets that order.
            processDocumentStatusInfo();
            processShipToInfo();
            processShipFromInfo();
            processLineInfo();
            processDocumentTotalsInfo();
        }

        private void processDocumentStatusInfo()
        {
            using (IDbConnection cnn = new SqlConnection(sqlConnection))
            {
                // Status rows are plain data and get no further loading, unlike the other four
                // collections.
                DocumentStatus = cnn.Query<MovementOfGoods_DocumentStatus>("SELECT * FROM DocumentosdeMovimentaçãodeMercadorias.DocumentStatus WHERE FK_StockMovement = @PrimaryKey", new { PrimaryKey }).ToList();
            }
        }

        private void processShipToInfo()
        {
            using (IDbConnection cnn = new SqlConnection(sqlConnection))
            {
                // Each ship-to row then loads its own addresses. This happens inside the using
                // block, so this connection stays open while each child opens another.
                ShipTo = cnn.Query<MovementOfGoods_ShipTo>("SELECT * FROM DocumentosdeMovimentaçãodeMercadorias.ShipTo WHERE FK_StockMovement = @PrimaryKey", new { PrimaryKey }).ToList();
                foreach (var o in ShipTo)
                {
                    o.processChild();
                }

            }
        }

        private void processShipFromInfo()
        {
            using (IDbConnection cnn = new SqlConnection(sqlConnection))
            {
                // Follows the same pattern as ship-to, with each ship-from row loading its
                // addresses by its own key.
                ShipFrom = cnn.Query<MovementOfGoods_ShipFrom>("SELECT * FROM DocumentosdeMovimentaçãodeMercadorias.ShipFrom WHERE FK_StockMovement = @PrimaryKey", new { PrimaryKey }).ToList();
                foreach (var o in ShipFrom)
                {
                    o.processChild();
                }
            }
        }

        private void processLineInfo()
        {
            using (IDbConnection cnn = new SqlConnection(sqlConnection))
            {
                // Each line row then runs its own processChild before the next row is handled.
                Line = cnn.Query<MovementOfGoods_Line>("SELECT * FROM DocumentosdeMovimentaçãodeMercadorias.Line WHERE FK_StockMovement = @PrimaryKey", new { PrimaryKey }).ToList();
                foreach (var o in Line)
                {
                    o.processChild();
                }
            }
        }

        private void processDocumentTotalsInfo()
        {
            using (IDbConnection cnn = new SqlConnection(sqlConnection))
            {
                // Totals rows likewise run their own processChild.
                DocumentTotals = cnn.Query<MovementOfGoods_DocumentTotals>("SELECT * FROM DocumentosdeMovimentaçãodeMercadorias.DocumentTotals WHERE FK_StockMovement = @PrimaryKey", new { PrimaryKey }).ToList();
                foreach (var o in DocumentTotals)
                {
                    o.processChild();
                }
            }
        }

        /// <summary>
        /// Escrever os valores de StockMovement no ficheiro XML
        /// </summary>
        /// <param name="xeb">Variável XElement de MovementOfGoods</param>
        public void writeElement(XElement xeb)
        {
            // Output order is: DocumentNumber, DocumentStatus, the scalar fields through
            // MovementComments, ShipTo, ShipFrom, the time fields and AGTDocCodeID, then each
            // Line, with DocumentTotals last. Reordering the calls here reorders the XML.
            var xee = new XElement("DocumentNumber", DocumentNumber);
            xeb.Add(xee);

            writeChildDocumentStatus(xeb);

            xee = new XElement("Hash", Hash);
            xeb.Add(xee);

            xee = new XElement("HashControl", HashControl);
            xeb.Add(xee);

            xee = new XElement("Period", Period);
            xeb.Add(xee);

            xee = new XElement("MovementDate", MovementDate);
            xeb.Add(xee);

            xee = new XElement("MovementType", MovementType);
            xeb.Add(xee);

            xee = new XElement("SystemEntryDate", SystemEntryDate);
            xeb.Add(xee);

            xee = new XElement("TransactionID", TransactionID);
            xeb.Add(xee);

            xee = new XElement("CustomerID", CustomerID);
            xeb.Add(xee);

            xee = new XElement("SupplierID", SupplierID);
            xeb.Add(xee);

            xee = new XElement("SourceID", SourceID);
            xeb.Add(xee);

            xee = new XElement("EACCode", EACCode);
            xeb.Add(xee);

            xee = new XElement("MovementComments", MovementComments);
            xeb.Add(xee);

            // Ship-to comes before ship-from, and both fall after MovementComments and before
            // MovementEndTime.
            writeChildShipTo(xeb);

            writeChildShipFrom(xeb);

            xee = new XElement("MovementEndTime", MovementEndTime);
            xeb.Add(xee);

            xee = new XElement("MovementStartTime", MovementStartTime);
            xeb.Add(xee);

            xee = new XElement("AGTDocCodeID", AGTDocCodeID);
            xeb.Add(xee);

            // Lines come before the totals, which close the movement.
            writeChildLine(xeb);

            writeChildDocumentTotals(xeb);
        }

        /// <summary>
        /// Escrever os valores da tabela DocumentStatus no ficheiro XML
        /// </summary>
        /// <param name="xeb">Variável XElement da StockMovement</param>
        private XElement writeChildDocumentStatus(XElement xeb)
        {
            // One DocumentStatus wrapper is written even when no status row exists. Several status
            // rows would place all their fields inside that single wrapper.
            var xee = new XElement("DocumentStatus");
            xeb.Add(xee);
            foreach (var c in this.DocumentStatus)
            {
                c.writeElement(xee);
            }
            return xee;
        }


        /// <summary>
        /// Escrever os valores da tabela ShipTo no ficheiro XML
        /// </summary>
        /// <param name="xeb">Variável XElement da StockMovement</param>
        private XElement writeChildShipTo(XElement xeb)
        {
            // The same wrapper rule applies: one ShipTo element holds all ship-to rows. For
            // example, two rows give eight delivery fields plus two ShipToAddress elements inside
            // one ShipTo.
            var xee = new XElement("ShipTo");
            xeb.Add(xee);
            foreach (var c in this.ShipTo)
            {
                c.writeElement(xee);
            }
            return xee;
        }

        /// <summary>
        /// Escrever os valores da tabela ShipFrom no ficheiro XML
        /// </summary>
        /// <param name="xeb">Variável XElement da StockMovement</param>
        private XElement writeChildShipFrom(XElement xeb)
        {
            // One ShipFrom element holds every ship-from row's fields and address block.
            var xee = new XElement("ShipFrom");
            xeb.Add(xee);
            foreach (var c in this.ShipFrom)
            {
                c.writeElement(xee);
            }
            return xee;
        }

        /// <summary>
        /// Escrever os valores da tabela Line no ficheiro XML
        /// </summary>
        /// <param name="xeb">Variável XElement da StockMovement</param>
        private void writeChildLine(XElement xeb)
        {
            // Unlike the other blocks, each line gets its own Line element, so three lines yield
            // three Line elements and no lines yield none.
            foreach (var c in this.Line)
            {
                var xee = new XElement("Line");
                xeb.Add(xee);
                c.writeElement(xee);
            }
        }

        /// <summary>
        /// Escrever os valores da tabela DocumentTotals no ficheiro XML
        /// </summary>
        /// <param name="xeb">Variável XElement da StockMovement</param>
        private XElement writeChildDocumentTotals(XElement xeb)
        {
            // A single DocumentTotals wrapper is added even when there are no totals rows, and all
            // rows write into it.
            var xee = new XElement("DocumentTotals");
            xeb.Add(xee);
            foreach (var c in this.DocumentTotals)
            {
                c.writeElement(xee);
            }
            return xee;
        }
    }
}
