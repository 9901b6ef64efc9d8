/*
 * Wraps the Crystal Reports layout rptStockActList.rpt in a typed class that exposes its five
 * sections by position. A companion component creates these reports for Crystal's report cache,
 * using fixed caching settings.
 */
namespace CashFlow.Report
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
 using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;

    /// <summary>
    /// Unlike rptSpeditor, this class defines no parameter accessors, only the sections at indexes
    /// 0 to 4.
    /// </summary>
    public class rptStockActList : ReportClass
    {
        // Methods
        public rptStockActList()
        {
        }

        // Properties
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            get
            {
                return base.ReportDefinition.Sections[0];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section2
        {
            get
            {
                return base.ReportDefinition.Sections[1];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3
        {
            get
            {
                return base.ReportDefinition.Sections[2];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get
            {
                return base.ReportDefinition.Sections[3];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get
            {
                // Section5 reads index 4 here, so the five section properties map in order to
                // indexes 0 through 4.
                return base.ReportDefinition.Sections[4];
            }
        }

        public override string ResourceName
        {
            get
            {
                // Fixed layout name; the empty setter below ignores any value assigned.
                return "rptStockActList.rpt";
            }
            set
            {
            }
        }
    }

    /// <summary>
    /// Same factory pattern as CachedrptSpeditor: it builds a fresh report per CreateReport call
    /// and reports constant caching settings.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedrptStockActList : Component, ICachedReport
    {
        // Methods
        public CachedrptStockActList()
        {
        }

        public virtual ReportDocument CreateReport()
        {
            rptStockActList report = new rptStockActList();
            // Passes this component's Site on to the new report.
            report.Site = base.Site;
            return report;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Returns null, so the request is not used to vary the cache key.
            string str = null;
            return str;
        }

        // Properties
        public virtual bool IsCacheable
        {
            get
            {
                // Fixed at true; the setter discards values.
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

        public virtual TimeSpan CacheTimeOut
        {
            get
            {
                // Uses the shared default timeout constant; setting this property has no effect.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }
    }
}
