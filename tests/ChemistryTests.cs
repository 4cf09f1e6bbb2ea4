/*
 * Checks the chemistry helpers without a calculation. These are unit conversions to and from the
 * internal units, the charge balance done while speciating a water, and the B-value pH factor.
 * Internally, pressure 1 reads as 14.696 psi, 25 °C reads as 77 °F, and 3600 m³/h is flow 1.
 */
using System;
using System.Data;
using System.Linq;
using AppUI.Data;
using AppUI.Utility;
using Xunit;

public class ChemistryTests
{
	[Fact]
	public void UnitsConvertToAndFromTheInternalOnes()
	{
		Assert.Equal(14.696, UnitHelper.ToExtPres(1, UnitHelper.UNIT_PSI), 3);
		Assert.Equal(77, UnitHelper.ToExtTemp(25, UnitHelper.UNIT_DEGF), 3);
		Assert.Equal(1, UnitHelper.ToIntFlow(3600, UnitHelper.UNIT_CMH), 5);
		Assert.Equal(25, UnitHelper.ToIntTemp(UnitHelper.ToExtTemp(25, UnitHelper.UNIT_DEGF), UnitHelper.UNIT_DEGF), 4);
		Assert.Equal("C", UnitHelper.GetUnitName(UnitHelper.UNIT_TEMP, UnitHelper.UNIT_DEGC));
	}

	[Fact]
	public void SpeciationBalancesExcessCationsWithChloride()
	{
		DataTable water = new DAL().FillIonComposition(true, 0, 5);
		DataRow calcium = water.Select("IonID = 1")[0], chloride = water.Select("IonID = 12")[0];
		double chlorideBefore = Convert.ToDouble(chloride["mg/l"]);
		// Adding 200 mg/l calcium is about 200 / 20.04 ≈ 10 meq/l. The balancing chloride at 35.45
		// mg/meq adds about 354 mg/l, hence the check for more than 300.
		calcium["mg/l"] = Convert.ToDouble(calcium["mg/l"]) + 200;

		Utilities.CalculateMolalForIons(water, 25f, 7.5f, 262, false, 5, out _, out _, out _, out double tds);

		// Sums meq/l over the rows whose IonID passes the test.
		double Meq(Func<int, bool> ions) => water.Rows.Cast<DataRow>().Where(r => ions(Convert.ToInt32(r["IonID"]))).Sum(r => Convert.ToDouble(r["meq/l"]));
		Assert.True(Convert.ToDouble(chloride["mg/l"]) > chlorideBefore + 300);
		// IDs below 10 are the cations and 11 to 22 the anions. Their totals must agree to 2
		// decimals.
		Assert.Equal(Meq(id => id < 10), Meq(id => id > 10 && id < 23), 2);
		Assert.Equal(Utilities.CalculateTDS(water, 5), tds, 6);
	}

	[Fact]
	public void TheBValueFactorFollowsTheWatersPH()
	{
		Designs.New();
		Designs.Feed(Designs.BrackishWater, 25f, 6f);
		// 5.1 - 0.612 pH between pH 0 and 6.7, from the pH of the H+ activity.
		Assert.Equal(5.1 - 0.612 * 6, CalcsHelper.BValuePH(1, 0, WinflowsData.streams[0].Ions, 25f), 1);
	}
}
