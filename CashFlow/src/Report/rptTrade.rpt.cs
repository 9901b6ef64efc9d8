/*
 * Ties the rptTrade.rpt layout to a typed ReportClass and exposes its sections and parameter
 * fields as properties. Every accessor looks up its target by position in
 * ReportDefinition.Sections or DataDefinition.ParameterFields on each read, and nothing is cached.
 * Because of this, a property name matches the right item only while the report file keeps its
 * sections and parameters in this order. The five parameter accessors, from nettoSumTotal to
 * invoiceType, each return one IParameterField.
 */
namespace CashFlow.Report {
    using System.ComponentModel;
    using System.Security.Permissions;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Windows.Forms;
    
    
    public class rptTrade : ReportClass {
        
        public rptTrade() {
        }
        
        /// <summary>
        /// The getter always returns rptTrade.rpt and the setter does nothing, so every instance
        /// reports the same resource name whatever is assigned.
        /// </summary>
        public override string ResourceName {
            get {
                return "rptTrade.rpt";
            }
            set {
                // Do nothing
            }
        }
        
        /// <summary>
        /// Browsable(false) keeps these accessors out of the property grid, and the Hidden setting
        /// keeps the designer from serializing them. Section1 is Sections[0].
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1 {
            get {
                return this.ReportDefinition.Sections[0];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2 {
            get {
                // Section2 is Sections[1], and each higher-numbered property moves one index
                // further.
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
                // Section5 is Sections[4], the last of five positional section lookups.
                return this.ReportDefinition.Sections[4];
            }
        }
        
        /// <summary>
        /// Parameter accessors take a ParameterFields entry by index and cast it to
        /// IParameterField. nettoSumTotal is entry 0.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_nettoSumTotal {
            get {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[0]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_dateInterval {
            // dateInterval is entry 1.
            get {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[1]));
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_bruttoSumTotal {
            // bruttoSumTotal is entry 2, so dateInterval sits between the two totals rather than
            // after them.
            get {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[2]));
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_orderBy {
            // orderBy is entry 3.
            get {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[3]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_invoiceType {
            // invoiceType is entry 4, the last one. If parameters are added or reordered in the
            // report file, each of these properties returns a different field.
            get {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[4]));
            }
        }
    }
}
