/*
 * Holds one SourceDocuments block's sales invoices, working documents and payments and writes them
 * as XML. processChild loads the three lists from their Sections loaders, replacing any earlier
 * contents. writeElement must come after it and appends the lists to the parent in the same order,
 * one element per item named after its list.
 */
using Sections;
using System.Collections.Generic;
using System.Xml.Linq;

namespace BasicSQL1_QFile
{
    public class SourceDocuments
    {
        public List<Sections.SalesInvoices> SalesInvoices { get; set; }
        public List<Sections.WorkingDocuments> WorkingDocuments { get; set; }
        public List<Sections.Payments> Payments { get; set; }

        public void processChild()
        {
            SalesInvoices = Sections.SalesInvoicesSection.processSalesInvoicesInfo();
            WorkingDocuments = Sections.WorkingDocumentsSection.processWorkingDocumentsInfo();
            Payments = Sections.PaymentsSection.processPaymentsInfo();
        }


        public void writeElement(XElement xeb)
        {
            // The order of these calls sets the order of the element groups under the parent.
            writeSalesInvoicesElement(xeb);
            writeWorkingDocumentsElement(xeb);
            writePaymentsElement(xeb);
        }

        private void writeSalesInvoicesElement(XElement xeb)
        {
            foreach (Sections.SalesInvoices si in SalesInvoices)
            {
                // Each invoice gets its own SalesInvoices element, so two invoices give two
                // siblings in list order.
                XElement x = new XElement("SalesInvoices");
                xeb.Add(x);
                si.writeElement(x);
            }
        }

        private void writeWorkingDocumentsElement(XElement xeb)
        {
            foreach (Sections.WorkingDocuments wd in WorkingDocuments)
            {
                XElement x = new XElement("WorkingDocuments");
                xeb.Add(x);
                wd.writeElement(x);
            }
        }

        private void writePaymentsElement(XElement xeb)
        {
            foreach (Sections.Payments p in Payments)
            {
                XElement x = new XElement("Payments");
                xeb.Add(x);
                p.writeElement(x);
            }
        }

    }
}
