/*
 * Holds the master data written inside one MasterFiles element: general ledger accounts,
 * customers, products and tax tables. processChild loads each list through its section helper.
 * writeElement then emits the lists into the given parent, so it must not run before processChild,
 * or it iterates null lists. Every item gets a fresh child element named after its type, and the
 * item fills that element.
 */
namespace BasicSQL1_FFile {
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using Sections;
    using Dapper;

    using System.Xml.Linq;

    public class MasterFiles {
        public List<GeneralLedgerAccounts> GeneralLedgerAccounts { get; set; }

        public List<Customer> Customer { get; set; }

        public List<Product> Product { get; set; }

        public List<TaxTable> TaxTable { get; set; }

        public void processChild() {
            this.GeneralLedgerAccounts = GeneralLedgerAccountsSection.processGeneralLedgerAccountsInfo();

            this.Customer = CustomerSection.processCustomerInfo();
            this.Product = ProductSection.processProductInfo();

            this.TaxTable = TaxTableSection.processTaxTableInfo();
        }

        /// <summary>
        /// The call sequence fixes the output order: GeneralLedgerAccounts, Customer, Product,
        /// TaxTable.
        /// </summary>
        public void writeElement(XElement xeb) {
            this.writeGeneralLedgerAccountsElement(xeb);
            this.writeCustomerElement(xeb);
            this.writeProductElement(xeb);
            this.writeTaxTableElement(xeb);
        }

        private void writeGeneralLedgerAccountsElement(XElement xeb) {
            foreach(GeneralLedgerAccounts each in this.GeneralLedgerAccounts) {
                var x = new XElement("GeneralLedgerAccounts");
                xeb.Add(x);

                each.writeElement(x);
            }
        }

        private void writeCustomerElement(XElement xeb) {
            foreach(Customer each in this.Customer) {
                var x = new XElement("Customer");
                xeb.Add(x);

                each.writeElement(x);
            }
        }

        private void writeProductElement(XElement xeb) {
            // One Product element per entry, added to the parent first and then filled by the
            // product; no entries means no Product elements.
            foreach(Product each in this.Product) {
                var x = new XElement("Product");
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
