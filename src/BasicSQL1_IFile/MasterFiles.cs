/*
 * Holds the master-data lists of one MasterFiles block and turns them into XML. processChild fills
 * five lists from the matching Sections loaders. writeElement, which needs those lists set first,
 * appends them to the given parent in a fixed order: general ledger accounts, customers,
 * suppliers, products, tax tables. Each item gets its own element named for its list, and the item
 * writes its own content into it.
 */
using Sections;
using System.Collections.Generic;
using System.Xml.Linq;

namespace BasicSQL1_IFile
{
    public class MasterFiles
    {
        public List<Sections.GeneralLedgerAccounts> GeneralLedgerAccounts { get; set; }
        public List<Sections.Customer> Customer { get; set; }
        public List<Sections.Supplier> Supplier { get; set; }
        public List<Sections.Product> Product { get; set; }
        public List<Sections.TaxTable> TaxTable { get; set; }

        /// <summary>
        /// Every call replaces all five lists with fresh loader results, so repeated calls do not
        /// pile up items.
        /// </summary>
        public void processChild()
        {
            GeneralLedgerAccounts = Sections.GeneralLedgerAccountsSection.processGeneralLedgerAccountsInfo();
            Customer = Sections.CustomerSection.processCustomerInfo();
            Supplier = Sections.SupplierSection.processSupplierInfo();
            Product = Sections.ProductSection.processProductInfo();
            TaxTable = Sections.TaxTableSection.processTaxTableInfo();
        }


        public void writeElement(XElement xeb)
        {
            // The order of these calls fixes the order of child groups in the output; reordering
            // these lines reorders the XML.
            writeGeneralLedgerAccountsElement(xeb);
            writeCustomerElement(xeb);
            writeSupplierElement(xeb);
            writeProductElement(xeb);
            writeTaxTableElement(xeb);
        }

        private void writeGeneralLedgerAccountsElement(XElement xeb)
        {
            // Each account becomes a separate GeneralLedgerAccounts element, so three accounts
            // give three siblings and an empty list adds nothing; a null list throws.
            foreach (Sections.GeneralLedgerAccounts glv in GeneralLedgerAccounts)
            {
                XElement x = new XElement("GeneralLedgerAccounts");
                xeb.Add(x);
                glv.writeElement(x);
            }
        }
        private void writeCustomerElement(XElement xeb)
        {
            foreach (Sections.Customer c in Customer)
            {
                XElement x = new XElement("Customer");
                // The wrapper is added before the customer fills it, the same pattern the other
                // four write methods follow.
                xeb.Add(x);
                c.writeElement(x);
            }
        }
        private void writeSupplierElement(XElement xeb)
        {
            foreach (Sections.Supplier s in Supplier)
            {
                XElement x = new XElement("Supplier");
                xeb.Add(x);
                s.writeElement(x);
            }
        }
        private void writeProductElement(XElement xeb)
        {
            foreach (Sections.Product p in Product)
            {
                XElement x = new XElement("Product");
                xeb.Add(x);
                p.writeElement(x);
            }
        }
        private void writeTaxTableElement(XElement xeb)
        {
            foreach (Sections.TaxTable tt in TaxTable)
            {
                XElement x = new XElement("TaxTable");
                xeb.Add(x);
                tt.writeElement(x);
            }
        }
    }
}
