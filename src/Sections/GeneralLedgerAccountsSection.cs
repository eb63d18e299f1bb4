/*
 * Loads general ledger account groups and their accounts from the CodigodeContas tables and writes
 * them as XML. processGeneralLedgerAccountsInfo reads every group row, then each group's
 * processChild queries the accounts whose FK_GeneralLedgerAccounts matches its PrimaryKey.
 * writeElement then adds one Account element per account under the element the caller passes, so
 * processChild must have filled the list first.
 */
using System.Data;
using System.Data.SqlClient;
using Dapper;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Linq;

namespace Sections
{
	class GeneralLedgerAccountsSection
	{
		private static string sqlConnection = Helper.DBHelper.getConnectionString();
		public static List<GeneralLedgerAccounts> processGeneralLedgerAccountsInfo()
		{
			using (IDbConnection conn = new SqlConnection(sqlConnection))
			{
				var generalAccList = conn.Query<GeneralLedgerAccounts>(@"SELECT * FROM CodigodeContas.GeneralLedgerAccounts").ToList();

				foreach (GeneralLedgerAccounts gAccounts in generalAccList)
				{
					gAccounts.processChild();
				}

				return generalAccList;
			}
		}
	}

	public class GeneralLedgerAccounts
	{
		private static string sqlConnection = Helper.DBHelper.getConnectionString();
		public string PrimaryKey { get; set; }
		//Account
		public List<Account> Account { get; set; }

		public void processChild()
		{
			processAccountInfo();
		}
		private void processAccountInfo()
		{
			using (IDbConnection conn = new SqlConnection(sqlConnection))
			{
				// An empty result gives an empty list, and writeElement then adds nothing; three
				// matching rows give three Account elements.
				this.Account = conn.Query<Account>(@"SELECT * FROM CodigodeContas.Account WHERE FK_GeneralLedgerAccounts = @PrimaryKey", new { PrimaryKey = this.PrimaryKey }).ToList();
			}
		}

		public void writeElement(XElement xeb)
		{
			XElement elem;
			// The group adds no wrapper or fields of its own, so only its accounts appear in the
			// output.
			foreach(Account element in this.Account)
			{
				elem = new XElement("Account");
				xeb.Add(elem);

				element.writeElement(elem);
			}
		}
	}

	public class Account
	{
		public string PrimaryKey { get; set; }
		public string AccountID { get; set; }
		public string AccountDescription { get; set; }
		public string OpeningDebitBalance { get; set; }
		public string OpeningCreditBalance { get; set; }
		public string ClosingDebitBalance { get; set; }
		public string ClosingCreditBalance { get; set; }
		public string GroupingCategory { get; set; }
		public string GroupingCode { get; set; }
		/// <summary>
		/// Balances are held as strings and written unchanged, in the order of the calls below.
		/// </summary>
		public void writeElement(XElement xeb)
		{
			XElement elem;

			elem = new XElement("AccountID", AccountID);
			xeb.Add(elem);
			elem = new XElement("AccountDescription", AccountDescription);
			xeb.Add(elem);
			elem = new XElement("OpeningDebitBalance", OpeningDebitBalance);
			xeb.Add(elem);
			elem = new XElement("OpeningCreditBalance", OpeningCreditBalance);
			xeb.Add(elem);
			elem = new XElement("ClosingDebitBalance", ClosingDebitBalance);
			xeb.Add(elem);
			elem = new XElement("ClosingCreditBalance", ClosingCreditBalance);
			xeb.Add(elem);
			elem = new XElement("GroupingCategory", GroupingCategory);
			xeb.Add(elem);
			elem = new XElement("GroupingCode", GroupingCode);
			xeb.Add(elem);
		}
	}
}
