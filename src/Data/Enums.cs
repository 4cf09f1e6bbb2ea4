namespace AppUI.Data
{
	/// <summary>
	/// Feed sources, analyzer streams and element types under the names the error checks use.
	/// </summary>
	public static class Enums
	{
		/// <summary>IDs of MasterData.FeedSource.</summary>
		public enum FeedSourceEnum { RO_Permeate = 1 }

		public enum StreamEnum { RO1_BlendFeed = StreamsHelper.STRM_FEED_BYPASS, RO_PreAcid = StreamsHelper.STRM_PREDOSED_FEED, RO_Feed = StreamsHelper.STRM_1ST_PASS_FEED }

		/// <summary>The nType codes of the membtypes table.</summary>
		public enum ElementType { BW30, BW30LE, XT, XC, AD, HR }
	}
}
