/*
 * Edits one product record in a modal dialog: the parameterless constructor prepares an insert
 * under a freshly generated Guid, and the Guid constructor prepares an update of that row. On Load
 * the group and unit lists are filled first, then RetrieveData copies an existing row into the
 * controls. Picking a main group reloads the subgroup list, and picking a subgroup shows its KSH
 * number and VAT rate in lblKshVat. The supplier lives in m_SupplierID, which the partner picker
 * sets and the link clears, while txtSupplier only shows its name. Save validates with
 * Helpers.CheckData, gathers the fields into a Hashtable keyed by column name and calls
 * Product.Insert or Product.Update according to m_bNewEntity.
 */
namespace CashFlow
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using CashFlow.BusinessLogic;

	/// <summary>
	/// Egy termék (Product) adatai: kód, név, főcsoport és alcsoport (az alcsoport adja a VTSZ/KSH
	/// számot és az ÁFA kulcsot), mennyiségi egység, vonalkód, beszállító, árak, minimális
	/// készlet, hely, a tárgyi adómentesség (bIsTM) és a termék képe.
	/// </summary>
	public class frmProductEdit : System.Windows.Forms.Form
	{
		/// <summary>
		/// Key of the product row. It is generated in the parameterless constructor for a new
		/// record and passed to Product.Insert, or taken from the caller for an existing one. Both
		/// RetrieveData and Update use it.
		/// </summary>
		private System.Guid m_CurrentID;
		/// <summary>
		/// Ha ez true, akkor ez egy új rekord felvitele, false esetén pedig frissítés
		/// </summary>
		private bool m_bNewEntity;
		/// <summary>
		/// A beszállító partner (a cSupplier mezőben tárolt uID), Guid.Empty ha nincs.
		/// </summary>
		private System.Guid m_SupplierID = Guid.Empty;

		/// <summary>
		/// A feldolgozott termék egyedi azonosítója (uID).
		/// </summary>
		public System.Guid CurrentID
		{
			get{ return m_CurrentID; }
			// Setting this does not change m_bNewEntity, so on a form opened for a new product the
			// save still inserts, just under the assigned key.
			set{ m_CurrentID = value;}
		}

		private CashFlow.Windows.Controls.InfoBarLite infoBarLite;
		private System.Windows.Forms.Label lblCode;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label lblGroup;
		private System.Windows.Forms.Label lblType;
		private System.Windows.Forms.Label lblKshVat;
		private System.Windows.Forms.Label lblUnit;
		private System.Windows.Forms.Label lblBarCode;
		private System.Windows.Forms.Label lblSupplier;
		private System.Windows.Forms.Label lblBuyPrice;
		private System.Windows.Forms.Label lblSalePrice;
		private System.Windows.Forms.Label lblMinimalCount;
		private System.Windows.Forms.Label lblPicture;
		private CashFlow.Windows.Controls.McTextBox txtCode;
		private CashFlow.Windows.Controls.McTextBox txtName;
		private CashFlow.Windows.Controls.TextComboBox cmbProductGroup;
		private CashFlow.Windows.Controls.TextComboBox cmbProductType;
		private CashFlow.Windows.Controls.TextComboBox cmbQuantitativeUnit;
		private CashFlow.Windows.Controls.McTextBox txtBarCode;
		/// <summary>
		/// Display only and read-only; the value saved as cSupplier comes from m_SupplierID, not
		/// from this text.
		/// </summary>
		private System.Windows.Forms.TextBox txtSupplier;
		private PinkieControls.ButtonXP btnSupplier;
		private System.Windows.Forms.LinkLabel lnkSupplierEnd;
		private CashFlow.Windows.Controls.McTextBox txtBuyPrice;
		private CashFlow.Windows.Controls.McTextBox txtSalePrice1;
		private CashFlow.Windows.Controls.McTextBox txtSalePrice2;
		private CashFlow.Windows.Controls.McTextBox txtSalePrice3;
		private CashFlow.Windows.Controls.McTextBox txtSalePrice4;
		private CashFlow.Windows.Controls.McTextBox txtMinimalCount;
		private CashFlow.Windows.Controls.McTextBox txtPlace;
		private CashFlow.Windows.Controls.McTextBox txtPicturePath;
		private PinkieControls.ButtonXP btnPicture;
		private System.Windows.Forms.CheckBox chkIsTM;
		/// <summary>
		/// Its filter is set on each picture-button click, before the dialog is shown.
		/// </summary>
		private System.Windows.Forms.OpenFileDialog openFile;
		private System.Windows.Forms.Panel panel1;
		private PinkieControls.ButtonXP btnSave;
		private PinkieControls.ButtonXP btnCancel;
		/// <summary>
		/// Nothing in InitializeComponent assigns this, so it stays null and Dispose skips it.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Új termék felvételére szolgáló konstruktor.
		/// </summary>
		public frmProductEdit()
		{
			InitializeComponent();
			// The key exists before saving, so CurrentID returns it whether or not the insert has
			// happened yet.
			m_CurrentID = Guid.NewGuid();
			m_bNewEntity = true;
		}

		/// <summary>
		/// A megadott azonosítójú termék módosítására szolgáló konstruktor.
		/// </summary>
		public frmProductEdit(System.Guid id)
		{
			InitializeComponent();
			m_CurrentID = id;
			m_bNewEntity = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null ) components.Dispose();
			base.Dispose( disposing );
		}

		/// <summary>
		/// The lists are loaded before RetrieveData because assigning SelectedValue can only select
		/// an item already in the list. A failure is reported through ErrorHandler and the form
		/// still opens, possibly with empty lists.
		/// </summary>
		private void frmProductEdit_Load(object sender, System.EventArgs e)
		{
			try
			{
				ProductGroup productGroup = new ProductGroup();
				cmbProductGroup.LoadListItem(productGroup.SelectAll().Tables[0], "uID", "cName", false);
				QuantitativeUnit unit = new QuantitativeUnit();
				cmbQuantitativeUnit.LoadListItem(unit.SelectAll().Tables[0], "uID", "cName", false);

				// A new product keeps the banner text set in InitializeComponent and starts with
				// blank fields.
				if(!m_bNewEntity)
				{
					infoBarLite.Text2 = "Termék adatainak módosítása";
					this.RetrieveData();
				}
				txtCode.Select();
			}
			catch (Exception ex)
			{
				DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		/// <summary>
		/// Fills the controls from the row Product.SelectByID returns for m_CurrentID. When no row
		/// comes back, every field stays as it was and the form remains in update mode.
		/// </summary>
		private void RetrieveData()
		{
			Product product = new Product();
			DataSet set = product.SelectByID(m_CurrentID);

			if(set.Tables.Count > 0 && set.Tables[0].Rows.Count > 0)
			{
				DataRow row = set.Tables[0].Rows[0];

				txtCode.Text = row["cProductCode"].ToString();
				txtName.Text = row["cName"].ToString();
				// A főcsoport beállítása tölti be az alcsoportokat, ezért az alcsoport utána jön.
				cmbProductGroup.SelectedValue = row["uProductGroupID"].ToString();
				cmbProductType.SelectedValue = row["uProductTypeID"].ToString();
				cmbQuantitativeUnit.SelectedValue = row["uQuantitativeUnitID"].ToString();
				txtBarCode.Text = row["cBarCode"].ToString();
				// An empty cSupplier means no supplier and leaves m_SupplierID at Guid.Empty.
				// Otherwise the text is parsed as a Guid, and the partner's name is shown only if
				// the partner row is found.
				if(row["cSupplier"].ToString().Length > 0)
				{
					m_SupplierID = new Guid(row["cSupplier"].ToString());
					Partner partner = new Partner();
					DataSet supplier = partner.SelectByID(m_SupplierID);
					if(supplier.Tables[0].Rows.Count > 0)
						txtSupplier.Text = supplier.Tables[0].Rows[0]["cName"].ToString();
				}
				txtBuyPrice.Text = row["nBuyPriceNetto"].ToString();
				txtSalePrice1.Text = row["nSalePriceNetto1"].ToString();
				txtSalePrice2.Text = row["nSalePriceNetto2"].ToString();
				txtSalePrice3.Text = row["nSalePriceNetto3"].ToString();
				txtSalePrice4.Text = row["nSalePriceNetto4"].ToString();
				txtMinimalCount.Text = row["nMinimalCount"].ToString();
				txtPlace.Text = row["cPlace"].ToString();
				txtPicturePath.Text = row["cPicturePath"].ToString();
				// Compared as text: a true bit value gives "True" and checks the box, while false
				// or DBNull (which becomes an empty string) leaves it clear.
				chkIsTM.Checked = row["bIsTM"].ToString() == "True";
			}
		}

		/// <summary>
		/// A főcsoport alcsoportjainak betöltése (üres főcsoportnál üres lista).
		/// </summary>
		private void cmbProductGroup_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				ProductType productType = new ProductType();
				Guid id = Guid.Empty;

				// Without this guard a missing or empty group value would reach the Guid
				// constructor and throw; instead Guid.Empty is passed to SelectAll.
				if(cmbProductGroup.SelectedValue != null && cmbProductGroup.SelectedValue.ToString().Length > 0)
					id = new Guid(cmbProductGroup.SelectedValue.ToString());

				cmbProductType.LoadListItem(productType.SelectAll(id).Tables[0], "uID", "cName", false);
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		/// <summary>
		/// Az alcsoport VTSZ/KSH számát és ÁFA kulcsát mutatja.
		/// </summary>
		private void cmbProductType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Cleared first, so a missing selection or an empty lookup result leaves no
				// figures from the previously chosen subgroup.
				lblKshVat.Text = String.Empty;
				if(cmbProductType.SelectedValue == null || cmbProductType.SelectedValue.ToString().Length == 0)
					return;

				ProductType productType = new ProductType();
				DataSet set = productType.SelectKshVat(new Guid(cmbProductType.SelectedValue.ToString()));
				// Example: cKshNumber "1234" with cVatCategoryID 27 shows "VTSZ/KSH: 1234   ÁFA:
				// 27%".
				if(set.Tables.Count > 0 && set.Tables[0].Rows.Count > 0)
					lblKshVat.Text = String.Format("VTSZ/KSH: {0}   ÁFA: {1}%",
						set.Tables[0].Rows[0]["cKshNumber"], set.Tables[0].Rows[0]["cVatCategoryID"]);
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		/// <summary>
		/// A beszállító választása a szállítók listájából.
		/// </summary>
		private void btnSupplier_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The picker is opened in selection mode and limited to partners of type
				// "SUPPLIER". When it reports Guid.Empty, the current supplier and its displayed
				// name are kept.
				frmPartnerSelect frm = new frmPartnerSelect();
				frm.SelectMode = true;
				frm.PartnerType = "SUPPLIER";
				frm.ShowDialog();
				if(frm.SelectedItemID != Guid.Empty)
				{
					m_SupplierID = frm.SelectedItemID;
					txtSupplier.Text = frm.SelectedItemName;
				}
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		/// <summary>
		/// Clears the supplier. The save then writes an empty cSupplier, which RetrieveData reads
		/// back as no supplier.
		/// </summary>
		private void lnkSupplierEnd_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			m_SupplierID = Guid.Empty;
			txtSupplier.Text = String.Empty;
		}

		private void btnPicture_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Only the chosen file's path is kept, as cPicturePath; the image itself is not
				// read here.
				openFile.Filter = "Képek (*.jpg;*.gif)|*.jpg;*.gif";
				if(openFile.ShowDialog() == DialogResult.OK)
					txtPicturePath.Text = openFile.FileName;
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		/// <summary>
		/// A kötelező mezők után menti a terméket; hiba esetén az ablak nyitva marad.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(!Helpers.CheckData(this))
				{
					this.DialogResult = DialogResult.None;
					return;
				}

				// The keys are the same column names RetrieveData reads, so load and save stay
				// symmetric. Prices and the minimum count are stored as the doubles returned by
				// Helpers.ConvertToDouble.
				Hashtable data = new Hashtable();
				data["cProductCode"] = txtCode.Text;
				data["cName"] = txtName.Text;
				data["uProductGroupID"] = cmbProductGroup.SelectedValue.ToString();
				data["uProductTypeID"] = cmbProductType.SelectedValue.ToString();
				data["uQuantitativeUnitID"] = cmbQuantitativeUnit.SelectedValue.ToString();
				data["cBarCode"] = txtBarCode.Text;
				// No supplier is stored as an empty string rather than the empty Guid's text,
				// which matches the Length check in RetrieveData.
				data["cSupplier"] = m_SupplierID == Guid.Empty ? "" : m_SupplierID.ToString();
				data["nBuyPriceNetto"] = Helpers.ConvertToDouble(txtBuyPrice.Text);
				data["nSalePriceNetto1"] = Helpers.ConvertToDouble(txtSalePrice1.Text);
				data["nSalePriceNetto2"] = Helpers.ConvertToDouble(txtSalePrice2.Text);
				data["nSalePriceNetto3"] = Helpers.ConvertToDouble(txtSalePrice3.Text);
				data["nSalePriceNetto4"] = Helpers.ConvertToDouble(txtSalePrice4.Text);
				data["nMinimalCount"] = Helpers.ConvertToDouble(txtMinimalCount.Text);
				data["cPlace"] = txtPlace.Text;
				data["cPicturePath"] = txtPicturePath.Text;
				// Stored as a bool, which RetrieveData reads back through its "True" text.
				data["bIsTM"] = chkIsTM.Checked;

				Product product = new Product();
				// Only an insert sets the stock counters; the update hashtable carries no
				// nTotalNumber or nReservedNumber entries.
				if(m_bNewEntity)
				{
					// Az új termék készlete a raktári mozgásokkal nő.
					data["nTotalNumber"] = 0;
					data["nReservedNumber"] = 0;
					product.Insert(m_CurrentID, data);
				}
				else
					product.Update(m_CurrentID, data);
			}
			catch (Exception ex)
			{
				DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Egy címke a megadott helyen.
		/// </summary>
		private System.Windows.Forms.Label NewLabel(string text, int x, int y)
		{
			System.Windows.Forms.Label label = new System.Windows.Forms.Label();
			label.Location = new System.Drawing.Point(x, y + 3);
			label.Size = new System.Drawing.Size(128, 16);
			label.Text = text;
			return label;
		}

		/// <summary>
		/// Egy szegélyes szövegmező a megadott helyen és szélességgel.
		/// </summary>
		private CashFlow.Windows.Controls.McTextBox NewTextBox(string name, int x, int y, int width, int maxLength)
		{
			CashFlow.Windows.Controls.McTextBox textBox = new CashFlow.Windows.Controls.McTextBox();
			textBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			textBox.Location = new System.Drawing.Point(x, y);
			textBox.MaxLength = maxLength;
			textBox.Name = name;
			textBox.Size = new System.Drawing.Size(width, 20);
			return textBox;
		}

		/// <summary>
		/// Ár vagy mennyiség mező: számjegyek és tizedesvessző.
		/// </summary>
		private CashFlow.Windows.Controls.McTextBox NewNumberBox(string name, int x, int y)
		{
			CashFlow.Windows.Controls.McTextBox textBox = NewTextBox(name, x, y, 80, 15);
			textBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			textBox.Validation = CashFlow.Windows.Controls.ValidationType.Double;
			textBox.ValidCharSet = "0123456789,";
			return textBox;
		}

		/// <summary>
		/// Egy kötelező lenyíló lista (csak választható elemekkel) a megadott helyen.
		/// </summary>
		private CashFlow.Windows.Controls.TextComboBox NewComboBox(string name, int x, int y, int width, string nullErrorMessage)
		{
			CashFlow.Windows.Controls.TextComboBox comboBox = new CashFlow.Windows.Controls.TextComboBox();
			comboBox.AllowNull = false;
			comboBox.NullErrorMessage = nullErrorMessage;
			comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			comboBox.Location = new System.Drawing.Point(x, y);
			comboBox.Name = name;
			comboBox.Size = new System.Drawing.Size(width, 21);
			return comboBox;
		}

		/// <summary>
		/// Builds the header bar and creates the field controls through the New* helpers at fixed
		/// coordinates. It wires the change, click and Load handlers and docks the button panel at
		/// the bottom. btnSave closes the dialog with OK and btnCancel with Cancel.
		/// </summary>
		private void InitializeComponent()
		{
			this.infoBarLite = new CashFlow.Windows.Controls.InfoBarLite();
			this.openFile = new System.Windows.Forms.OpenFileDialog();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnSave = new PinkieControls.ButtonXP();
			this.btnCancel = new PinkieControls.ButtonXP();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// infoBarLite
			// 
			this.infoBarLite.BackColor = System.Drawing.Color.FromArgb(216, 228, 248);
			this.infoBarLite.BackStyle = CashFlow.Windows.Controls.BackStyle.Gradient;
			this.infoBarLite.GradientStartColor = System.Drawing.Color.DeepSkyBlue;
			this.infoBarLite.GradientEndColor = System.Drawing.Color.White;
			this.infoBarLite.Dock = System.Windows.Forms.DockStyle.Top;
			this.infoBarLite.Name = "infoBarLite";
			this.infoBarLite.Size = new System.Drawing.Size(528, 48);
			this.infoBarLite.TabIndex = 0;
			this.infoBarLite.TabStop = false;
			this.infoBarLite.Text1 = "Termék";
			this.infoBarLite.Text1Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.infoBarLite.Text2 = "Új termék felvétele";
			// 
			// fields
			// 
			this.lblCode = NewLabel("Azonosító :", 16, 60);
			this.txtCode = NewTextBox("txtCode", 152, 60, 120, 50);
			this.txtCode.AllowNull = false;
			this.txtCode.NullErrorMessage = "A termék azonosítójának megadása kötelező!";
			this.lblName = NewLabel("Megnevezés :", 16, 86);
			this.txtName = NewTextBox("txtName", 152, 86, 360, 200);
			this.txtName.AllowNull = false;
			this.txtName.NullErrorMessage = "A termék nevének megadása kötelező!";
			this.lblGroup = NewLabel("Termékcsoport :", 16, 112);
			this.cmbProductGroup = NewComboBox("cmbProductGroup", 152, 112, 240, "A termékcsoport megadása kötelező!");
			this.cmbProductGroup.SelectedIndexChanged += new System.EventHandler(this.cmbProductGroup_SelectedIndexChanged);
			this.lblType = NewLabel("Termékfajta :", 16, 138);
			this.cmbProductType = NewComboBox("cmbProductType", 152, 138, 240, "A termékfajta megadása kötelező!");
			this.cmbProductType.SelectedIndexChanged += new System.EventHandler(this.cmbProductType_SelectedIndexChanged);
			this.lblKshVat = new System.Windows.Forms.Label();
			this.lblKshVat.Location = new System.Drawing.Point(152, 162);
			this.lblKshVat.Name = "lblKshVat";
			this.lblKshVat.Size = new System.Drawing.Size(360, 16);
			this.lblUnit = NewLabel("Mennyiségi egység :", 16, 182);
			this.cmbQuantitativeUnit = NewComboBox("cmbQuantitativeUnit", 152, 182, 120, "A mennyiségi egység megadása kötelező!");
			this.lblBarCode = NewLabel("Vonalkód :", 16, 208);
			this.txtBarCode = NewTextBox("txtBarCode", 152, 208, 160, 50);
			this.lblSupplier = NewLabel("Beszállító :", 16, 234);
			this.txtSupplier = new System.Windows.Forms.TextBox();
			this.txtSupplier.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtSupplier.Location = new System.Drawing.Point(152, 234);
			this.txtSupplier.Name = "txtSupplier";
			this.txtSupplier.ReadOnly = true;
			this.txtSupplier.Size = new System.Drawing.Size(240, 20);
			this.btnSupplier = new PinkieControls.ButtonXP();
			this.btnSupplier.Location = new System.Drawing.Point(398, 234);
			this.btnSupplier.Name = "btnSupplier";
			this.btnSupplier.Size = new System.Drawing.Size(32, 21);
			this.btnSupplier.Text = "...";
			this.btnSupplier.Click += new System.EventHandler(this.btnSupplier_Click);
			this.lnkSupplierEnd = new System.Windows.Forms.LinkLabel();
			this.lnkSupplierEnd.Location = new System.Drawing.Point(436, 237);
			this.lnkSupplierEnd.Name = "lnkSupplierEnd";
			this.lnkSupplierEnd.Size = new System.Drawing.Size(64, 16);
			this.lnkSupplierEnd.Text = "Törlés";
			this.lnkSupplierEnd.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSupplierEnd_LinkClicked);
			this.lblBuyPrice = NewLabel("Nettó beszerzési ár :", 16, 260);
			this.txtBuyPrice = NewNumberBox("txtBuyPrice", 152, 260);
			this.lblSalePrice = NewLabel("Nettó eladási ár 1-4 :", 16, 286);
			this.txtSalePrice1 = NewNumberBox("txtSalePrice1", 152, 286);
			this.txtSalePrice2 = NewNumberBox("txtSalePrice2", 242, 286);
			this.txtSalePrice3 = NewNumberBox("txtSalePrice3", 332, 286);
			this.txtSalePrice4 = NewNumberBox("txtSalePrice4", 422, 286);
			this.lblMinimalCount = NewLabel("Min. készlet, hely :", 16, 312);
			this.txtMinimalCount = NewNumberBox("txtMinimalCount", 152, 312);
			this.txtPlace = NewTextBox("txtPlace", 242, 312, 150, 50);
			this.chkIsTM = new System.Windows.Forms.CheckBox();
			this.chkIsTM.Location = new System.Drawing.Point(152, 338);
			this.chkIsTM.Name = "chkIsTM";
			this.chkIsTM.Size = new System.Drawing.Size(360, 20);
			this.chkIsTM.Text = "Tárgyi adómentes (0% ÁFA a számlán \"AK\")";
			this.lblPicture = NewLabel("Kép :", 16, 364);
			this.txtPicturePath = NewTextBox("txtPicturePath", 152, 364, 320, 250);
			this.btnPicture = new PinkieControls.ButtonXP();
			this.btnPicture.Location = new System.Drawing.Point(480, 364);
			this.btnPicture.Name = "btnPicture";
			this.btnPicture.Size = new System.Drawing.Size(32, 21);
			this.btnPicture.Text = "...";
			this.btnPicture.Click += new System.EventHandler(this.btnPicture_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnSave);
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(528, 48);
			// 
			// btnSave
			// 
			this.btnSave.DefaultScheme = true;
			this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSave.Location = new System.Drawing.Point(361, 12);
			this.btnSave.Name = "btnSave";
			this.btnSave.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnSave.Size = new System.Drawing.Size(72, 24);
			this.btnSave.TabIndex = 0;
			this.btnSave.Text = "Mentés";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DefaultScheme = true;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(441, 12);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnCancel.Size = new System.Drawing.Size(72, 24);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Bezár";
			// 
			// frmProductEdit
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(528, 448);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.lblCode, this.txtCode, this.lblName, this.txtName, this.lblGroup, this.cmbProductGroup,
				this.lblType, this.cmbProductType, this.lblKshVat, this.lblUnit, this.cmbQuantitativeUnit,
				this.lblBarCode, this.txtBarCode, this.lblSupplier, this.txtSupplier, this.btnSupplier, this.lnkSupplierEnd,
				this.lblBuyPrice, this.txtBuyPrice, this.lblSalePrice, this.txtSalePrice1, this.txtSalePrice2,
				this.txtSalePrice3, this.txtSalePrice4, this.lblMinimalCount, this.txtMinimalCount, this.txtPlace,
				this.chkIsTM, this.lblPicture, this.txtPicturePath, this.btnPicture});
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.infoBarLite);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmProductEdit";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Termék";
			this.Load += new System.EventHandler(this.frmProductEdit_Load);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
