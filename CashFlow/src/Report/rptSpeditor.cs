/*
 * Wraps the Crystal Reports layout rptSpeditor.rpt in a typed class whose properties return its
 * sections and its 33 parameter fields by fixed position. A companion component builds these
 * reports for Crystal's report cache. Every accessor indexes the live collection of the loaded
 * definition on each read, so each index must match the order of sections and parameters inside
 * the .rpt file. If that file is reordered, the properties return the wrong objects, and no error
 * is raised unless an index falls out of range. The caching settings are fixed values whose
 * setters discard anything assigned.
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
    /// Typed report class: ReportClass supplies the loading and rendering, and this subclass only
    /// adds named, position-based accessors over ReportDefinition.Sections and
    /// DataDefinition.ParameterFields.
    /// </summary>
    public class rptSpeditor : ReportClass
    {
        // Methods
        public rptSpeditor()
        {
        }

        // Properties
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            get
            {
                // Sections are looked up by position, so Section1 through Section4 map straight to
                // indexes 0 to 3; the property names carry no meaning beyond that mapping.
                return base.ReportDefinition.Sections[0];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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
                // Section5 reads index 5, not 4; the section at index 4 is exposed as Section9
                // below, so the name-to-index mapping is not sequential here.
                return base.ReportDefinition.Sections[5];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section9
        {
            get
            {
                // Section9 returns the section at index 4, sitting between Section4 (index 3) and
                // Section5 (index 5).
                return base.ReportDefinition.Sections[4];
            }
        }

        /// <summary>
        /// Parameter accessors from here on cover indexes 0 through 32 in one unbroken run, one
        /// property per index. A caller sets a value through the returned IParameterField, for
        /// example the page info text at index 0, and the .rpt must declare its parameters in
        /// exactly this order.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_pageInfo { get { return base.DataDefinition.ParameterFields[0]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_pageAllInfo { get { return base.DataDefinition.ParameterFields[1]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_sellerName { get { return base.DataDefinition.ParameterFields[2]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_sellerAddress { get { return base.DataDefinition.ParameterFields[3]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_sellerMailAddress { get { return base.DataDefinition.ParameterFields[4]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_sellerPhone { get { return base.DataDefinition.ParameterFields[5]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_sellerBankNumber { get { return base.DataDefinition.ParameterFields[6]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_sellerTaxNumber { get { return base.DataDefinition.ParameterFields[7]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_buyerName { get { return base.DataDefinition.ParameterFields[8]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_buyerCityZip { get { return base.DataDefinition.ParameterFields[9]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_buyerAddress { get { return base.DataDefinition.ParameterFields[10]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_buyerTaxNumber { get { return base.DataDefinition.ParameterFields[11]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_accomplish { get { return base.DataDefinition.ParameterFields[12]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_creation { get { return base.DataDefinition.ParameterFields[13]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_payEnd { get { return base.DataDefinition.ParameterFields[14]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_invoiceNumber { get { return base.DataDefinition.ParameterFields[15]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_invoiceItemNumber { get { return base.DataDefinition.ParameterFields[16]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_invoiceCreatedDate { get { return base.DataDefinition.ParameterFields[17]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_invoiceCreatedTime { get { return base.DataDefinition.ParameterFields[18]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_invoiceDeclaration { get { return base.DataDefinition.ParameterFields[19]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_partnerRemark { get { return base.DataDefinition.ParameterFields[20]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_closingRemark { get { return base.DataDefinition.ParameterFields[21]; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_contractPermName
        {
            get
            {
                // Some indexes are written in hexadecimal; 0x16 is 22, continuing straight after
                // closingRemark at 21.
                return base.DataDefinition.ParameterFields[0x16];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_contractPermValue
        {
            get
            {
                // 0x17 is 23, the value paired with the contract name at 22.
                return base.DataDefinition.ParameterFields[0x17];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_taxNumberUnioName
        {
            get
            {
                return base.DataDefinition.ParameterFields[0x18];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_taxNumberUnioValue
        {
            get
            {
                // 0x19 is 25; the tax number name and value occupy 24 and 25, following the same
                // name/value pairing as the contract fields.
                return base.DataDefinition.ParameterFields[0x19];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_userName
        {
            get
            {
                return base.DataDefinition.ParameterFields[0x1a];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_carRegNumber
        {
            get
            {
                return base.DataDefinition.ParameterFields[0x1b];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_endRemark
        {
            get
            {
                return base.DataDefinition.ParameterFields[0x1c];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_Title
        {
            get
            {
                // 0x1d is 29, so Title is followed by labBoxNumber at 30.
                return base.DataDefinition.ParameterFields[0x1d];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_labBoxNumber
        {
            get
            {
                // Index 30 is written in decimal but fits the sequence between Title at 0x1d (29)
                // and labAccomplish at 0x1f (31).
                return base.DataDefinition.ParameterFields[30];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_labAccomplish
        {
            get
            {
                return base.DataDefinition.ParameterFields[0x1f];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_Storno
        {
            get
            {
                // 0x20 is 32, the last parameter index, so the .rpt is expected to define at least
                // 33 parameter fields; a shorter list makes this getter throw when read.
                return base.DataDefinition.ParameterFields[0x20];
            }
        }

        /// <summary>
        /// The base class uses this name to locate the report layout to load.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "rptSpeditor.rpt";
            }
            // The setter has no body, so any assigned name is dropped and the layout name cannot
            // be changed at run time.
            set
            {
            }
        }
    }

 
    /// <summary>
    /// Cache-aware factory for rptSpeditor, implementing Crystal's ICachedReport so the engine can
    /// ask it for new report instances and for its caching settings.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedrptSpeditor : Component, ICachedReport
    {
        // Methods
        public CachedrptSpeditor()
        {
        }

        public virtual ReportDocument CreateReport()
        {
            // A new report object is built on each call, so parameter values set on one instance
            // do not carry over to the next.
            rptSpeditor report = new rptSpeditor();
            // Copies this component's Site onto the report, so a report created from a
            // designer-hosted component shares that host.
            report.Site = base.Site;
            return report;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Returns null, so no request-specific key is supplied and the RequestContext argument
            // is not read.
            string str = null;
            return str;
        }

        // Properties
        public virtual bool IsCacheable
        {
            get
            {
                // Always true; the empty setter below means caching cannot be turned off through
                // this property.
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
                // Always false, and the setter ignores assigned values.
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
                // The timeout always comes from CachedReportConstants.DEFAULT_TIMEOUT; assignments
                // are discarded by the empty setter.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }
    }
}
