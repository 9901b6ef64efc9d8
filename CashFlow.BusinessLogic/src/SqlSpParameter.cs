/*
 * Describes stored-procedure parameters as name, SqlDbType, size and string value, collected in
 * order by SqlSpParameterList for SqlHelpers.RunSpReturnDataSet, which adds them to the command in
 * list order.
 */
using System;
using System.Data;
using System.Collections;

namespace CashFlow.BusinessLogic
{
	public class SqlSpParameter
	{
		private string m_ParamName;
		private SqlDbType m_DataType;
		private int m_DataSize;
		private string m_DataValue;

		public SqlSpParameter()
		{
		}

		/// <summary>
		/// Sets all four values at once; the properties are read-only, so this is the only way to
		/// fill a parameter.
		/// </summary>
		public void AddParam(string paramName, SqlDbType dataType, int dataSize, string dataValue)
		{
			try
			{
				m_ParamName = paramName;
				m_DataType = dataType;
				m_DataSize = dataSize;
				m_DataValue = dataValue;
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		public string ParamName
		{
			get { return m_ParamName; }
		}

		public SqlDbType DataType
		{
			get { return m_DataType; }
		}

		public int DataSize
		{
			get { return m_DataSize; }
		}

		public string DataValue
		{
			get { return m_DataValue; }
		}
	}

	public class SqlSpParameterList
	{
		private ArrayList m_ParamArray ;

		public SqlSpParameterList()
		{
			m_ParamArray = new ArrayList();
		}

		public void AddParam(string paramName,SqlDbType dataType,int dataSize,string dataValue)
		{
			try
			{
				SqlSpParameter sqlSpParam = new SqlSpParameter();
				sqlSpParam.AddParam(paramName,dataType,dataSize,dataValue);
				m_ParamArray.Add(sqlSpParam);
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Returns the live list, not a copy; each item is a SqlSpParameter added by AddParam.
		/// </summary>
		public ArrayList Parameters
		{
			get { return m_ParamArray; }
		}
	}
}
