/*
 * Holds one MasterFiles block's customer and tax-table lists and writes them as XML. processChild
 * loads both lists from their Sections loaders. writeElement, which needs them loaded, appends one
 * Customer element per customer and then one TaxTable element per tax table to the parent.
 */
using Sections;
using System.Collections.Generic;
using System.Xml.Linq;

namespace BasicSQL1_RFile
{
    public class MasterFiles
    {
        public List<Sections.Customer> Customer { get; set; }
        public List<Sections.TaxTable> TaxTable { get; set; }

        public void processChild()
        {
            Customer = Sections.CustomerSection.processCustomerInfo();
            TaxTable = Sections.TaxTableSection.processTaxTableInfo();
        }


        public void writeElement(XElement xeb)
        {
            writeCustomerElement(xeb);
            writeTaxTableElement(xeb);
        }

        private void writeCustomerElement(XElement xeb)
        {
            foreach (Sections.Customer c in Customer)
            {
                // The element is added before it is filled, so the customer writes into a node
                // that is already in the tree.
                XElement x = new XElement("Customer");
                xeb.Add(x);
                c.writeElement(x);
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
