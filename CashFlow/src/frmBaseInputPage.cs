/*
 * A Windows Forms base dialog for editing money amounts held in an InputItem, through text boxes
 * that derived forms add. When a box loses focus, txtItem_Leave hands it to FormatTextBox. The box
 * is checked, then every qualifying box is re-read into the shared _inputItem by ValidateTextBoxs,
 * and the box is rewritten in comma-grouped two-decimal form by GetCashString. InitTextBoxValues
 * goes the other way, writing stored amounts into the boxes in the same format. Confirm closes the
 * form only when every box parses, while Cancel copies the opening snapshot back and redraws. All
 * these paths share one ErrorProvider field: a failure replaces it, and a later successful parse
 * or Cancel disposes it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CashFlow
{
	/// <summary>
	/// Base dialog for entering amounts into an InputItem. A text box takes part only if it is a
	/// direct child of the form, its type is exactly TextBox, and its name from the fourth
	/// character on equals one of the field names listed in ValidateTextBoxs and InitTextBoxValues.
	/// The two lists have to be kept in step: a field present in only one of them is either stored
	/// but never shown, or shown but never stored.
	/// </summary>
	public class frmBaseInputPage : System.Windows.Forms.Form
	{

                #region init variables
	
		/// <summary>
		/// Reachable from derived forms, which can set the title text on nameLabel and reach the
		/// background picture.
		/// </summary>
		protected System.Windows.Forms.PictureBox pbBackGround;
		/// <summary>
		/// Sits inside pbBackGround at (30, 20) and is 600 pixels wide, with light text on a
		/// transparent back. InitializeComponent gives it no text, so it stays blank until a
		/// derived form sets one.
		/// </summary>
		protected System.Windows.Forms.Label nameLabel;
        /// <summary>
        /// A picture box that acts as the Confirm button. Its image comes from ILConfirm and its
        /// Click runs pbConfirm_Click. TabStop is false, so the keyboard Tab order never lands on
        /// it.
        /// </summary>
        private System.Windows.Forms.PictureBox pbConfirm;
        /// <summary>
        /// Confirm images of 61 x 23, read from the form's resources. Because pbConfirm uses
        /// AutoSize, its size follows whichever image is currently assigned.
        /// </summary>
        private System.Windows.Forms.ImageList ILConfirm;
        /// <summary>
        /// Cancel images with the same 61 x 23 size and the same resting and hover layout as
        /// ILConfirm.
        /// </summary>
        private System.Windows.Forms.ImageList ILCancel;
        /// <summary>
        /// A picture box that acts as the Cancel button, placed at (684, 586), 110 pixels to the
        /// right of Confirm on the same row. Its Click restores values instead of closing the form.
        /// </summary>
        private System.Windows.Forms.PictureBox pbCancel;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The object the boxes write into. With the second constructor it is the caller's own
		/// instance.
		/// </summary>
		private InputItem _inputItem;
		/// <summary>
		/// Copy of the starting values, read only by Cancel.
		/// </summary>
		private InputItem _initInputItem;
        /// <summary>
        /// Null until the first failed check. A new instance replaces it on each failure, and
        /// disposing it clears the icon it shows.
        /// </summary>
        private ErrorProvider errorProvider;

                /// <summary>
                /// The setter swaps the object being edited and takes a new Cancel snapshot from
                /// it, so Cancel restores the values the new object held when it was set.
                /// </summary>
                public InputItem inputItem
		{
			// Returns the live object the boxes write into, not a copy. A caller reading it while
			// the dialog is open sees the values as of the last Leave or Confirm; after Cancel it
			// sees the snapshot values.
			get{ return _inputItem; }
			// Setting a new item does not refresh the text boxes. InitTextBoxValues has to be
			// called afterwards for the boxes to show the new object's values.
			set
			{
				// Stored even when value is null. In that case the previous object's snapshot
				// stays in _initInputItem, because the clone below is skipped.
				_inputItem = value;
				// The guard is needed because clone is an instance call on value.
				if (value != null)
					_initInputItem = value.clone();
			}
		}



                #endregion   

                #region 构造函数

		/// <summary>
		/// Both items start out as new instances, so Cancel restores whatever a new InputItem
		/// holds.
		/// </summary>
		public frmBaseInputPage()
		{
            
			// Must run first, because InitButtons reads the image lists created here.
			InitializeComponent();

			// Two separate instances rather than one shared object. Writes made through _inputItem
			// therefore never reach the Cancel snapshot in _initInputItem.
			_inputItem = new InputItem();
			// A second new instance serves as the snapshot, so Cancel copies a fresh InputItem's
			// values into _inputItem.
			_initInputItem = new InputItem();
            
            // Puts the resting images on both picture boxes. This needs the ImageLists that
            // InitializeComponent filled from resources above.
            InitButtons();
		}

		/// <summary>
		/// The caller's object is kept by reference, so edits reach it directly and no result has
		/// to be copied back after the dialog closes. The argument must not be null, since clone is
		/// called on it.
		/// </summary>
		public frmBaseInputPage(InputItem inputItem)
		{
			// Builds the controls and loads the ImageLists before anything touches the item or the
			// buttons.
			InitializeComponent();

			_inputItem = inputItem;
			// The snapshot has to exist before any text box is left, because every Leave writes
			// straight into _inputItem. It is the only record of the values the dialog opened
			// with.
			_initInputItem = inputItem.clone();
            
            // Same button setup as the parameterless constructor. The text boxes are not filled
            // here; that is left to InitTextBoxValues.
            InitButtons();
		}		
                #endregion

                #region 生成的代码

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is false when called from the finalizer. The contained components are
			// released only on the true path.
			if( disposing )
			{
				// components holds the two ImageLists, so disposing it releases their images
				// together with the form.
				if( components != null )
					components.Dispose();
			}
			// The base Form call disposes the child controls, including pbBackGround and the
			// picture boxes and label inside it.
			base.Dispose( disposing );
		}

        /// <summary>
        /// The buttons and the label are children of pbBackGround rather than of the form, and
        /// their back color is Transparent. A transparent control in Windows Forms paints its
        /// parent's background, so the picture shows through behind them. The background covers the
        /// whole 840 x 630 client area. Both ImageLists are created with components, so Dispose
        /// releases them with the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmBaseInputPage));
            this.pbBackGround = new System.Windows.Forms.PictureBox();
            this.nameLabel = new System.Windows.Forms.Label();
            this.pbCancel = new System.Windows.Forms.PictureBox();
            this.pbConfirm = new System.Windows.Forms.PictureBox();
            this.ILConfirm = new System.Windows.Forms.ImageList(this.components);
            this.ILCancel = new System.Windows.Forms.ImageList(this.components);
            this.pbBackGround.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbBackGround
            // 
            this.pbBackGround.BackColor = System.Drawing.Color.Transparent;
            this.pbBackGround.Controls.Add(this.nameLabel);
            this.pbBackGround.Controls.Add(this.pbCancel);
            this.pbBackGround.Controls.Add(this.pbConfirm);
            this.pbBackGround.Image = ((System.Drawing.Image)(resources.GetObject("pbBackGround.Image")));
            this.pbBackGround.Location = new System.Drawing.Point(0, 0);
            this.pbBackGround.Name = "pbBackGround";
            this.pbBackGround.Size = new System.Drawing.Size(840, 630);
            this.pbBackGround.TabIndex = 0;
            this.pbBackGround.TabStop = false;
            // 
            // nameLabel
            // 
            this.nameLabel.BackColor = System.Drawing.Color.Transparent;
            this.nameLabel.Font = new System.Drawing.Font("SimSun", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this.nameLabel.ForeColor = System.Drawing.Color.AliceBlue;
            this.nameLabel.Location = new System.Drawing.Point(30, 20);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(600, 30);
            this.nameLabel.TabIndex = 3;
            this.nameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pbCancel
            // 
            this.pbCancel.BackColor = System.Drawing.Color.Transparent;
            this.pbCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbCancel.Location = new System.Drawing.Point(684, 586);
            this.pbCancel.Name = "pbCancel";
            this.pbCancel.Size = new System.Drawing.Size(61, 23);
            this.pbCancel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbCancel.TabIndex = 2;
            this.pbCancel.TabStop = false;
            this.pbCancel.Click += new System.EventHandler(this.pbCancel_Click);
            this.pbCancel.MouseEnter += new System.EventHandler(this.pbCancel_MouseEnter);
            this.pbCancel.MouseLeave += new System.EventHandler(this.pbCancel_MouseLeave);
            // 
            // pbConfirm
            // 
            this.pbConfirm.BackColor = System.Drawing.Color.Transparent;
            this.pbConfirm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbConfirm.Location = new System.Drawing.Point(574, 586);
            this.pbConfirm.Name = "pbConfirm";
            this.pbConfirm.Size = new System.Drawing.Size(61, 23);
            this.pbConfirm.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbConfirm.TabIndex = 1;
            this.pbConfirm.TabStop = false;
            this.pbConfirm.Click += new System.EventHandler(this.pbConfirm_Click);
            this.pbConfirm.MouseEnter += new System.EventHandler(this.pbConfirm_MouseEnter);
            this.pbConfirm.MouseLeave += new System.EventHandler(this.pbConfirm_MouseLeave);
            // 
            // ILConfirm
            // 
            this.ILConfirm.ImageSize = new System.Drawing.Size(61, 23);
            this.ILConfirm.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ILConfirm.ImageStream")));
            this.ILConfirm.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // ILCancel
            // 
            this.ILCancel.ImageSize = new System.Drawing.Size(61, 23);
            this.ILCancel.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ILCancel.ImageStream")));
            this.ILCancel.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // frmBaseInputPage
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(840, 630);
            this.Controls.Add(this.pbBackGround);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBaseInputPage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "请输入";
            this.pbBackGround.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region 按钮事件

        /// <summary>
        /// Index 0 is the resting image and index 1 the hover image. Each ImageList therefore needs
        /// at least two images, or these handlers throw ArgumentOutOfRangeException.
        /// </summary>
        private void InitButtons()
        {
            // Index 0 is applied before the form is shown. AutoSize then fits pbCancel to the 61 x
            // 23 image.
            this.pbCancel.Image = ILCancel.Images[0];
            // Same resting image for Confirm. Until this runs, the box has no image and shows only
            // the background through its transparent back.
            this.pbConfirm.Image = ILConfirm.Images[0];
        }
        /// <summary>
        /// Switches to the hover image on enter and back to the resting image on leave. Click does
        /// not change the image.
        /// </summary>
        private void pbConfirm_MouseEnter(object sender, System.EventArgs e)
        {
            // Index 1 is the hover image. This throws ArgumentOutOfRangeException if ILConfirm
            // holds fewer than two images.
            this.pbConfirm.Image = ILConfirm.Images[1];
        }
        /// <summary>
        /// Runs when the pointer leaves the box, whether or not it was clicked.
        /// </summary>
        private void pbConfirm_MouseLeave(object sender, System.EventArgs e)
        {
            // Back to the resting image at index 0, the same one InitButtons set.
            this.pbConfirm.Image = ILConfirm.Images[0];
        }
        /// <summary>
        /// Same hover swap as Confirm, using the Cancel image list.
        /// </summary>
        private void pbCancel_MouseEnter(object sender, System.EventArgs e)
        {
            // The hover image at index 1 of the Cancel list.
            this.pbCancel.Image = ILCancel.Images[1];
        }
        /// <summary>
        /// Mirrors pbConfirm_MouseLeave, for the Cancel box.
        /// </summary>
        private void pbCancel_MouseLeave(object sender, System.EventArgs e)
        {
            // Restores the resting Cancel image at index 0.
            this.pbCancel.Image = ILCancel.Images[0];
        }

        #endregion

        #region 验证与格式化

		/// <summary>
		/// The box is rewritten only when its own text parses. Otherwise the text stays as typed
		/// and the error icon marks it.
		/// </summary>
		protected void FormatTextBox(TextBox tb)
		{

			// A side effect: a successful ValidateTextBox also stores every box into _inputItem.
			// For example, typing "abc" leaves "abc" in the box with an icon beside it, while
			// typing "1234.5" stores all boxes and rewrites this one as "1,234.50".
			if (ValidateTextBox(tb))
			{
				// Parsing again is safe because the text just passed ValidateTextBox. The round
				// trip is stable: "1,234.5" parses to 1234.5 and comes back as "1,234.50", which
				// parses to the same value on the next Leave.
				decimal value = Convert.ToDecimal(tb.Text);
				// Setting Text raises TextChanged but not Leave, so this assignment does not call
				// FormatTextBox again.
				tb.Text = this.GetCashString(value);
			}
		}

        /// <summary>
        /// Formats an amount with comma groups of three and exactly two decimals. Example:
        /// -1234567.891 rounds to -1234567.89, loses its sign to "1234567.89", is grouped as
        /// "1,234,567" and ends as "-1,234,567.89".
        /// </summary>
        private string GetCashString(decimal cash)
        {
            // decimal.Round uses round-half-to-even, so 2.345 becomes 2.34 and 2.355 becomes 2.36.
            // ToString uses the current culture, and the split below expects '.' as that culture's
            // decimal separator.
            string temp = decimal.Round(cash, 2).ToString();
            // Collects the integer digits with their commas first; the decimal point and fraction
            // are appended after the loop.
            String cashPart = "";
            // Stays empty for zero and positive amounts, so they print with no prefix.
            string sign = "";
            if (cash < new decimal(0))
            {
                sign = "-";
                // The leading '-' is dropped so the grouping loop counts digits only; the sign is
                // put back in front at the end.
                temp = temp.Substring(1);
            }
            // Splits the rounded text on '.'. After the sign is removed, "1234.56" gives ["1234",
            // "56"] and "100" gives the single element ["100"], which decides the branch further
            // down.
            string[] tmpArray = temp.Split('.');
            // Peels three digits at a time from the right. "1234567" gives ",567", then
            // ",234,567", leaving "1" for the front. With "123456" the loop stops at "123", so no
            // leading comma appears.
            while (tmpArray[0].Length > 3)
            {
                // On the first pass with "1234567", the last three digits "567" become ",567".
                // Each later group is placed in front of what is already collected.
                cashPart = "," + tmpArray[0].Substring(tmpArray[0].Length - 3) + cashPart;
                // Drops the three digits just moved, so "1234567" becomes "1234" and then "1",
                // which ends the loop.
                tmpArray[0] = tmpArray[0].Substring(0, tmpArray[0].Length - 3);
            }
            // The leftover one to three digits go in front without a comma, so "1" and ",234,567"
            // join as "1,234,567". A zero amount gives just "0".
            cashPart = tmpArray[0] + cashPart;
            // Two parts means the text had a decimal point. A whole number such as 100 prints as
            // "100" and gets ".00" from the else branch.
            if (tmpArray.Length == 2)
            {
                // Declared outside the loop so that its final value tells how many fraction digits
                // were copied, which the padding check below reads.
                int i = 0;
                // The point is written only in this branch, because only here did the rounded text
                // contain one.
                cashPart += ".";
                // At most two digits are copied; after the rounding above there are never more
                // than two.
                for (; i < tmpArray[1].Length && i < 2; i++)
                    cashPart += tmpArray[1].Substring(i, 1);
                // A single decimal digit is padded, so 5.5 becomes "5.50".
                if (i == 1)
                    cashPart += "0";
            }
            else
                cashPart += ".00";
            // Puts the sign back in front. For example, 0.5 gives "0.50" and -1234.5 gives
            // "-1,234.50".
            return sign + cashPart;
        }

        /// <summary>
        /// Checks the text of one box and, on success, stores every box through ValidateTextBoxs.
        /// It is private and called only from FormatTextBox, whose rewrite depends on the returned
        /// value.
        /// </summary>
        private Boolean ValidateTextBox(TextBox tb)
		{
			// One try covers both this box's own parse and the ValidateTextBoxs call. Only an
			// exception from the own parse can reach the catch, and it marks this box.
			try
			{
				// The old provider is disposed first, so a box that now parses loses its icon. A
				// new provider is created only on failure.
				if(errorProvider!=null)
					errorProvider.Dispose();
				// Throws FormatException on empty or non-numeric text and OverflowException beyond
				// the decimal range. The exception message becomes the error icon's tooltip.
				Convert.ToDecimal(tb.Text);
                
                // Every successful check of one box also re-parses every other text box on the
                // form and writes the values into _inputItem. The shared object therefore changes
                // each time a box loses focus, not only on Confirm. ValidateTextBoxs catches its
                // own exceptions and never throws, so its result never reaches the catch below. A
                // bad value in another box gets its own error icon there, while this method can
                // still return true and let the caller format this box.
                ValidateTextBoxs();
			}
			catch(Exception error)
			{
				// A fresh provider is bound to this form for each failure. The one it replaces was
				// disposed at the start of this method.
				errorProvider = new ErrorProvider();
				// Binding the provider to this form lets it place the icon relative to the box's
				// position on the form.
				errorProvider.ContainerControl = this;
				// The icon appears beside tb, and the exception message shows as its tooltip. The
				// box's text is left exactly as typed.
				errorProvider.SetError(tb,error.Message);
				// False tells FormatTextBox to leave the raw text in place rather than reformat
				// it.
				return false;
			}
			// Reached once this box's text has parsed, and FormatTextBox then rewrites it in money
			// format.
			return true;
		}

        /// <summary>
        /// Parses every text box on the form and stores each value into _inputItem. It returns
        /// false at the first box that does not parse, after marking that box. It returns true when
        /// all boxes parse, including when the form has no text boxes at all.
        /// </summary>
        public Boolean ValidateTextBoxs()
        {
            // Only direct children of the form are visited. Text boxes placed inside pbBackGround
            // or any other container live in that container's Controls collection, so they are
            // neither stored nor checked here. The visiting order is the order of this.Controls.
            // When two boxes map to the same field, the later one wins.
            for (int i = 0; i < this.Controls.Count; i++)
            {
                // An exact type test rather than an is check. A class derived from TextBox is
                // skipped, as are RichTextBox and other TextBoxBase types.
                if (this.Controls[i].GetType().Equals(typeof(System.Windows.Forms.TextBox)))
                {
                    // Each box has its own try, so a bad entry is reported against the box that
                    // holds it, and the loop returns at that box.
                    try
                    {
                        // Parsing comes before any assignment, so a box whose text fails leaves
                        // its field unchanged. Convert.ToDecimal reads the text with the current
                        // culture and accepts group separators, which lets the "1,234.50" form
                        // written by GetCashString parse back. Empty text throws FormatException
                        // and a value outside the decimal range throws OverflowException; both end
                        // in the catch below.
                        decimal value = Convert.ToDecimal(((System.Windows.Forms.TextBox)(this.Controls[i])).Text);
                        // The name is read only after the text has parsed, so parse errors are
                        // reported before any name lookup happens.
                        string name = ((System.Windows.Forms.TextBox)(this.Controls[i])).Name;
                        // The first three characters of the control name are ignored, and the rest
                        // must equal the field name exactly, case included. A name shorter than
                        // three characters throws here, and the catch then reports it as an error
                        // on that box. A name that matches none of the branches is still parsed,
                        // so non-numeric text is still rejected, but nothing is stored.
                        if (name.Substring(3) == "Item_10011")
                            _inputItem.Item_10011 = value;
                        else if (name.Substring(3) == "Item_10014")
                            _inputItem.Item_10014 = value;
                        else if (name.Substring(3) == "Item_10012")
                            _inputItem.Item_10012 = value;
                        else if (name.Substring(3) == "Item_10013")
                            _inputItem.Item_10013 = value;
                        else if (name.Substring(3) == "Item_10015")
                            _inputItem.Item_10015 = value;
                        else if (name.Substring(3) == "Item_10016")
                            _inputItem.Item_10016 = value;
                        else if (name.Substring(3) == "Item_10017")
                            _inputItem.Item_10017 = value;
                        else if (name.Substring(3) == "Item_10018")
                            _inputItem.Item_10018 = value;
                        else if (name.Substring(3) == "Item_11011")
                            _inputItem.Item_11011 = value;
                        else if (name.Substring(3) == "Item_11014")
                            _inputItem.Item_11014 = value;
                        else if (name.Substring(3) == "Item_11015")
                            _inputItem.Item_11015 = value;
                        else if (name.Substring(3) == "Item_11016")
                            _inputItem.Item_11016 = value;
                        else if (name.Substring(3) == "Item_11017")
                            _inputItem.Item_11017 = value;
                        else if (name.Substring(3) == "Item_11018")
                            _inputItem.Item_11018 = value;
                        else if (name.Substring(3) == "Item_11211")
                            _inputItem.Item_11211 = value;
                        else if (name.Substring(3) == "Item_11214")
                            _inputItem.Item_11214 = value;
                        else if (name.Substring(3) == "Item_11221")
                            _inputItem.Item_11221 = value;
                        else if (name.Substring(3) == "Item_11224")
                            _inputItem.Item_11224 = value;
                        else if (name.Substring(3) == "Item_12211")
                            _inputItem.Item_12211 = value;
                        else if (name.Substring(3) == "Item_12214")
                            _inputItem.Item_12214 = value;
                        else if (name.Substring(3) == "Item_11231")
                            _inputItem.Item_11231 = value;
                        else if (name.Substring(3) == "Item_11234")
                            _inputItem.Item_11234 = value;
                        else if (name.Substring(3) == "Item_14001")
                            _inputItem.Item_14001 = value;
                        else if (name.Substring(3) == "Item_14004")
                            _inputItem.Item_14004 = value;
                        else if (name.Substring(3) == "Item_18111")
                            _inputItem.Item_18111 = value;
                        else if (name.Substring(3) == "Item_18114")
                            _inputItem.Item_18114 = value;
                        else if (name.Substring(3) == "Item_22011")
                            _inputItem.Item_22011 = value;
                        else if (name.Substring(3) == "Item_22014")
                            _inputItem.Item_22014 = value;
                        else if (name.Substring(3) == "Item_22021")
                            _inputItem.Item_22021 = value;
                        else if (name.Substring(3) == "Item_22024")
                            _inputItem.Item_22024 = value;
                        else if (name.Substring(3) == "Item_22031")
                            _inputItem.Item_22031 = value;
                        else if (name.Substring(3) == "Item_22034")
                            _inputItem.Item_22034 = value;
                        else if (name.Substring(3) == "Item_22111")
                            _inputItem.Item_22111 = value;
                        else if (name.Substring(3) == "Item_22114")
                            _inputItem.Item_22114 = value;
                        else if (name.Substring(3) == "Item_22211")
                            _inputItem.Item_22211 = value;
                        else if (name.Substring(3) == "Item_22214")
                            _inputItem.Item_22214 = value;
                        else if (name.Substring(3) == "Item_22411")
                            _inputItem.Item_22411 = value;
                        else if (name.Substring(3) == "Item_22414")
                            _inputItem.Item_22414 = value;
                        else if (name.Substring(3) == "Item_29021")
                            _inputItem.Item_29021 = value;
                        else if (name.Substring(3) == "Item_29024")
                            _inputItem.Item_29024 = value;
                        else if (name.Substring(3) == "Item_29011")
                            _inputItem.Item_29011 = value;
                        else if (name.Substring(3) == "Item_29014")
                            _inputItem.Item_29014 = value;
                        else if (name.Substring(3) == "Item_11012")
                            _inputItem.Item_11012 = value;
                        else if (name.Substring(3) == "Item_14012")
                            _inputItem.Item_14012 = value;
                        else if (name.Substring(3) == "Item_15032")
                            _inputItem.Item_15032 = value;
                        else if (name.Substring(3) == "Item_15312")
                            _inputItem.Item_15312 = value;
                        else if (name.Substring(3) == "Item_16012")
                            _inputItem.Item_16012 = value;
                        else if (name.Substring(3) == "Item_16212")
                            _inputItem.Item_16212 = value;
                        else if (name.Substring(3) == "Item_16312")
                            _inputItem.Item_16312 = value;
                        else if (name.Substring(3) == "Item_17012")
                            _inputItem.Item_17012 = value;
                        else if (name.Substring(3) == "Item_17042")
                            _inputItem.Item_17042 = value;
                        else if (name.Substring(3) == "Item_18012")
                            _inputItem.Item_18012 = value;
                        else if (name.Substring(3) == "Item_11013")
                            _inputItem.Item_11013 = value;
                        else if (name.Substring(3) == "Item_11313")
                            _inputItem.Item_11313 = value;
                        else if (name.Substring(3) == "Item_11323")
                            _inputItem.Item_11323 = value;
                        else if (name.Substring(3) == "Item_15033")
                            _inputItem.Item_15033 = value;
                        else if (name.Substring(3) == "Item_16043")
                            _inputItem.Item_16043 = value;
                        else if (name.Substring(3) == "Item_16213")
                            _inputItem.Item_16213 = value;
                        else if (name.Substring(3) == "Item_17013")
                            _inputItem.Item_17013 = value;
                        else if (name.Substring(3) == "Item_16023")
                            _inputItem.Item_16023 = value;
                        else if (name.Substring(3) == "Item_18013")
                            _inputItem.Item_18013 = value;
                        else if (name.Substring(3) == "Item_41034")
                            _inputItem.Item_41034 = value;
                        else if (name.Substring(3) == "Item_60014")
                            _inputItem.Item_60014 = value;
                        else if (name.Substring(3) == "Item_61114")
                            _inputItem.Item_61114 = value;
                        else if (name.Substring(3) == "Item_61014")
                            _inputItem.Item_61014 = value;
                        else if (name.Substring(3) == "Item_22002")
                            _inputItem.Item_22002 = value;
                        else if (name.Substring(3) == "Item_22112")
                            _inputItem.Item_22112 = value;
                        else if (name.Substring(3) == "Item_22322")
                            _inputItem.Item_22322 = value;
                        else if (name.Substring(3) == "Item_22312")
                            _inputItem.Item_22312 = value;
                        else if (name.Substring(3) == "Item_20012")
                            _inputItem.Item_20012 = value;
                        else if (name.Substring(3) == "Item_20013")
                            _inputItem.Item_20013 = value;
                        else if (name.Substring(3) == "Item_21012")
                            _inputItem.Item_21012 = value;
                        else if (name.Substring(3) == "Item_21013")
                            _inputItem.Item_21013 = value;
                        else if (name.Substring(3) == "Item_25012")
                            _inputItem.Item_25012 = value;
                        else if (name.Substring(3) == "Item_25013")
                            _inputItem.Item_25013 = value;
                        else if (name.Substring(3) == "Item_25022")
                            _inputItem.Item_25022 = value;
                        else if (name.Substring(3) == "Item_25023")
                            _inputItem.Item_25023 = value;
                        else if (name.Substring(3) == "Item_27012")
                            _inputItem.Item_27012 = value;
                        else if (name.Substring(3) == "Item_27113")
                            _inputItem.Item_27113 = value;
                        else if (name.Substring(3) == "Item_40012")
                            _inputItem.Item_40012 = value;
                        else if (name.Substring(3) == "Item_40013")
                            _inputItem.Item_40013 = value;
                        else if (name.Substring(3) == "Item_42012")
                            _inputItem.Item_42012 = value;
                        else if (name.Substring(3) == "Item_42013")
                            _inputItem.Item_42013 = value;
                        else if (name.Substring(3) == "Item_10020")
                            _inputItem.Item_10020 = value;
                        else if (name.Substring(3) == "Item_10021")
                            _inputItem.Item_10021 = value;
                        else if (name.Substring(3) == "Item_14005")
                            _inputItem.Item_14005 = value;
                        else if (name.Substring(3) == "Item_12312")
                            _inputItem.Item_12312 = value;
                        else if (name.Substring(3) == "Item_12313")
                            _inputItem.Item_12313 = value;
                        else if (name.Substring(3) == "Item_16016")
                            _inputItem.Item_16016 = value;
                        else if (name.Substring(3) == "Item_16017")
                            _inputItem.Item_16017 = value;
                        else if (name.Substring(3) == "Item_16026")
                            _inputItem.Item_16026 = value;
                        else if (name.Substring(3) == "Item_22215")
                            _inputItem.Item_22215 = value;
                        else if (name.Substring(3) == "Item_22218")
                            _inputItem.Item_22218 = value;
                        else if (name.Substring(3) == "Item_22219")
                            _inputItem.Item_22219 = value;
                        else if (name.Substring(3) == "Item_22213")
                            _inputItem.Item_22213 = value;
                        else if (name.Substring(3) == "Item_22216")
                            _inputItem.Item_22216 = value;
                        else if (name.Substring(3) == "Item_22217")
                            _inputItem.Item_22217 = value;
                        else if (name.Substring(3) == "Item_22212")
                            _inputItem.Item_22212 = value;
                        else if (name.Substring(3) == "Item_64015")
                            _inputItem.Item_64015 = value;
                        else if (name.Substring(3) == "Item_64035")
                            _inputItem.Item_64035 = value;
                        else if (name.Substring(3) == "Item_68013")
                            _inputItem.Item_68013 = value;
                        else if (name.Substring(3) == "Item_25025")
                            _inputItem.Item_25025 = value;
                        else if (name.Substring(3) == "Item_27112")
                            _inputItem.Item_27112 = value;
                        else if (name.Substring(3) == "Item_40015")
                            _inputItem.Item_40015 = value;
                        else if (name.Substring(3) == "Item_40023")
                            _inputItem.Item_40023 = value;
                        else if (name.Substring(3) == "Item_40024")
                            _inputItem.Item_40024 = value;
                        else if (name.Substring(3) == "Item_60515")
                            _inputItem.Item_60515 = value;
                        else if (name.Substring(3) == "Item_60516")
                            _inputItem.Item_60516 = value;
                        else if (name.Substring(3) == "Item_63015")
                            _inputItem.Item_63015 = value;
                        else if (name.Substring(3) == "Item_63018")
                            _inputItem.Item_63018 = value;
                        else if (name.Substring(3) == "Item_63017")
                            _inputItem.Item_63017 = value;
                        else if (name.Substring(3) == "Item_55011")
                            _inputItem.Item_55011 = value;
                        else if (name.Substring(3) == "Item_66026")
                            _inputItem.Item_66026 = value;
                        else if (name.Substring(3) == "Item_66035")
                            _inputItem.Item_66035 = value;
                        else if (name.Substring(3) == "Item_66036")
                            _inputItem.Item_66036 = value;
                        else if (name.Substring(3) == "Item_66030")
                            _inputItem.Item_66030 = value;
                        else if (name.Substring(3) == "Item_67116")
                            _inputItem.Item_67116 = value;
                        else if (name.Substring(3) == "Item_67118")
                            _inputItem.Item_67118 = value;
                        else if (name.Substring(3) == "Item_67110")
                            _inputItem.Item_67110 = value;
                        else if (name.Substring(3) == "Item_60000")
                            _inputItem.Item_60000 = value;
                        else if (name.Substring(3) == "Item_60010")
                            _inputItem.Item_60010 = value;
                        else if (name.Substring(3) == "Item_60020")
                            _inputItem.Item_60020 = value;
                        else if (name.Substring(3) == "Item_001")
                            _inputItem.Item_001 = value;
                        else if (name.Substring(3) == "Item_003")
                            _inputItem.Item_003 = value;
                        else if (name.Substring(3) == "Item_008")
                            _inputItem.Item_008 = value;
                        else if (name.Substring(3) == "Item_010")
                            _inputItem.Item_010 = value;
                        else if (name.Substring(3) == "Item_012")
                            _inputItem.Item_012 = value;
                        else if (name.Substring(3) == "Item_013")
                            _inputItem.Item_013 = value;
                        else if (name.Substring(3) == "Item_018")
                            _inputItem.Item_018 = value;
                        else if (name.Substring(3) == "Item_022")
                            _inputItem.Item_022 = value;
                        else if (name.Substring(3) == "Item_023")
                            _inputItem.Item_023 = value;
                        else if (name.Substring(3) == "Item_025")
                            _inputItem.Item_025 = value;
                        else if (name.Substring(3) == "Item_028")
                            _inputItem.Item_028 = value;
                        else if (name.Substring(3) == "Item_026")
                            _inputItem.Item_026 = value;
                        else if (name.Substring(3) == "Item_031")
                            _inputItem.Item_031 = value;
                        else if (name.Substring(3) == "Item_030")
                            _inputItem.Item_030 = value;
                        else if (name.Substring(3) == "Item_035")
                            _inputItem.Item_035 = value;
                        else if (name.Substring(3) == "Item_033")
                            _inputItem.Item_033 = value;
                        else if (name.Substring(3) == "Item_038")
                            _inputItem.Item_038 = value;
                        else if (name.Substring(3) == "Item_040")
                            _inputItem.Item_040 = value;
                        else if (name.Substring(3) == "Item_043")
                            _inputItem.Item_043 = value;
                        else if (name.Substring(3) == "Item_045")
                            _inputItem.Item_045 = value;
                        else if (name.Substring(3) == "Item_048")
                            _inputItem.Item_048 = value;
                        else if (name.Substring(3) == "Item_046")
                            _inputItem.Item_046 = value;
                        else if (name.Substring(3) == "Item_053")
                            _inputItem.Item_053 = value;
                        else if (name.Substring(3) == "Item_055")
                            _inputItem.Item_055 = value;
                        else if (name.Substring(3) == "Item_057")
                            _inputItem.Item_057 = value;
                        else if (name.Substring(3) == "Item_058")
                            _inputItem.Item_058 = value;
                        else if (name.Substring(3) == "Item_060")
                            _inputItem.Item_060 = value;
                        else if (name.Substring(3) == "Item_059")
                            _inputItem.Item_059 = value;
                        else if (name.Substring(3) == "Item_061")
                            _inputItem.Item_061 = value;
                        else if (name.Substring(3) == "Item_064")
                            _inputItem.Item_064 = value;
                        else if (name.Substring(3) == "Item_065")
                            _inputItem.Item_065 = value;
                        else if (name.Substring(3) == "Item_066")
                            _inputItem.Item_066 = value;
                        else if (name.Substring(3) == "Item_067")
                            _inputItem.Item_067 = value;
                        else if (name.Substring(3) == "Item_068")
                            _inputItem.Item_068 = value;
                        else if (name.Substring(3) == "Item_069")
                            _inputItem.Item_069 = value;
                        else if (name.Substring(3) == "Item_070")
                            _inputItem.Item_070 = value;
                        else if (name.Substring(3) == "Item_071")
                            _inputItem.Item_071 = value;
                        else if (name.Substring(3) == "Item_074")
                            _inputItem.Item_074 = value;
                        else if (name.Substring(3) == "Item_072")
                            _inputItem.Item_072 = value;
                        else if (name.Substring(3) == "Item_073")
                            _inputItem.Item_073 = value;
                        else if (name.Substring(3) == "Item_075")
                            _inputItem.Item_075 = value;
                        else if (name.Substring(3) == "Item_076")
                            _inputItem.Item_076 = value;
                        else if (name.Substring(3) == "Item_077")
                            _inputItem.Item_077 = value;
                        else if (name.Substring(3) == "Item_078")
                            _inputItem.Item_078 = value;
                        else if (name.Substring(3) == "Item_079")
                            _inputItem.Item_079 = value;
                        else if (name.Substring(3) == "Item_080")
                            _inputItem.Item_080 = value;
                        else if (name.Substring(3) == "Item_081")
                            _inputItem.Item_081 = value;
                        else if (name.Substring(3) == "Item_082")
                            _inputItem.Item_082 = value;
                        else if (name.Substring(3) == "Item_084")
                            _inputItem.Item_084 = value;
                        else if (name.Substring(3) == "Item_085")
                            _inputItem.Item_085 = value;
                        else if (name.Substring(3) == "Item_086")
                            _inputItem.Item_086 = value;
                        else if (name.Substring(3) == "Item_087")
                            _inputItem.Item_087 = value;
                        else if (name.Substring(3) == "Item_088")
                            _inputItem.Item_088 = value;
                        else if (name.Substring(3) == "Item_089")
                            _inputItem.Item_089 = value;
                        else if (name.Substring(3) == "Item_090")
                            _inputItem.Item_090 = value;
                        else if (name.Substring(3) == "Item_091")
                            _inputItem.Item_091 = value;
                        else if (name.Substring(3) == "Item_092")
                            _inputItem.Item_092 = value;
                        else if (name.Substring(3) == "Item_093")
                            _inputItem.Item_093 = value;
                        else if (name.Substring(3) == "Item_094")
                            _inputItem.Item_094 = value;
                        else if (name.Substring(3) == "Item_095")
                            _inputItem.Item_095 = value;
                        else if (name.Substring(3) == "Item_096")
                            _inputItem.Item_096 = value;
                        else if (name.Substring(3) == "Item_097")
                            _inputItem.Item_097 = value;
                        else if (name.Substring(3) == "Item_098")
                            _inputItem.Item_098 = value;
                        else if (name.Substring(3) == "Item_099")
                            _inputItem.Item_099 = value;
                        else if (name.Substring(3) == "Item_100")
                            _inputItem.Item_100 = value;
                                else if (name.Substring(3) == "Item_101")
                            _inputItem.Item_101 = value;
                            
                        // Disposing the provider removes any icon left from an earlier failure, so
                        // a box that was corrected loses its mark.
                        if (errorProvider != null)
							errorProvider.Dispose();
					}
					catch(Exception error)
					{
						// A new provider is made for this failure and attached to the form so the
						// icon can be placed beside the box.
						errorProvider = new ErrorProvider();
						// As in ValidateTextBox, each failure gets a fresh provider bound to this
						// form.
						errorProvider.ContainerControl = this;
						// Controls[i] is the box whose parse or name lookup threw. The message
						// becomes the icon's tooltip.
						errorProvider.SetError(this.Controls[i],error.Message);
						// The loop stops at the first box that does not parse. Boxes before it in
						// Controls order have already been written to _inputItem, boxes after it
						// have not, and only this one box carries an icon.
						return false;
					}
				}
			}
			// Reached only when every direct-child TextBox parsed, so Confirm may close the form.
			return true;
		}


		/// <summary>
		/// Leave handler for text boxes on derived forms. The sender must be a TextBox; any other
		/// control here causes InvalidCastException.
		/// </summary>
		protected void txtItem_Leave(object sender, System.EventArgs e)
		{
			// Derived forms attach this handler to their boxes' Leave events; the base form
			// subscribes none.
			FormatTextBox((TextBox) sender);
		}

                /// <summary>
                /// Fills each text box from _inputItem in the same money format used on Leave. The
                /// base constructors do not call this. Derived constructor bodies run after the
                /// base constructor, so the text boxes do not exist yet at that point, and this
                /// method has to be called once they do.
                /// </summary>
                public void InitTextBoxValues()
                {
                    // The same selection rules apply as in ValidateTextBoxs: direct children only,
                    // exact TextBox type, and the name compared from the fourth character on.
                    for (int i = 0; i < this.Controls.Count; i++)
                    {
                        // Uses the same exact-type filter as ValidateTextBoxs, so the same set of
                        // boxes is filled here as is stored there.
                        if (this.Controls[i].GetType().Equals(typeof(System.Windows.Forms.TextBox)))
                        {
                            // The same name rule as the storing loop: the name is compared from
                            // its fourth character on.
                            string name = ((System.Windows.Forms.TextBox)(this.Controls[i])).Name;
                            // There is no try here, unlike the storing loop. A text box whose name
                            // is shorter than three characters throws straight out of this method.
                            // Boxes whose names match no branch keep whatever text they had.
                            if (name.Substring(3) == "Item_10011")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_10011);
                            else if (name.Substring(3) == "Item_10014")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_10014);
                            else if (name.Substring(3) == "Item_10012")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_10012);
                            else if (name.Substring(3) == "Item_10013")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_10013);
                            else if (name.Substring(3) == "Item_10015")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_10015);
                            else if (name.Substring(3) == "Item_10016")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_10016);
                            else if (name.Substring(3) == "Item_10017")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_10017);
                            else if (name.Substring(3) == "Item_10018")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_10018);
                            else if (name.Substring(3) == "Item_11011")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_11011);
                            else if (name.Substring(3) == "Item_11014")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_11014);
                            else if (name.Substring(3) == "Item_11015")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_11015);
                            else if (name.Substring(3) == "Item_11016")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_11016);
                            else if (name.Substring(3) == "Item_11017")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_11017);
                            else if (name.Substring(3) == "Item_11018")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_11018);
                            else if (name.Substring(3) == "Item_11211")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_11211);
                            else if (name.Substring(3) == "Item_11214")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_11214);
                            else if (name.Substring(3) == "Item_11221")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_11221);
                            else if (name.Substring(3) == "Item_11224")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_11224);
                            else if (name.Substring(3) == "Item_12211")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_12211);
                            else if (name.Substring(3) == "Item_12214")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_12214);
                            else if (name.Substring(3) == "Item_11231")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_11231);
                            else if (name.Substring(3) == "Item_11234")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_11234);
                            else if (name.Substring(3) == "Item_14001")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_14001);
                            else if (name.Substring(3) == "Item_14004")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_14004);
                            else if (name.Substring(3) == "Item_18111")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_18111);
                            else if (name.Substring(3) == "Item_18114")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_18114);
                            else if (name.Substring(3) == "Item_22011")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_22011);
                            else if (name.Substring(3) == "Item_22014")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_22014);
                            else if (name.Substring(3) == "Item_22021")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_22021);
                            else if (name.Substring(3) == "Item_22024")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_22024);
                            else if (name.Substring(3) == "Item_22031")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_22031);
                            else if (name.Substring(3) == "Item_22034")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_22034);
                            else if (name.Substring(3) == "Item_22111")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_22111);
                            else if (name.Substring(3) == "Item_22114")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_22114);
                            else if (name.Substring(3) == "Item_22211")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_22211);
                            else if (name.Substring(3) == "Item_22214")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_22214);
                            else if (name.Substring(3) == "Item_22411")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_22411);
                            else if (name.Substring(3) == "Item_22414")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_22414);
                            else if (name.Substring(3) == "Item_29021")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_29021);
                            else if (name.Substring(3) == "Item_29024")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_29024);
                            else if (name.Substring(3) == "Item_29011")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_29011);
                            else if (name.Substring(3) == "Item_29014")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_29014);
                            else if (name.Substring(3) == "Item_11012")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_11012);
                            else if (name.Substring(3) == "Item_14012")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_14012);
                            else if (name.Substring(3) == "Item_15032")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_15032);
                            else if (name.Substring(3) == "Item_15312")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_15312);
                            else if (name.Substring(3) == "Item_16012")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_16012);
                            else if (name.Substring(3) == "Item_16212")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_16212);
                            else if (name.Substring(3) == "Item_16312")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_16312);
                            else if (name.Substring(3) == "Item_17012")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_17012);
                            else if (name.Substring(3) == "Item_17042")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_17042);
                            else if (name.Substring(3) == "Item_18012")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_18012);
                            else if (name.Substring(3) == "Item_11013")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_11013);
                            else if (name.Substring(3) == "Item_11313")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_11313);
                            else if (name.Substring(3) == "Item_11323")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_11323);
                            else if (name.Substring(3) == "Item_15033")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_15033);
                            else if (name.Substring(3) == "Item_16043")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_16043);
                            else if (name.Substring(3) == "Item_16213")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_16213);
                            else if (name.Substring(3) == "Item_17013")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_17013);
                            else if (name.Substring(3) == "Item_16023")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_16023);
                            else if (name.Substring(3) == "Item_18013")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_18013);
                            else if (name.Substring(3) == "Item_41034")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_41034);
                            else if (name.Substring(3) == "Item_60014")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_60014);
                            else if (name.Substring(3) == "Item_61114")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_61114);
                            else if (name.Substring(3) == "Item_61014")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_61014);
                            else if (name.Substring(3) == "Item_22002")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_22002);
                            else if (name.Substring(3) == "Item_22112")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_22112);
                            else if (name.Substring(3) == "Item_22322")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_22322);
                            else if (name.Substring(3) == "Item_22312")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_22312);
                            else if (name.Substring(3) == "Item_20012")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_20012);
                            else if (name.Substring(3) == "Item_20013")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_20013);
                            else if (name.Substring(3) == "Item_21012")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_21012);
                            else if (name.Substring(3) == "Item_21013")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_21013);
                            else if (name.Substring(3) == "Item_25012")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_25012);
                            else if (name.Substring(3) == "Item_25013")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_25013);
                            else if (name.Substring(3) == "Item_25022")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_25022);
                            else if (name.Substring(3) == "Item_25023")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_25023);
                            else if (name.Substring(3) == "Item_27012")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_27012);
                            else if (name.Substring(3) == "Item_27113")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_27113);
                            else if (name.Substring(3) == "Item_40012")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_40012);
                            else if (name.Substring(3) == "Item_40013")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_40013);
                            else if (name.Substring(3) == "Item_42012")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_42012);
                            else if (name.Substring(3) == "Item_42013")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_42013);
                            else if (name.Substring(3) == "Item_10020")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_10020);
                            else if (name.Substring(3) == "Item_10021")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_10021);
                            else if (name.Substring(3) == "Item_14005")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_14005);
                            else if (name.Substring(3) == "Item_12312")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_12312);
                            else if (name.Substring(3) == "Item_12313")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_12313);
                            else if (name.Substring(3) == "Item_16016")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_16016);
                            else if (name.Substring(3) == "Item_16017")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_16017);
                            else if (name.Substring(3) == "Item_16026")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_16026);
                            else if (name.Substring(3) == "Item_22215")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_22215);
                            else if (name.Substring(3) == "Item_22218")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_22218);
                            else if (name.Substring(3) == "Item_22219")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_22219);
                            else if (name.Substring(3) == "Item_22213")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_22213);
                            else if (name.Substring(3) == "Item_22216")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_22216);
                            else if (name.Substring(3) == "Item_22217")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_22217);
                            else if (name.Substring(3) == "Item_22212")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_22212);
                            else if (name.Substring(3) == "Item_64015")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_64015);
                            else if (name.Substring(3) == "Item_64035")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_64035);
                            else if (name.Substring(3) == "Item_68013")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_68013);
                            else if (name.Substring(3) == "Item_25025")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_25025);
                            else if (name.Substring(3) == "Item_27112")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_27112);
                            else if (name.Substring(3) == "Item_40015")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_40015);
                            else if (name.Substring(3) == "Item_40023")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_40023);
                            else if (name.Substring(3) == "Item_40024")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_40024);
                            else if (name.Substring(3) == "Item_60515")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_60515);
                            else if (name.Substring(3) == "Item_60516")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_60516);
                            else if (name.Substring(3) == "Item_63015")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_63015);
                            else if (name.Substring(3) == "Item_63018")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_63018);
                            else if (name.Substring(3) == "Item_63017")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_63017);
                            else if (name.Substring(3) == "Item_55011")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_55011);
                            else if (name.Substring(3) == "Item_66026")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_66026);
                            else if (name.Substring(3) == "Item_66035")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_66035);
                            else if (name.Substring(3) == "Item_66036")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_66036);
                            else if (name.Substring(3) == "Item_66030")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_66030);
                            else if (name.Substring(3) == "Item_67116")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_67116);
                            else if (name.Substring(3) == "Item_67118")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_67118);
                            else if (name.Substring(3) == "Item_67110")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_67110);
                            else if (name.Substring(3) == "Item_60000")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_60000);
                            else if (name.Substring(3) == "Item_60010")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_60010);
                            else if (name.Substring(3) == "Item_60020")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_60020);
                            else if (name.Substring(3) == "Item_001")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_001);
                            else if (name.Substring(3) == "Item_003")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_003);
                            else if (name.Substring(3) == "Item_008")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_008);
                            else if (name.Substring(3) == "Item_010")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_010);
                            else if (name.Substring(3) == "Item_012")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_012);
                            else if (name.Substring(3) == "Item_013")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_013);
                            else if (name.Substring(3) == "Item_018")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_018);
                            else if (name.Substring(3) == "Item_022")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_022);
                            else if (name.Substring(3) == "Item_023")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_023);
                            else if (name.Substring(3) == "Item_025")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_025);
                            else if (name.Substring(3) == "Item_028")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_028);
                            else if (name.Substring(3) == "Item_026")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_026);
                            else if (name.Substring(3) == "Item_031")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_031);
                            else if (name.Substring(3) == "Item_030")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_030);
                            else if (name.Substring(3) == "Item_035")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_035);
                            else if (name.Substring(3) == "Item_033")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_033);
                            else if (name.Substring(3) == "Item_038")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_038);
                            else if (name.Substring(3) == "Item_040")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_040);
                            else if (name.Substring(3) == "Item_043")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_043);
                            else if (name.Substring(3) == "Item_045")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_045);
                            else if (name.Substring(3) == "Item_048")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_048);
                            else if (name.Substring(3) == "Item_046")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_046);
                            else if (name.Substring(3) == "Item_053")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_053);
                            else if (name.Substring(3) == "Item_055")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_055);
                            else if (name.Substring(3) == "Item_057")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_057);
                            else if (name.Substring(3) == "Item_058")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_058);
                            else if (name.Substring(3) == "Item_060")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_060);
                            else if (name.Substring(3) == "Item_059")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_059);
                            else if (name.Substring(3) == "Item_061")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_061);
                            else if (name.Substring(3) == "Item_064")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_064);
                            else if (name.Substring(3) == "Item_065")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_065);
                            else if (name.Substring(3) == "Item_066")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_066);
                            else if (name.Substring(3) == "Item_067")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_067);
                            else if (name.Substring(3) == "Item_068")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_068);
                            else if (name.Substring(3) == "Item_069")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_069);
                            else if (name.Substring(3) == "Item_070")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_070);
                            else if (name.Substring(3) == "Item_071")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_071);
                            else if (name.Substring(3) == "Item_074")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_074);
                            else if (name.Substring(3) == "Item_072")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_072);
                            else if (name.Substring(3) == "Item_073")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_073);
                            else if (name.Substring(3) == "Item_075")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_075);
                            else if (name.Substring(3) == "Item_076")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_076);
                            else if (name.Substring(3) == "Item_077")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_077);
                            else if (name.Substring(3) == "Item_078")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_078);
                            else if (name.Substring(3) == "Item_079")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_079);
                            else if (name.Substring(3) == "Item_080")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_080);
                            else if (name.Substring(3) == "Item_081")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_081);
                            else if (name.Substring(3) == "Item_082")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_082);
                            else if (name.Substring(3) == "Item_084")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_084);
                            else if (name.Substring(3) == "Item_085")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_085);
                            else if (name.Substring(3) == "Item_086")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_086);
                            else if (name.Substring(3) == "Item_087")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_087);
                            else if (name.Substring(3) == "Item_088")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_088);
                            else if (name.Substring(3) == "Item_089")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_089);
                            else if (name.Substring(3) == "Item_090")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_090);
                            else if (name.Substring(3) == "Item_091")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_091);
                            else if (name.Substring(3) == "Item_092")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_092);
                            else if (name.Substring(3) == "Item_093")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_093);
                            else if (name.Substring(3) == "Item_094")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_094);
                            else if (name.Substring(3) == "Item_095")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_095);
                            else if (name.Substring(3) == "Item_096")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_096);
                            else if (name.Substring(3) == "Item_097")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_097);
                            else if (name.Substring(3) == "Item_098")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_098);
                            else if (name.Substring(3) == "Item_099")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_099);
                            else if (name.Substring(3) == "Item_100")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_100);
                            else if (name.Substring(3) == "Item_101")
                                ((System.Windows.Forms.TextBox)(this.Controls[i])).Text = this.GetCashString(_inputItem.Item_101);
                        }
                    }
		}

        /// <summary>
        /// Because ValidateTextBoxs re-reads every box, the value in the box that still has focus
        /// is stored on Confirm whether or not its Leave has run.
        /// </summary>
        private void pbConfirm_Click(object sender, System.EventArgs e)
        {
            // Storing and checking happen in the same pass. On the first box that does not parse,
            // the form stays open with that box marked, and the values of the boxes before it are
            // already stored.
            if (this.ValidateTextBoxs())
                this.Close();

        }

        /// <summary>
        /// Resets the data and the boxes to the opening values but keeps the dialog open.
        /// </summary>
        private void pbCancel_Click(object sender, System.EventArgs e)
        {
            // The snapshot taken in the constructor is handed to setInputItem on the existing
            // _inputItem object. The reference itself is not replaced, so a caller that passed the
            // item in keeps the same object. This is what undoes the writes that each box's Leave
            // has already made through ValidateTextBoxs.
            _inputItem.setInputItem(_initInputItem);
            // Every box is redrawn from the restored values so the screen matches the data again.
            // Cancel leaves the dialog open; only a successful Confirm closes it.
            this.InitTextBoxValues();
            // Clears any icon left from a rejected entry, since every box now holds restored,
            // formatted text.
            if (errorProvider != null)
                errorProvider.Dispose();
        }
        #endregion

	}
}
