/*
 * Holds one company address row and writes it into XML as seven child elements, in a fixed order,
 * under an element the caller supplies. Header loads these rows and calls writeElement once per
 * row inside a single CompanyAddress element.
 */
using System.Xml.Linq;

namespace Sections
{
    public class CompanyAddress
    {
        public string PrimaryKey { get; set; }
        public string BuildingNumber { get; set; }
        public string StreetName { get; set; }
        public string AddressDetail { get; set; }
        public string City { get; set; }
        public string PostalCode { get; set; }
        public string Province { get; set; }
        public string Country { get; set; }

        /// <summary>
        /// Escrever os valores de CompanyAddress no ficheiro XML
        /// </summary>
        /// <param name="xeb">Variável XElement de CompanyAddress</param>
        public void writeElement(XElement xeb)
        {
            // Elements appear in the output in the order they are added here. A null property
            // still produces an element, left empty, because LINQ to XML ignores null content.
            var xee = new XElement("BuildingNumber", BuildingNumber);
            xeb.Add(xee);

            xee = new XElement("StreetName", StreetName);
            xeb.Add(xee);

            xee = new XElement("AddressDetail", AddressDetail);
            xeb.Add(xee);

            xee = new XElement("City", City);
            xeb.Add(xee);

            xee = new XElement("PostalCode", PostalCode);
            xeb.Add(xee);

            xee = new XElement("Province", Province);
            xeb.Add(xee);

            xee = new XElement("Country", Country);
            xeb.Add(xee);
        }
    }
}
