/*
 * Holds one SourceDocuments block's sales invoices: processChild loads them from their loader, and
 * writeElement, which must come after it, appends one SalesInvoices element per invoice to the
 * parent, which each invoice fills itself.
 */
using Sections;
using System.Collections.Generic;
using System.Xml.Linq;

namespace BasicSQL1_SFile
{
    public class SourceDocuments
    {
        public List<Sections.SalesInvoices> SalesInvoices { get; set; }

        public void processChild()
        {
            SalesInvoices = Sections.SalesInvoicesSection.processSalesInvoicesInfo();
        }


        public void writeElement(XElement xeb)
        {
            writeSalesInvoicesElement(xeb);
        }

        private void writeSalesInvoicesElement(XElement xeb)
        {
            foreach (Sections.SalesInvoices si in SalesInvoices)
            {
                XElement x = new XElement("SalesInvoices");
                xeb.Add(x);
                si.writeElement(x);
            }
        }

    }
}
