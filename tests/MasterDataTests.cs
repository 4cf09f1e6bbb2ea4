using AppUI.Data;
using Xunit;

public class MasterDataTests
{
	[Fact]
	public void LoadsFromTheDatabase()
	{
		Assert.Equal(23, MasterData.Ions.Rows.Count);
		Assert.Equal("C", UnitHelper.GetUnitName(1, 2));
	}
}
