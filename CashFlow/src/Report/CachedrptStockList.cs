/*
 * Supplies rptStockList reports through ICachedReport as a toolbox component. It reports caching
 * as on with CachedReportConstants.DEFAULT_TIMEOUT and database logon sharing as off, and every
 * property setter discards the value it is given.
 */
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace CashFlow.Report
{
	[ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
	public class CachedrptStockList : Component, ICachedReport
	{
		public CachedrptStockList()
		{
		}

		public virtual bool IsCacheable
		{
			get
			{
				return true;
			}
			set
			{
			}
		}

		public virtual bool ShareDBLogonInfo
		{
			get
			{
				return false;
			}
			set
			{
			}
		}

		public virtual System.TimeSpan CacheTimeOut
		{
			get
			{
				return CachedReportConstants.DEFAULT_TIMEOUT;
			}
			set
			{
			}
		}

		public virtual ReportDocument CreateReport()
		{
			rptStockList rptH = new rptStockList();

			// Each call creates a fresh report that takes this component's Site.
			rptH.Site = this.Site;

			return rptH;
		}

		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
			// The request is not read, so the key is null for every call.
			string key = null;
			return key;
		}
	}
}
