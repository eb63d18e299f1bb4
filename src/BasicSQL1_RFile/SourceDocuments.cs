/*
 * Holds one SourceDocuments block's payments: processChild loads them from the payments loader,
 * and writeElement, run afterwards, appends one Payments element per payment, which each payment
 * fills itself.
 */
using Sections;
using System.Collections.Generic;
using System.Xml.Linq;

namespace BasicSQL1_RFile
{
    public class SourceDocuments
    {
        public List<Sections.Payments> Payments { get; set; }

        public void processChild()
        {
            Payments = Sections.PaymentsSection.processPaymentsInfo();
        }


        public void writeElement(XElement xeb)
        {
            writePaymentsElement(xeb);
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
