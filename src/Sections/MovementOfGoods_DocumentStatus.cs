/*
 * Holds one document status row and writes only five of its fields as XML: MovementStatus,
 * MovementStatusDate, Reason, SourceID and SourceBilling, in that order. StockMovement loads these
 * rows by FK_StockMovement and writes each one into a single shared DocumentStatus element.
 */
using System.Xml.Linq;

namespace Sections
{
    public class MovementOfGoods_DocumentStatus
    {
        public string PrimaryKey { get; set; }
        public string InvoiceStatus { get; set; }
        public string InvoiceStatusDate { get; set; }
        public string Reason { get; set; }
        public string SourceID { get; set; }
        public string SourceBilling { get; set; }
        public string MovementStatus { get; set; }
        public string MovementStatusDate { get; set; }
        public string WorkStatus { get; set; }
        public string WorkStatusDate { get; set; }
        public string PaymentStatus { get; set; }
        public string PaymentStatusDate { get; set; }
        public string SourcePayment { get; set; }
        public string FK_Invoice { get; set; }
        public string FK_Payment { get; set; }
        public string FK_StockMovement { get; set; }
        public string FK_WorkDocument { get; set; }

        /// <summary>
        /// Escrever os valores de DocumentStatus no ficheiro XML
        /// </summary>
        /// <param name="xeb">Variável XElement da StockMovement</param>
        public void writeElement(XElement xeb)
        {
            // The output holds these five elements in this order even when values are null,
            // because a null value yields an empty element rather than being skipped.
            var xee = new XElement("MovementStatus", MovementStatus);
            xeb.Add(xee);

            xee = new XElement("MovementStatusDate", MovementStatusDate);
            xeb.Add(xee);

            xee = new XElement("Reason", Reason);
            xeb.Add(xee);

            xee = new XElement("SourceID", SourceID);
            xeb.Add(xee);

            xee = new XElement("SourceBilling", SourceBilling);
            xeb.Add(xee);

        }
    }
}
