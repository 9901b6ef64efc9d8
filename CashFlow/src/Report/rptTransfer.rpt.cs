/*
 * Binds the rptTransfer.rpt layout to a typed ReportClass, with one property per report section
 * and one per parameter field. Six section accessors cover Sections[0] to Sections[5], and
 * fourteen parameter accessors cover ParameterFields[0] to ParameterFields[13]. Each read goes
 * back to the live collection by position rather than by name, and nothing is stored on the
 * instance. Property names stay correct only while the report file keeps its sections and
 * parameters in exactly this order. The parameters run from the seller fields through the
 * taxNumberUnio pair, InvoiceStart and InvoiceEnd, Copy, Remark and Title to transferNumber.
 */
namespace CashFlow.Report {
    using System.ComponentModel;
    using System.Security.Permissions;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Windows.Forms;
    
    
    public class rptTransfer : ReportClass {
        
        public rptTransfer() {
        }
        
        /// <summary>
        /// Always rptTransfer.rpt. The getter returns a constant and the setter is empty, so
        /// assigning another resource name has no effect.
        /// </summary>
        public override string ResourceName {
            get {
                return "rptTransfer.rpt";
            }
            set {
                // Do nothing
            }
        }
        
        /// <summary>
        /// The two attributes on every accessor hide it from the property grid and keep designer
        /// serialization from writing it out. Section1 is Sections[0].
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
            // Section2 is Sections[1].
            get {
                return this.ReportDefinition.Sections[1];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3 {
            // Section3 is Sections[2].
            get {
                return this.ReportDefinition.Sections[2];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4 {
            // Section4 is Sections[3].
            get {
                return this.ReportDefinition.Sections[3];
            }
        }
        
        /// <summary>
        /// Section9 reads Sections[4], so it falls between Section4 and Section5. The digit in a
        /// section property's name is not its position, so match a property to the layout by its
        /// index, not its name.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section9 {
            get {
                return this.ReportDefinition.Sections[4];
            }
        }
        
        /// <summary>
        /// Section5 is Sections[5], the sixth and last positional section.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5 {
            get {
                return this.ReportDefinition.Sections[5];
            }
        }
        
        /// <summary>
        /// sellerName is entry 0. Each parameter property takes its entry from the live
        /// ParameterFields collection and casts it to IParameterField on every read.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_sellerName {
            get {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[0]));
            }
        }
        
        /// <summary>
        /// sellerAddress is entry 1.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_sellerAddress {
            get {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[1]));
            }
        }
        
        /// <summary>
        /// sellerMailAddress is entry 2.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_sellerMailAddress {
            get {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[2]));
            }
        }
        
        /// <summary>
        /// sellerPhone is entry 3.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_sellerPhone {
            get {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[3]));
            }
        }
        
        /// <summary>
        /// sellerBankNumber is entry 4.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_sellerBankNumber {
            get {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[4]));
            }
        }
        
        /// <summary>
        /// sellerTaxNumber is entry 5.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_sellerTaxNumber {
            get {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[5]));
            }
        }
        
        /// <summary>
        /// taxNumberUnioName is entry 6, directly before taxNumberUnioValue.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_taxNumberUnioName {
            get {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[6]));
            }
        }
        
        /// <summary>
        /// taxNumberUnioValue is entry 7.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_taxNumberUnioValue {
            get {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[7]));
            }
        }
        
        /// <summary>
        /// InvoiceStart is entry 8.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_InvoiceStart {
            get {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[8]));
            }
        }
        
        /// <summary>
        /// InvoiceEnd is entry 9, right after InvoiceStart.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_InvoiceEnd {
            get {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[9]));
            }
        }
        
        /// <summary>
        /// Copy is entry 10.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_Copy {
            get {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[10]));
            }
        }
        
        /// <summary>
        /// Remark is entry 11.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Remark {
            get {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[11]));
            }
        }
        
        /// <summary>
        /// Title is entry 12.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Title {
            get {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[12]));
            }
        }
        
        /// <summary>
        /// transferNumber is entry 13, the last. Inserting a parameter earlier in the report file
        /// would shift every later index and leave these properties returning the wrong fields.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_transferNumber {
            get {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[13]));
            }
        }
    }
}
