/*
 * Loads the ledger entries tree from the MovimentosContabilisticos tables and writes it as nested
 * XML. Loading runs top down: processGeneralLedgerEntriesInfo reads every entries row, each entry
 * reads its journals, each journal its transactions, each transaction its lines, and each lines
 * row its debit and credit lines. Every level queries by foreign key against its parent's
 * PrimaryKey on a fresh connection. Writing walks the same tree through writeElement, and every
 * list is set only during loading, so the whole load must finish before any write. Debit and
 * credit lines are the leaves and hold no lists.
 */
using System.Data;
using System.Data.SqlClient;
using Dapper;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Linq;

namespace Sections
{
	class GeneralLedgerEntriesSection
	{
		private static string sqlConnection = Helper.DBHelper.getConnectionString();
		public static List<GeneralLedgerEntries> processGeneralLedgerEntriesInfo()
		{
			using (IDbConnection conn = new SqlConnection(sqlConnection))
			{
				var generalEntries = conn.Query<GeneralLedgerEntries>(@"SELECT * FROM MovimentosContabilisticos.GeneralLedgerEntries").ToList();

				foreach (GeneralLedgerEntries gEntries in generalEntries)
				{
					// The load is recursive, so the query count grows with the tree. One entry
					// with 2 journals of 3 transactions each, and one lines row per transaction,
					// costs 1 + 1 + 2 + 6 + 12 = 22 queries: the entries query, one journal query,
					// two transaction queries, six lines queries, and a debit and a credit query
					// for each lines row.
					gEntries.processChild();
				}

				return generalEntries;
			}
		}
	}

	public class GeneralLedgerEntries
	{
		private static string sqlConnection = Helper.DBHelper.getConnectionString();
		public string PrimaryKey { get; set; }
		/// <summary>
		/// NumberOfEntries, TotalDebit and TotalCredit come straight from the row as strings and
		/// are written unchanged, not computed from the lines.
		/// </summary>
		public string NumberOfEntries { get; set; }
		public string TotalDebit { get; set; }
		public string TotalCredit { get; set; }
		public List<Journal> Journal { get; set; }
		public void processChild()
		{
			processJournalInfo();
		}
		private void processJournalInfo()
		{
			using (IDbConnection conn = new SqlConnection(sqlConnection))
			{
				// Reads the journals whose FK_GeneralLedgerEntries equals this entry's PrimaryKey;
				// each journal loads its whole subtree before this method returns.
				this.Journal = conn.Query<Journal>(@"SELECT * FROM MovimentosContabilisticos.Journal WHERE FK_GeneralLedgerEntries = @PrimaryKey", new { PrimaryKey = this.PrimaryKey }).ToList();

				foreach (Journal j in this.Journal)
				{
					j.processChild();
				}

				return;
			}
		}
		/// <summary>
		/// The three totals come first, then one Journal element per journal, all added directly
		/// under the element the caller passes.
		/// </summary>
		public void writeElement(XElement xeb)
		{
			XElement elem;
			elem = new XElement("NumberOfEntries", NumberOfEntries);
			xeb.Add(elem);
			elem = new XElement("TotalDebit", TotalDebit);
			xeb.Add(elem);
			elem = new XElement("TotalCredit", TotalCredit);
			xeb.Add(elem);
			writeChildJournal(xeb);
		}
		private void writeChildJournal(XElement xeb)
		{
			foreach (Journal j in this.Journal)
			{
				XElement journal = new XElement("Journal");
				xeb.Add(journal);
				j.writeElement(journal);
			}
		}
	}

	public class Journal
	{
		private static string sqlConnection = Helper.DBHelper.getConnectionString();
		public string PrimaryKey { get; set; }
		public string JournalID { get; set; }
		public string Description { get; set; }
		//Transaction
		public List<Transaction> Transaction { get; set; }


		public void processChild()
		{
			processTransactionInfo();
		}
		private void processTransactionInfo()
		{
			using (IDbConnection conn = new SqlConnection(sqlConnection))
			{
				// Transaction is bracketed because it is a reserved word in T-SQL; without the
				// brackets the statement does not parse.
				this.Transaction = conn.Query<Transaction>(@"SELECT * FROM MovimentosContabilisticos.[Transaction] WHERE FK_Journal = @PrimaryKey", new { PrimaryKey = this.PrimaryKey }).ToList();

				foreach (Transaction trans in this.Transaction)
				{
					trans.processChild();
				}

				return;
			}
		}
		public void writeElement(XElement xeb)
		{
			XElement elem;
			elem = new XElement("JournalID", JournalID);
			xeb.Add(elem);
			elem = new XElement("Description", Description);
			xeb.Add(elem);
			writeChildTransaction(xeb);
		}
		private void writeChildTransaction(XElement xeb)
		{
			foreach (Transaction trans in this.Transaction)
			{
				XElement transaction = new XElement("Transaction");
				xeb.Add(transaction);
				trans.writeElement(transaction);
			}
		}
	}

	public class Transaction
	{
		private static string sqlConnection = Helper.DBHelper.getConnectionString();
		public string PrimaryKey { get; set; }
		public string TransactionID { get; set; }
		public string Period { get; set; }
		public string TransactionDate { get; set; }
		public string SourceID { get; set; }
		public string Description { get; set; }
		public string DocArchivalNumber { get; set; }
		public string TransactionType { get; set; }
		public string GLPostingDate { get; set; }
		public string CustomerID { get; set; }
		public string SupplierID { get; set; }
		//Lines
		public List<Lines> Lines { get; set; }

		public void processChild()
		{
			processLinesInfo();
		}
		private void processLinesInfo()
		{
			using (IDbConnection conn = new SqlConnection(sqlConnection))
			{
				// Reads the lines rows whose FK_Transaction matches, and each row then loads its
				// own debit and credit lines.
				this.Lines = conn.Query<Lines>(@"SELECT * FROM MovimentosContabilisticos.Lines WHERE FK_Transaction = @PrimaryKey", new { PrimaryKey = this.PrimaryKey }).ToList();

				foreach (Lines l in this.Lines)
				{
					l.processChild();
				}

				return;
			}
		}
		/// <summary>
		/// Ten scalar fields come first, then a single Lines element.
		/// </summary>
		public void writeElement(XElement xeb)
		{
			XElement elem;
			elem = new XElement("TransactionID", TransactionID);
			xeb.Add(elem);
			elem = new XElement("Period", Period);
			xeb.Add(elem);
			elem = new XElement("TransactionDate", TransactionDate);
			xeb.Add(elem);
			elem = new XElement("SourceID", SourceID);
			xeb.Add(elem);
			elem = new XElement("Description", Description);
			xeb.Add(elem);
			elem = new XElement("DocArchivalNumber", DocArchivalNumber);
			xeb.Add(elem);
			elem = new XElement("TransactionType", TransactionType);
			xeb.Add(elem);
			elem = new XElement("GLPostingDate", GLPostingDate);
			xeb.Add(elem);
			elem = new XElement("CustomerID", CustomerID);
			xeb.Add(elem);
			elem = new XElement("SupplierID", SupplierID);
			xeb.Add(elem);
			writeChildLines(xeb);
		}
		private XElement writeChildLines(XElement xeb)
		{
			// One Lines element is always added, even when there are no lines rows, and every row
			// writes into this same element. With two rows, the children are row one's DebitLine
			// and CreditLine elements, then row two's.
			XElement lines = new XElement("Lines");
			xeb.Add(lines);
			foreach (Lines l in this.Lines)
			{
				l.writeElement(lines);
			}
			return lines;
		}
	}

	public class Lines
	{
		private static string sqlConnection = Helper.DBHelper.getConnectionString();
		public string PrimaryKey { get; set; }
		/// <summary>
		/// Both lists are set only by processChild and must be filled before writeElement walks
		/// them.
		/// </summary>
		public List<DebitLine> DebitLine { get; set; }
		public List<CreditLine> CreditLine { get; set; }

		public void processChild()
		{
			processDebitLineInfo();
			processCreditLineInfo();
		}
		private void processDebitLineInfo()
		{
			using (IDbConnection conn = new SqlConnection(sqlConnection))
			{
				this.DebitLine = conn.Query<DebitLine>(@"SELECT * FROM MovimentosContabilisticos.DebitLine WHERE FK_Lines = @PrimaryKey", new { PrimaryKey = this.PrimaryKey }).ToList();
			}
		}
		private void processCreditLineInfo()
		{
			using (IDbConnection conn = new SqlConnection(sqlConnection))
			{
				this.CreditLine = conn.Query<CreditLine>(@"SELECT * FROM MovimentosContabilisticos.CreditLine WHERE FK_Lines = @PrimaryKey", new { PrimaryKey = this.PrimaryKey }).ToList();
			}
		}
		/// <summary>
		/// Adds no wrapper of its own: each debit and credit line becomes a sibling element in the
		/// container it is given, debits before credits.
		/// </summary>
		public void writeElement(XElement xeb)
		{
			writeChildDebitLine(xeb);
			writeChildCreditLine(xeb);
		}
		private void writeChildDebitLine(XElement xeb)
		{
			foreach (DebitLine element in this.DebitLine)
			{
				XElement debitline = new XElement("DebitLine");
				xeb.Add(debitline);
				element.writeElement(debitline);
			}
		}
		private void writeChildCreditLine(XElement xeb)
		{
			foreach (CreditLine element in this.CreditLine)
			{
				XElement creditline = new XElement("CreditLine");
				xeb.Add(creditline);
				element.writeElement(creditline);
			}
		}
	}

	public class DebitLine
	{
		public string PrimaryKey { get; set; }
		public string RecordID { get; set; }
		public string AccountID { get; set; }
		public string SourceDocumentID { get; set; }
		public string SystemEntryDate { get; set; }
		public string Description { get; set; }
		public string DebitAmount { get; set; }
		/// <summary>
		/// Writes the fields into the DebitLine element its caller created; a null amount yields an
		/// empty DebitAmount element.
		/// </summary>
		public void writeElement(XElement xeb)
		{
			XElement elem;

			elem = new XElement("RecordID", RecordID);
			xeb.Add(elem);
			elem = new XElement("AccountID", AccountID);
			xeb.Add(elem);
			elem = new XElement("SourceDocumentID", SourceDocumentID);
			xeb.Add(elem);
			elem = new XElement("SystemEntryDate", SystemEntryDate);
			xeb.Add(elem);
			elem = new XElement("Description", Description);
			xeb.Add(elem);
			elem = new XElement("DebitAmount", DebitAmount);
			xeb.Add(elem);
		}
	}

	public class CreditLine
	{
		public string PrimaryKey { get; set; }
		public string RecordID { get; set; }
		public string AccountID { get; set; }
		public string SourceDocumentID { get; set; }
		public string SystemEntryDate { get; set; }
		public string Description { get; set; }
		public string CreditAmount { get; set; }
		/// <summary>
		/// Mirrors DebitLine but ends with CreditAmount.
		/// </summary>
		public void writeElement(XElement xeb)
		{
			XElement elem;

			elem = new XElement("RecordID", RecordID);
			xeb.Add(elem);
			elem = new XElement("AccountID", AccountID);
			xeb.Add(elem);
			elem = new XElement("SourceDocumentID", SourceDocumentID);
			xeb.Add(elem);
			elem = new XElement("SystemEntryDate", SystemEntryDate);
			xeb.Add(elem);
			elem = new XElement("Description", Description);
			xeb.Add(elem);
			elem = new XElement("CreditAmount", CreditAmount);
			xeb.Add(elem);
		}
	}
}
