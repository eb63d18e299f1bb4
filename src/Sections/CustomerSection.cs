/*
 * Loads customers and their billing and ship-to addresses from the Clientes tables with Dapper,
 * then writes each customer as XML elements. CustomerSection.processCustomerInfo reads every
 * customer row and calls processChild on each one. processChild fills the customer's two address
 * lists with one query per list, keyed on the customer's PrimaryKey. Customer.writeElement appends
 * the fields and addresses to an element the caller supplies; it reads both lists, so processChild
 * must run first. CustomerSection and Customer each read the connection string once into a static
 * field and open a fresh connection for every query.
 */
using System.Data;
using System.Data.SqlClient;
using Dapper;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Linq;

namespace Sections
{
	class CustomerSection
	{
		private static string sqlConnection = Helper.DBHelper.getConnectionString();
		public static List<Customer> processCustomerInfo()
		{
			using (IDbConnection conn = new SqlConnection(sqlConnection))
			{
				// SELECT * lets Dapper map columns onto Customer properties by matching names, and
				// ToList reads every row before the loop starts the per-customer queries.
				var customerList = conn.Query<Customer>(@"SELECT * FROM Clientes.Customer").ToList();

				foreach (Customer customer in customerList)
				{
					// Each customer adds two more queries, one per address list, so 100 customers
					// mean 201 queries in all.
					customer.processChild();
				}

				return customerList;
			}
		}
	}

	public class Customer
	{
		private static string sqlConnection = Helper.DBHelper.getConnectionString();
		public string PrimaryKey { get; set; }
		public string CustomerID { get; set; }
		public string AccountID { get; set; }
		public string CustomerTaxID { get; set; }
		public string CompanyName { get; set; }
		public string Contact { get; set; }
		//BillingAddress
		//ShipToAddress
		public string Telephone { get; set; }
		public string Fax { get; set; }
		public string Email { get; set; }
		public string Website { get; set; }
		public string SelfBillingIndicator { get; set; }
		/// <summary>
		/// Set only by processBillingAddressInfo, so it stays null until processChild runs.
		/// </summary>
		public List<Customer_BillingAddress> BillingAddress { get; set; }
		public List<ShipToAddress> ShipToAddress { get; set; }

		public void processChild()
		{
			processBillingAddressInfo();
			processShipToAddressInfo();
		}
		private void processBillingAddressInfo()
		{
			using (IDbConnection conn = new SqlConnection(sqlConnection))
			{
				// Picks the rows whose FK_Customer equals this customer's PrimaryKey, which is
				// sent as a parameter rather than spliced into the SQL; no match gives an empty
				// list.
				this.BillingAddress = conn.Query<Customer_BillingAddress>(@"SELECT * FROM Clientes.BillingAddress WHERE FK_Customer = @PrimaryKey", new { PrimaryKey = this.PrimaryKey }).ToList();
			}
		}
		private void processShipToAddressInfo()
		{
			using (IDbConnection conn = new SqlConnection(sqlConnection))
			{
				this.ShipToAddress = conn.Query<ShipToAddress>(@"SELECT * FROM Clientes.ShipToAddress WHERE FK_Customer = @PrimaryKey", new { PrimaryKey = this.PrimaryKey }).ToList();
			}
		}

		/// <summary>
		/// Children go out in a fixed order: five identity fields, then the address elements, then
		/// the contact fields, so moving a call changes the output order. A null property still
		/// yields an empty element.
		/// </summary>
		public void writeElement(XElement xeb)
		{
			XElement elem;

			elem = new XElement("CustomerID", CustomerID);
			xeb.Add(elem);

			elem = new XElement("AccountID", AccountID);
			xeb.Add(elem);

			elem = new XElement("CustomerTaxID", CustomerTaxID);
			xeb.Add(elem);

			elem = new XElement("CompanyName", CompanyName);
			xeb.Add(elem);

			elem = new XElement("Contact", Contact);
			xeb.Add(elem);

			writeChildBillingAddress(xeb);
			writeChildShipToAddress(xeb);

			elem = new XElement("Telephone", Telephone);
			xeb.Add(elem);

			elem = new XElement("Fax", Fax);
			xeb.Add(elem);

			elem = new XElement("Email", Email);
			xeb.Add(elem);

			elem = new XElement("Website", Website);
			xeb.Add(elem);

			elem = new XElement("SelfBillingIndicator", SelfBillingIndicator);
			xeb.Add(elem);
		}
		private XElement writeChildBillingAddress(XElement xeb)
		{
			// A single BillingAddress element holds the fields of every billing address, so two
			// addresses put two sets of fields under it, and none leaves it empty.
			XElement billingaddress = new XElement("BillingAddress");
			xeb.Add(billingaddress);

			foreach(Customer_BillingAddress cBA in this.BillingAddress)
			{
				cBA.writeElement(billingaddress);
			}
			return billingaddress;
		}
		private void writeChildShipToAddress(XElement xeb)
		{
			// Unlike billing addresses, each ship-to address gets its own wrapper element, and an
			// empty list writes none.
			foreach (ShipToAddress sTA in this.ShipToAddress)
			{
				XElement shiptoaddress = new XElement("ShipToAddress");
				xeb.Add(shiptoaddress);
				sTA.writeElement(shiptoaddress);
			}
		}
	}

	public class Customer_BillingAddress
	{
		public string PrimaryKey { get; set; }
		public string BuildingNumber { get; set; }
		public string StreetName { get; set; }
		public string AddressDetail { get; set; }
		public string City { get; set; }
		public string PostalCode { get; set; }
		public string Province { get; set; }
		public string Country { get; set; }

		public void writeElement(XElement xeb)
		{
			XElement elem;

			elem = new XElement("BuildingNumber", BuildingNumber);
			xeb.Add(elem);
			elem = new XElement("StreetName", StreetName);
			xeb.Add(elem);
			elem = new XElement("AddressDetail", AddressDetail);
			xeb.Add(elem);
			elem = new XElement("City", City);
			xeb.Add(elem);
			elem = new XElement("PostalCode", PostalCode);
			xeb.Add(elem);
			elem = new XElement("Province", Province);
			xeb.Add(elem);
			elem = new XElement("Country", Country);
			xeb.Add(elem);
		}
	}

	public class ShipToAddress
	{
		public string PrimaryKey { get; set; }
		public string BuildingNumber { get; set; }
		public string StreetName { get; set; }
		public string AddressDetail { get; set; }
		public string City { get; set; }
		public string PostalCode { get; set; }
		public string Province { get; set; }
		public string Country { get; set; }
		public string FK_Customer { get; set; }

		public void writeElement(XElement xeb)
		{
			XElement elem;

			elem = new XElement("BuildingNumber", BuildingNumber);
			xeb.Add(elem);
			elem = new XElement("StreetName", StreetName);
			xeb.Add(elem);
			elem = new XElement("AddressDetail", AddressDetail);
			xeb.Add(elem);
			elem = new XElement("City", City);
			xeb.Add(elem);
			elem = new XElement("PostalCode", PostalCode);
			xeb.Add(elem);
			elem = new XElement("Province", Province);
			xeb.Add(elem);
			elem = new XElement("Country", Country);
			xeb.Add(elem);
		}
	}
}
