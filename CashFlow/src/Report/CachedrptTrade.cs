/*
 * Implements ICachedReport as a toolbox component that hands out rptTrade reports. Caching is
 * fixed on with the default timeout and logon sharing is fixed off, because each setter is empty.
 */
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace CashFlow.Report
{
	[ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
	public class CachedrptTrade : Component, ICachedReport
	{
		public CachedrptTrade()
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
			rptTrade rptH = new rptTrade();

			// A new rptTrade is built on every call and given this component's Site.
			rptH.Site = this.Site;

			return rptH;
		}

		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
			string key = null;
			return key;
		}
	}
}
