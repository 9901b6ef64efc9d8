using System;
using System.Windows.Forms;
using CashFlow.BusinessLogic;
using Xunit;
using static CashFlow.Tests.StockCashShippingTests;

namespace CashFlow.Tests
{
	/// <summary>
	/// Day closing with counts typed into the denomination fields, as a user does it: the count
	/// typed and the field left (Tab, or the click on Mentés) is the one saved and totalled.
	/// </summary>
	[Collection("db")]
	public class CashPointTests
	{
		[Fact]
		public void TypedDenominationCountsAreTakenWhenTheFieldIsLeft()
		{
			DateTime day = new DateTime(2037, 2, 3);
			using (frmCashPointDenomination frm = new frmCashPointDenomination())
			{
				frm.CashPointDate = day;
				frm.Show();
				NumericUpDown n50 = Find<NumericUpDown>(frm, "n50");
				NumericUpDown n1000 = Find<NumericUpDown>(frm, "n1000");
				// 1 × 50 + 2 × 1000, each typed and then left for the next field
				frm.ActiveControl = n50;
				n50.Text = "1";
				frm.ActiveControl = n1000;
				n1000.Text = "2";
				frm.ActiveControl = Find<Button>(frm, "btnSave");
				Assert.Equal(Helpers.FormatDoubleStr(2050, 0), Find<Label>(frm, "labSum").Text);
				Find<Button>(frm, "btnSave").PerformClick();
			}
			Assert.Equal(2050, CashPoint.GetDenominationValue(day, false));
		}
	}
}
