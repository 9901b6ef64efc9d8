/*
 * Wraps the rptTradeWithRemark.rpt layout in a typed ReportClass and exposes five sections and
 * five parameter fields as properties. The sections and parameters sit at the same indexes, under
 * the same names, as in rptTrade. Every getter reads the live ReportDefinition or DataDefinition
 * collection by position on each call. A property therefore returns what its name says only while
 * the report file keeps that order.
 */
namespace CashFlow.Report {
    using System.ComponentModel;
    using System.Security.Permissions;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Windows.Forms;
    
    
    public class rptTradeWithRemark : ReportClass {
        
        public rptTradeWithRemark() {
        }
        
        /// <summary>
        /// The resource name is the constant rptTradeWithRemark.rpt. Assigning to it is silently
        /// ignored because the setter is empty.
        /// </summary>
        public override string ResourceName {
            get {
                return "rptTradeWithRemark.rpt";
            }
            set {
                // Do nothing
            }
        }
        
        /// <summary>
        /// Both attributes hide this accessor from the property grid and from designer
        /// serialization. Section1 is Sections[0].
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1 {
            get {
                return this.ReportDefinition.Sections[0];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2 {
            get {
                // Section2 reads Sections[1], and Section3 to Section5 follow at indexes 2 to 4.
                return this.ReportDefinition.Sections[1];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3 {
            get {
                return this.ReportDefinition.Sections[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4 {
            get {
                return this.ReportDefinition.Sections[3];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5 {
            get {
                // Section5 is Sections[4], the final section accessor.
                return this.ReportDefinition.Sections[4];
            }
        }
        
        /// <summary>
        /// Each parameter property casts the ParameterFields entry at a fixed index to
        /// IParameterField. nettoSumTotal is index 0.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_nettoSumTotal {
            get {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[0]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_dateInterval {
            // dateInterval is index 1.
            get {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[1]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_bruttoSumTotal {
            // bruttoSumTotal is index 2, separated from nettoSumTotal by dateInterval.
            get {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[2]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_orderBy {
            // orderBy is index 3.
            get {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[3]));
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_invoiceType {
            // invoiceType is index 4, the last. Reordering the report's parameters would shift
            // which field every accessor here returns.
            get {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[4]));
            }
        }
    }
}
