/*
 * Edits demographic figures for two years side by side: boxes with even suffixes sit in the left,
 * first-year column and odd suffixes in the right, second-year column. The constructor sets each
 * box's input type. Load_FormCustom fills both year headings from the loaded spreadsheet and
 * appends them to each box's Tag after the designer's "F=" entry. AreRequiredFieldsFilledCustom
 * checks that each subgroup count stays below its total.
 */
using Ixdezo.Common;
using System;
using System.Windows.Forms;

namespace Ixdezo.Munipay
{
	internal partial class frmDemographicData : BaseForm
	{		
		/// <summary>
		/// The base form receives the whole IniTree, its Globals.DEMOGRAPHIC_SEC section and the
		/// string "1040".
		/// </summary>
		public frmDemographicData(IniTree colMain) : base(colMain, colMain[Globals.DEMOGRAPHIC_SEC], "1040")
		{
			InitializeComponent();

			// The eight head counts take integer input; the four median amounts below take decimal
			// input, with 0M in place of the integer 0.
			Util.SetInputType(this.txtPopulation_0, ControlType.IntegerBox, 0, null, true, false);
			Util.SetInputType(this.txtPopulation_1, ControlType.IntegerBox, 0, null, true, false);
			Util.SetInputType(this.txtPopulationBracket_0, ControlType.IntegerBox, 0, null, true, false);
			Util.SetInputType(this.txtPopulationBracket_1, ControlType.IntegerBox, 0, null, true, false);
			Util.SetInputType(this.txtPopulationBracket_2, ControlType.IntegerBox, 0, null, true, false);
			Util.SetInputType(this.txtPopulationBracket_3, ControlType.IntegerBox, 0, null, true, false);
			Util.SetInputType(this.txtPopulationBracket_4, ControlType.IntegerBox, 0, null, true, false);
			Util.SetInputType(this.txtPopulationBracket_5, ControlType.IntegerBox, 0, null, true, false);
			Util.SetInputType(this.txtValue_0, ControlType.DecimalBox, 0M, null, true, false);
			Util.SetInputType(this.txtValue_1, ControlType.DecimalBox, 0M, null, true, false);
			Util.SetInputType(this.txtValue_2, ControlType.DecimalBox, 0M, null, true, false);
			Util.SetInputType(this.txtValue_3, ControlType.DecimalBox, 0M, null, true, false);
		}

		protected override void Load_FormCustom()
		{
			// The spreadsheet must be loaded before the reads below. Cells B8 and C8 of the
			// "Case&Cen" sheet supply the text that replaces the "yyyy" placeholder set in the
			// designer.
			Spreadsheet.LoadSS(_colMain, null, false);
			string year = Spreadsheet.Instance["Case&Cen", "B8"];
			this.lblYear0.Text = this.lblYear0.Text.Replace("yyyy", year);
			year = Spreadsheet.Instance["Case&Cen", "C8"];
			this.lblYear1.Text = this.lblYear1.Text.Replace("yyyy", year);

			// Runs of two or more spaces collapse to one, so a double space becomes a single
			// space; the line break in the heading is left as it is.
			System.Text.RegularExpressions.Regex replacer = new System.Text.RegularExpressions.Regex("[ ]{2,}");
			string newDesc0 = replacer.Replace(this.lblYear0.Text, " ");
			string newDesc1 = replacer.Replace(this.lblYear1.Text, " ");

			// Each box gains an "A=" entry holding its column's cleaned heading: newDesc0 for
			// even-suffixed boxes, newDesc1 for odd ones.
			this.txtPopulation_0.Tag += "A=" + newDesc0 + ";";
			this.txtPopulationBracket_0.Tag += "A=" + newDesc0 + ";";
			this.txtPopulationBracket_2.Tag += "A=" + newDesc0 + ";";
			this.txtPopulationBracket_4.Tag += "A=" + newDesc0 + ";";
			this.txtValue_0.Tag += "A=" + newDesc0 + ";";
			this.txtValue_2.Tag += "A=" + newDesc0 + ";";

			this.txtPopulation_1.Tag += "A=" + newDesc1 + ";";
			this.txtPopulationBracket_1.Tag += "A=" + newDesc1 + ";";
			this.txtPopulationBracket_3.Tag += "A=" + newDesc1 + ";";
			this.txtPopulationBracket_5.Tag += "A=" + newDesc1 + ";";
			this.txtValue_1.Tag += "A=" + newDesc1 + ";";
			this.txtValue_3.Tag += "A=" + newDesc1 + ";";
		}

		protected override bool AreRequiredFieldsFilledCustom()
		{
			bool retVal = true;
			// Dropping the last character removes the label's trailing colon, so "Population:"
			// gives the message Must be less than "Population".
			string msgPopulation = "Must be less than \"" + this.lblPopulation.Text.Substring(0, this.lblPopulation.Text.Length - 1) + "\"";
			string msgGt18 = "Must be less than \"" + this.lblGt18.Text.Substring(0, this.lblGt18.Text.Length - 1) + "\"";

			// The else-if chain stops at the first failed rule, so at most one box is flagged per
			// call. Because each test uses >=, equal values also fail: a population of 500 with
			// 500 persons aged 18 and above is rejected. The 65-and-above count is compared with
			// the 18-and-above count, and the others with total population.
			if (Decimal.Parse(this.txtPopulationBracket_0.Text) >= Decimal.Parse(this.txtPopulation_0.Text))
			{
				retVal = false;
				Util.ErrorControlWithMessage(this.txtPopulationBracket_0, msgPopulation, null);
			}
			else if (Decimal.Parse(this.txtPopulationBracket_2.Text) >= Decimal.Parse(this.txtPopulationBracket_0.Text))
			{
				retVal = false;
				Util.ErrorControlWithMessage(this.txtPopulationBracket_2, msgGt18, null);
			}
			else if (Decimal.Parse(this.txtPopulationBracket_4.Text) >= Decimal.Parse(this.txtPopulation_0.Text))
			{
				retVal = false;
				Util.ErrorControlWithMessage(this.txtPopulationBracket_4, msgPopulation, null);
			}
			else if (Decimal.Parse(this.txtPopulationBracket_1.Text) >= Decimal.Parse(this.txtPopulation_1.Text))
			{
				// The second-year checks start here and run only when every first-year check
				// passes.
				retVal = false;
				Util.ErrorControlWithMessage(this.txtPopulationBracket_1, msgPopulation, null);
			}
			else if (Decimal.Parse(this.txtPopulationBracket_3.Text) >= Decimal.Parse(this.txtPopulationBracket_1.Text))
			{
				retVal = false;
				Util.ErrorControlWithMessage(this.txtPopulationBracket_3, msgGt18, null);
			}
			else if (Decimal.Parse(this.txtPopulationBracket_5.Text) >= Decimal.Parse(this.txtPopulation_1.Text))
			{
				retVal = false;
				Util.ErrorControlWithMessage(this.txtPopulationBracket_5, msgPopulation, null);
			}

			return retVal;
		}
	}
}
