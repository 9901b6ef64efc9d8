/*
 * Wraps a Crystal Reports invoice layout as a strongly typed ReportClass. The base class loads the
 * report definition named by ResourceName. The properties here hand out that definition's sections
 * and parameter fields by fixed position, not by name: sections come from
 * ReportDefinition.Sections at indexes 0 to 5, and parameters come from
 * DataDefinition.ParameterFields at indexes 0 to 75. Every property therefore depends on the .rpt
 * keeping exactly that order. No state is stored in this class; each getter goes back to the base
 * class's collections on every call, so a position past the end of a collection only fails when
 * that getter is used.
 */
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using System.ComponentModel;

namespace CashFlow.Report
{
    /// <summary>
    /// Loading, data binding and export come from ReportClass. This subclass adds only the resource
    /// name and the positional shortcuts, so when the report layout changes, the indexes below must
    /// be checked against the .rpt; there is no logic here to update.
    /// </summary>
    public class rptInvoiceEng : ReportClass
    {
        /// <summary>
        /// Nothing is initialised here; the base constructor runs first, and the report definition
        /// is reached through ResourceName. Sections and parameter fields can be read once the base
        /// has that definition.
        /// </summary>
        public rptInvoiceEng()
        {
        }
        
        /// <summary>
        /// Gives the ReportClass base the name of the embedded .rpt resource to load. Renaming or
        /// moving the .rpt file without changing this string leaves the class pointing at a
        /// resource that does not exist, and every accessor below then has nothing to index into.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "rptInvoiceEng.rpt";
            }
            // Assignments are accepted and dropped, so whatever a designer or caller writes, the
            // resource name stays the value returned by the getter.
            set
            {
            }
        }
        /// <summary>
        /// DesignerSerializationVisibility.Hidden stops the designer from writing this property
        /// into generated code, and Browsable(false) keeps it out of the property grid. Every
        /// accessor below carries the same pair. Section1 is the first entry of
        /// ReportDefinition.Sections.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section1
        {
            get
            {
                // Read fresh on each call rather than kept in a field, so no cached copy can fall
                // out of step with the base class's definition.
                return this.ReportDefinition.Sections[0];
            }
        }
        
        /// <summary>
        /// Second section by position. Here and in the other section accessors, the index decides
        /// which band is returned, not the number in the property name.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section2
        {
            get
            {
                return this.ReportDefinition.Sections[1];
            }
        }
        
        /// <summary>
        /// Third section, index 2, following the same pattern.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section3
        {
            get
            {
                return this.ReportDefinition.Sections[2];
            }
        }
        
        /// <summary>
        /// Fourth section, index 3. The next position, index 4, belongs to Section9 below, not to
        /// Section5.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section4
        {
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }
        
        /// <summary>
        /// Section9 reads index 4, the fifth section, so the digit in its name does not give its
        /// place in the collection. Code that needs the fifth band by position must use this
        /// property.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section9
        {
            get
            {
                return this.ReportDefinition.Sections[4];
            }
        }
        
        /// <summary>
        /// Section5 reads index 5, the sixth and last section exposed. If the report defined fewer
        /// than six sections, this getter would fail when called, even though the object was
        /// constructed without error.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section5
        {
            get
            {
                return this.ReportDefinition.Sections[5];
            }
        }
        /// <summary>
        /// Parameter accessors start here and map each name to a position from 0 through 75 in
        /// DataDefinition.ParameterFields. Each index must match the parameter's place in the .rpt.
        /// Inserting or reordering a parameter in the report shifts every later property onto the
        /// wrong field, and no compile-time error reports it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_invoiceType
        {
            get
            {
                // Fetched on each call rather than cached in a field, like every parameter getter
                // in this class.
                return this.DataDefinition.ParameterFields[0];
            }
        }
        /// <summary>
        /// Parameter_pageInfo and Parameter_pageAllInfo sit next to each other at 1 and 2. Each
        /// accessor is independent, so changing one index does not move the other.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_pageInfo
        {
            get
            {
                return this.DataDefinition.ParameterFields[1];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_pageAllInfo
        {
            get
            {
                return this.DataDefinition.ParameterFields[2];
            }
        }
        /// <summary>
        /// Seller parameters occupy the unbroken run 3 to 8: name, address, mail address, phone,
        /// bank number and tax number. Because the run is contiguous, a misaligned index shows up
        /// as a gap or a repeat when neighbours are compared.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_sellerName
        {
            get
            {
                return this.DataDefinition.ParameterFields[3];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_sellerAddress
        {
            get
            {
                return this.DataDefinition.ParameterFields[4];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_sellerMailAddress
        {
            get
            {
                return this.DataDefinition.ParameterFields[5];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_sellerPhone
        {
            get
            {
                return this.DataDefinition.ParameterFields[6];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_sellerBankNumber
        {
            get
            {
                return this.DataDefinition.ParameterFields[7];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_sellerTaxNumber
        {
            get
            {
                return this.DataDefinition.ParameterFields[8];
            }
        }
        /// <summary>
        /// Buyer parameters follow at 9 to 12: name, city/zip, address and tax number. The
        /// payment-related run starts at 13.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_buyerName
        {
            get
            {
                return this.DataDefinition.ParameterFields[9];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_buyerCityZip
        {
            get
            {
                return this.DataDefinition.ParameterFields[10];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_buyerAddress
        {
            get
            {
                return this.DataDefinition.ParameterFields[11];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_buyerTaxNumber
        {
            get
            {
                return this.DataDefinition.ParameterFields[12];
            }
        }
        /// <summary>
        /// Indexes 13 to 17 hold payMode, accomplish, creation, payEnd and invoiceNumber, in that
        /// order.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_payMode
        {
            get
            {
                return this.DataDefinition.ParameterFields[13];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_accomplish
        {
            get
            {
                return this.DataDefinition.ParameterFields[14];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_creation
        {
            get
            {
                return this.DataDefinition.ParameterFields[15];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_payEnd
        {
            get
            {
                return this.DataDefinition.ParameterFields[16];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_invoiceNumber
        {
            get
            {
                return this.DataDefinition.ParameterFields[17];
            }
        }
        /// <summary>
        /// VAT figures come in triples of base, value and brutto. Suffix 5 uses 18 to 20, suffix 15
        /// uses 21 to 23, and suffix 20 uses 24 to 26. The 0 and TM triples are not adjacent to
        /// these; they sit at 40 to 42 and 48 to 50, so a scan by position alone would miss them.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_vatBase5
        {
            get
            {
                return this.DataDefinition.ParameterFields[18];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_vatValue5
        {
            get
            {
                return this.DataDefinition.ParameterFields[19];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_brutto5
        {
            get
            {
                return this.DataDefinition.ParameterFields[20];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_vatBase15
        {
            get
            {
                return this.DataDefinition.ParameterFields[21];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_vatValue15
        {
            get
            {
                return this.DataDefinition.ParameterFields[22];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_brutto15
        {
            get
            {
                return this.DataDefinition.ParameterFields[23];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_vatBase20
        {
            get
            {
                return this.DataDefinition.ParameterFields[24];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_vatValue20
        {
            get
            {
                return this.DataDefinition.ParameterFields[25];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_brutto20
        {
            get
            {
                return this.DataDefinition.ParameterFields[26];
            }
        }
        /// <summary>
        /// quantitySum at 27, invoiceItemNumber at 28 and payValue at 29 fill the gap between the
        /// suffix-20 triple and the totals.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_quantitySum
        {
            get
            {
                return this.DataDefinition.ParameterFields[27];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_invoiceItemNumber
        {
            get
            {
                return this.DataDefinition.ParameterFields[28];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_payValue
        {
            get
            {
                return this.DataDefinition.ParameterFields[29];
            }
        }
        /// <summary>
        /// Totals occupy 30 to 33: sumVatBase, sumVat, sumBrutto and then sumBruttoInWord.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_sumVatBase
        {
            get
            {
                return this.DataDefinition.ParameterFields[30];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_sumVat
        {
            get
            {
                return this.DataDefinition.ParameterFields[31];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_sumBrutto
        {
            get
            {
                return this.DataDefinition.ParameterFields[32];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_sumBruttoInWord
        {
            get
            {
                return this.DataDefinition.ParameterFields[33];
            }
        }
        /// <summary>
        /// Creation date and time are two separate parameters at 34 and 35, so setting one leaves
        /// the other unchanged.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_invoiceCreatedDate
        {
            get
            {
                return this.DataDefinition.ParameterFields[34];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_invoiceCreatedTime
        {
            get
            {
                return this.DataDefinition.ParameterFields[35];
            }
        }
        /// <summary>
        /// Indexes 36 to 39 carry invoiceDiscount, invoiceDeclaration, partnerRemark and
        /// closingRemark.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_invoiceDiscount
        {
            get
            {
                return this.DataDefinition.ParameterFields[36];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_invoiceDeclaration
        {
            get
            {
                return this.DataDefinition.ParameterFields[37];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_partnerRemark
        {
            get
            {
                return this.DataDefinition.ParameterFields[38];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_closingRemark
        {
            get
            {
                return this.DataDefinition.ParameterFields[39];
            }
        }
        /// <summary>
        /// The suffix-0 triple of base, value and brutto at 40 to 42 follows the same pattern as
        /// the 5, 15 and 20 triples but sits apart from them.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_vatBase0
        {
            get
            {
                return this.DataDefinition.ParameterFields[40];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_vatValue0
        {
            get
            {
                return this.DataDefinition.ParameterFields[41];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_brutto0
        {
            get
            {
                return this.DataDefinition.ParameterFields[42];
            }
        }
        /// <summary>
        /// contractPerm and taxNumberUnio each come as a Name/Value pair: 43 and 44, then 45 and
        /// 46. Within each pair, the name comes first.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_contractPermName
        {
            get
            {
                return this.DataDefinition.ParameterFields[43];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_contractPermValue
        {
            get
            {
                return this.DataDefinition.ParameterFields[44];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_taxNumberUnioName
        {
            get
            {
                return this.DataDefinition.ParameterFields[45];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_taxNumberUnioValue
        {
            get
            {
                return this.DataDefinition.ParameterFields[46];
            }
        }
        /// <summary>
        /// stornoInvoiceNumber at 47 comes between the pairs above and the TM triple.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_stornoInvoiceNumber
        {
            get
            {
                return this.DataDefinition.ParameterFields[47];
            }
        }
        /// <summary>
        /// The TM triple of base, value and brutto occupies 48 to 50, the last of the five VAT
        /// triples.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_vatBaseTM
        {
            get
            {
                return this.DataDefinition.ParameterFields[48];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_vatValueTM
        {
            get
            {
                return this.DataDefinition.ParameterFields[49];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_bruttoTM
        {
            get
            {
                return this.DataDefinition.ParameterFields[50];
            }
        }
        /// <summary>
        /// invoiceName at 51 is followed by difference at 52 and diffError at 53.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_invoiceName
        {
            get
            {
                return this.DataDefinition.ParameterFields[51];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_difference
        {
            get
            {
                return this.DataDefinition.ParameterFields[52];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_diffError
        {
            get
            {
                return this.DataDefinition.ParameterFields[53];
            }
        }
        /// <summary>
        /// The vatError run covers 54 to 58 in the order TM, 0, 5, 15, 20. This differs from the
        /// order of the triples, which is 5, 15, 20, then 0, then TM, so matching an error to its
        /// triple must go by suffix, not by offset.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_vatErrorTM
        {
            get
            {
                return this.DataDefinition.ParameterFields[54];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_vatError0
        {
            get
            {
                return this.DataDefinition.ParameterFields[55];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_vatError5
        {
            get
            {
                return this.DataDefinition.ParameterFields[56];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_vatError15
        {
            get
            {
                return this.DataDefinition.ParameterFields[57];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_vatError20
        {
            get
            {
                return this.DataDefinition.ParameterFields[58];
            }
        }
        /// <summary>
        /// The lab-prefixed parameters are not contiguous. labKshOrBarCode is at 59, diffNumber
        /// sits between labels at 60, and labTeljesites, labKelte and labFizhatido follow at 61 to
        /// 63.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_labKshOrBarCode
        {
            get
            {
                return this.DataDefinition.ParameterFields[59];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_diffNumber
        {
            get
            {
                return this.DataDefinition.ParameterFields[60];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_labTeljesites
        {
            get
            {
                return this.DataDefinition.ParameterFields[61];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_labKelte
        {
            get
            {
                return this.DataDefinition.ParameterFields[62];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_labFizhatido
        {
            get
            {
                return this.DataDefinition.ParameterFields[63];
            }
        }
        /// <summary>
        /// userName at 64 and extOrder at 65 precede the contact-person block.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_userName
        {
            get
            {
                return this.DataDefinition.ParameterFields[64];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_extOrder
        {
            get
            {
                return this.DataDefinition.ParameterFields[65];
            }
        }
        /// <summary>
        /// ContactPersonName and ContactPersonPhone at 66 and 67 have lab-prefixed counterparts at
        /// 68 and 69, in the same name-then-phone order.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_ContactPersonName
        {
            get
            {
                return this.DataDefinition.ParameterFields[66];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_ContactPersonPhone
        {
            get
            {
                return this.DataDefinition.ParameterFields[67];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_labContactPersonName
        {
            get
            {
                return this.DataDefinition.ParameterFields[68];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_labContactPersonPhone
        {
            get
            {
                return this.DataDefinition.ParameterFields[69];
            }
        }
        /// <summary>
        /// Zone at 70 and Weight at 71 are consecutive.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_Zone
        {
            get
            {
                return this.DataDefinition.ParameterFields[70];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_Weight
        {
            get
            {
                return this.DataDefinition.ParameterFields[71];
            }
        }
        /// <summary>
        /// actCurrInfo at 72 and currency at 73 form the currency pair.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_actCurrInfo
        {
            get
            {
                return this.DataDefinition.ParameterFields[72];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_currency
        {
            get
            {
                return this.DataDefinition.ParameterFields[73];
            }
        }
        /// <summary>
        /// Index 75, read by invoiceEngVATText, is the highest position used, so the .rpt must
        /// define at least 76 parameter fields for every accessor to resolve. A parameter added at
        /// the end of the report leaves all existing indexes valid; one added anywhere earlier
        /// shifts every accessor after it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_invoiceEngCommText
        {
            get
            {
                return this.DataDefinition.ParameterFields[74];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_invoiceEngVATText
        {
            get
            {
                return this.DataDefinition.ParameterFields[75];
            }
        }
    }
}
