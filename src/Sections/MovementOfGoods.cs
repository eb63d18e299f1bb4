using Dapper;
using Helper;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Xml.Linq;

namespace Sections
{
    /// <summary>
    /// Header of the goods movement section. The counts and totals are stored values, not computed
    /// from the loaded lines.
    /// </summary>
    public class MovementOfGoods
    {
        public string PrimaryKey { get; set; }
        public string NumberOfMovementLines { get; set; }
        public string TotalQuantityIssued { get; set; }
        public string FK_SourceDocuments { get; set; }
        private static string sqlConnection = DBHelper.getConnectionString();
        public List<StockMovement> StockMovement { get; set; }

        /// <summary>
        /// Correr todas as classes filhos que se relaciona no MovementOfGoods
        /// </summary>
        public void processChild()
        {
            // Must run before writeElement, because writeChildStockMovement iterates StockMovement
            // without a null check.
            processStockMovementInfo();
        }

        private void processStockMovementInfo()
        {
            using (IDbConnection cnn = new SqlConnection(sqlConnection))
            {
                // Loads every StockMovement of this header, then each loads its own subtree. This
                // connection stays open while the children open theirs, so more than one
                // connection is held at a time.
                StockMovement = cnn.Query<StockMovement>("SELECT * FROM DocumentosdeMovimentaçãodeMercadorias.StockMovement WHERE FK_MovementOfGoods = @PrimaryKey", new { PrimaryKey }).ToList();
                foreach (var o in StockMovement)
                {
                    o.processChild();
                }
            }
        }


        /// <summary>
        /// Escrever os valores de MovementOfGoods no ficheiro XML
        /// </summary>
        /// <param name="xeb">Variável XElement da DocumentSection</param>
        public void writeElement(XElement xeb)
        {
            // Written as stored. A mismatch with the actual number of StockMovement rows is not
            // detected.
            var xee = new XElement("NumberOfMovementLines", NumberOfMovementLines);
            xeb.Add(xee);

            xee = new XElement("TotalQuantityIssued", TotalQuantityIssued);
            xeb.Add(xee);

            writeChildStockMovement(xeb);

        }

        /// <summary>
        /// Escrever os valores da tabela StockMovement no ficheiro XML
        /// </summary>
        /// <param name="xeb">Variável XElement de MovementOfGoods</param>
        private void writeChildStockMovement(XElement xeb)
        {
            foreach (var c in this.StockMovement)
            {
                // One StockMovement element per row, in query order. No rows add no element.
                var xee = new XElement("StockMovement");
                xeb.Add(xee);
                c.writeElement(xee);
            }
        }
    }
}
