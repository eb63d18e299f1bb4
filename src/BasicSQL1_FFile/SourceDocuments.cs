/*
 * Represents the one SourceDocuments element: processChild loads sales invoices, working documents
 * and payments from their section helpers. writeElement then appends those lists into the given
 * parent as SalesInvoices, WorkingDocuments and Payments children, in that order. writeElement
 * depends on processChild having run, since the lists start null.
 */
namespace BasicSQL1_FFile {
    using Sections;
    using System.Xml.Linq;

    using System.Collections.Generic;

    public class SourceDocuments {
        public List<SalesInvoices> SalesInvoices { get; set; }

        public List<WorkingDocuments> WorkingDocuments { get; set; }

        public List<Payments> Payments { get; set; }

        public void processChild() {
            this.SalesInvoices = SalesInvoicesSection.processSalesInvoicesInfo();

            this.WorkingDocuments = WorkingDocumentsSection.processWorkingDocumentsInfo();

            this.Payments = PaymentsSection.processPaymentsInfo();
        }

        public void writeElement(XElement xeb) {
            this.writeSalesInvoicesElement(xeb);
            this.writeWorkingDocumentsElement(xeb);
            this.writePaymentsElement(xeb);
        }

        private void writeSalesInvoicesElement(XElement xeb) {
            // Each entry becomes its own SalesInvoices element, which the entry fills after it is
            // attached to the parent.
            foreach(SalesInvoices each in this.SalesInvoices) {
                var x = new XElement("SalesInvoices");
                xeb.Add(x);

                each.writeElement(x);
            }
        }

        private void writeWorkingDocumentsElement(XElement xeb) {
            foreach(WorkingDocuments each in this.WorkingDocuments) {
                var x = new XElement("WorkingDocuments");
                xeb.Add(x);

                each.writeElement(x);
            }
        }

        private void writePaymentsElement(XElement xeb) {
            foreach(Payments each in this.Payments) {
                var x = new XElement("Payments");
                xeb.Add(x);

                each.writeElement(x);
            }
        }
    }
}
