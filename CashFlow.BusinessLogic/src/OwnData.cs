using System;
using System.Data;

namespace CashFlow.BusinessLogic
{
	/// <summary>
	/// The own company's data (a single row)
	/// </summary>
	public class OwnData
	{
		public OwnData(){}

		#region CRUD methods

		/// <summary>
		/// Reading the company row
		/// </summary>
		/// <returns>DataSet</returns>
		public DataSet Read()
		{
			try
			{
				return SqlHelpers.RunSqlReturnDataSet("select * from OwnData");
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Saving the company row; it is created when there is none yet.
		/// </summary>
		public void Save(string Name, string Zip, string City, string Address, string Phone, string BankAccountNumber, string TaxNumber, string TaxNumberUnio, string ContractPermission)
		{
			try
			{
				object[] values = new object[] { Name, Zip, City, Address, Phone, BankAccountNumber, TaxNumber, TaxNumberUnio, ContractPermission };
				if (SqlHelpers.RunSql("update OwnData set cName = ?, cZip = ?, cCity = ?, cAddress = ?, cPhone = ?, cBankAccountNumber = ?, cTaxNumber = ?, cTaxNumberUnio = ?, cContractPermission = ?", values) == 0)
					SqlHelpers.RunSql("insert into OwnData (cName, cZip, cCity, cAddress, cPhone, cBankAccountNumber, cTaxNumber, cTaxNumberUnio, cContractPermission) values (?, ?, ?, ?, ?, ?, ?, ?, ?)", values);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		#endregion CRUD methods
	}
}
