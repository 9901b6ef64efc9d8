/*
 * Component that implements ICachedReport for rptTransfer. The getters return fixed values:
 * caching on, the shared default timeout and no shared database logon. Setting any of these has no
 * effect.
 */
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace CashFlow.Report
{
	[ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
	public class CachedrptTransfer : Component, ICachedReport
	{
		public CachedrptTransfer()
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
			rptTransfer rptH = new rptTransfer();

			// Each call returns a new rptTransfer that carries this component's Site.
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
