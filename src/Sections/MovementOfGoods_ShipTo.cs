/*
 * Holds one ship-to row of a stock movement and its addresses. It mirrors the ship-from class but
 * is keyed on FK_ShipTo and written under ShipToAddress. processChild loads the Address rows whose
 * FK_ShipTo equals this PrimaryKey. writeElement writes DeliveryID, DeliveryDate, WarehouseID and
 * LocationID before the address block. Writing iterates Address, so processChild must be called
 * first.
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
    public class MovementOfGoods_ShipTo
    {
        /// <summary>
        /// Read once per type and shared by all instances.
        /// </summary>
        private static string sqlConnection = DBHelper.getConnectionString();
        public string PrimaryKey { get; set; }
        public string DeliveryID { get; set; }
        public string DeliveryDate { get; set; }
        public string WarehouseID { get; set; }
        public string LocationID { get; set; }
        public string FK_Invoice { get; set; }
        public string FK_StockMovement { get; set; }

        public List<MovementOfGoods_Address> Address { get; set; }

        /// <summary>
        /// Correr todas as classes filhos que se relaciona na classe ShipTo
        /// </summary>
        public void processChild()
        {
            processAddressInfo();
        }

        private void processAddressInfo()
        {
            using (IDbConnection cnn = new SqlConnection(sqlConnection))
            {
                // Uses the same Address table as ship-from, filtered here by FK_ShipTo.
                Address = cnn.Query<MovementOfGoods_Address>("SELECT * FROM DocumentosdeMovimentaçãodeMercadorias.Address WHERE FK_ShipTo = @PrimaryKey", new { PrimaryKey }).ToList();
            }
        }

        /// <summary>
        /// Escrever os valores de ShipTo no ficheiro XML
        /// </summary>
        /// <param name="xeb">Variável XElement de ShipTo</param>
        public void writeElement(XElement xeb)
        {
            var xee = new XElement("DeliveryID", DeliveryID);
            xeb.Add(xee);

            xee = new XElement("DeliveryDate", DeliveryDate);
            xeb.Add(xee);

            xee = new XElement("WarehouseID", WarehouseID);
            xeb.Add(xee);

            xee = new XElement("LocationID", LocationID);
            xeb.Add(xee);

            writeChildAddress(xeb);
        }

        private XElement writeChildAddress(XElement xeb)
        {
            // Added even when there are no addresses, which gives an empty ShipToAddress. Each
            // address appends its seven fields to this one element.
            var xee = new XElement("ShipToAddress");
            xeb.Add(xee);
            foreach (var c in this.Address)
            {
                c.writeElement(xee);
            }
            return xee;
        }
    }
}
