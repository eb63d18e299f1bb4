/*
 * Loads and writes the supplier and tax-table data for one MasterFiles element. processChild must
 * run before writeElement, which puts every Supplier element before any TaxTable element inside
 * the given parent.
 */
namespace BasicSQL1_AFile {
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using Sections;
    using Dapper;

    using System.Xml.Linq;

    public class MasterFiles {
        public List<Supplier> Supplier { get; set; }

        public List<TaxTable> TaxTable { get; set; }

        public void processChild() {
            this.Supplier = SupplierSection.processSupplierInfo();

            this.TaxTable = TaxTableSection.processTaxTableInfo();
        }

        public void writeElement(XElement xeb) {
            this.writeSupplierElement(xeb);
            this.writeTaxTableElement(xeb);
        }

        private void writeSupplierElement(XElement xeb) {
            // Before processChild runs this list is null, and the foreach throws.
            foreach(Supplier each in this.Supplier) {
                var x = new XElement("Supplier");
                xeb.Add(x);

                each.writeElement(x);
            }
        }

        private void writeTaxTableElement(XElement xeb) {
            foreach(TaxTable each in this.TaxTable) {
                var x = new XElement("TaxTable");
                xeb.Add(x);

                each.writeElement(x);
            }
        }
    }
}
