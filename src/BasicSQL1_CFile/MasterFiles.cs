/*
 * Gathers four kinds of master data for one MasterFiles element: general ledger accounts,
 * customers, suppliers and tax tables. processChild fills each list from its section helper.
 * writeElement, which needs those lists to be non-null, emits them into the parent element in a
 * fixed order. Each item gets its own child element named after its type, and that item fills the
 * element itself.
 */
namespace BasicSQL1_CFile {
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using Sections;
    using Dapper;

    using System.Xml.Linq;

    public class MasterFiles {
        public List<GeneralLedgerAccounts> GeneralLedgerAccounts { get; set; }

        public List<Customer> Customer { get; set; }

        public List<Supplier> Supplier { get; set; }

        public List<TaxTable> TaxTable { get; set; }

        public void processChild() {
            this.GeneralLedgerAccounts = GeneralLedgerAccountsSection.processGeneralLedgerAccountsInfo();

            this.Customer = CustomerSection.processCustomerInfo();
            this.Supplier = SupplierSection.processSupplierInfo();

            this.TaxTable = TaxTableSection.processTaxTableInfo();
        }

        /// <summary>
        /// The call order sets the XML order: all GeneralLedgerAccounts, then Customer, Supplier
        /// and TaxTable elements.
        /// </summary>
        public void writeElement(XElement xeb) {
            this.writeGeneralLedgerAccountsElement(xeb);
            this.writeCustomerElement(xeb);
            this.writeSupplierElement(xeb);
            this.writeTaxTableElement(xeb);
        }

        private void writeGeneralLedgerAccountsElement(XElement xeb) {
            // One GeneralLedgerAccounts element per list entry; an empty list adds nothing, and a
            // null list throws.
            foreach(GeneralLedgerAccounts each in this.GeneralLedgerAccounts) {
                var x = new XElement("GeneralLedgerAccounts");
                xeb.Add(x);

                each.writeElement(x);
            }
        }

        private void writeCustomerElement(XElement xeb) {
            // Each Customer element is attached to the parent before the customer writes into it,
            // so its contents land in the tree.
            foreach(Customer each in this.Customer) {
                var x = new XElement("Customer");
                xeb.Add(x);

                each.writeElement(x);
            }
        }

        private void writeSupplierElement(XElement xeb) {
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
