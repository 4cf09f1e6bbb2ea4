using System.Data;

namespace AppUI.Data
{
    /// <summary>
    /// The open project: its tables, all held by the one DataSet that is saved as the .win file,
    /// and the streams the calculation works on.
    /// </summary>
    internal static class WinflowsData
    {
        // Created here rather than by the flowsheet, because UnitHelper's static constructor
        // reads ProjectUnits and may run first. Each table below is this DataSet's own table.
        public static readonly Base.WinflowsDataBase WinflowsDataBase = new Base.WinflowsDataBase();

        // Allocated by the flowsheet on load (63 streams of 34 ions) and set to null on close.
        public static StreamType[] streams;

        public static DataTable Argo => WinflowsDataBase.Tables["Argo"];
        public static DataTable Attachments => WinflowsDataBase.Tables["Attachments"];
        public static DataTable CapexMemb => WinflowsDataBase.Tables["CapexMemb"];
        public static DataTable CapexOthers => WinflowsDataBase.Tables["CapexOthers"];
        public static DataTable CF => WinflowsDataBase.Tables["CF"];
        public static DataTable DoseLocator => WinflowsDataBase.Tables["DoseLocator"];
        public static DataTable Dosing => WinflowsDataBase.Tables["Dosing"];
        public static DataTable EDI => WinflowsDataBase.Tables["EDI"];
        public static DataTable EDILocator => WinflowsDataBase.Tables["EDILocator"];
        public static DataTable ERDLocator => WinflowsDataBase.Tables["ERDLocator"];
        public static DataTable FlowSheet => WinflowsDataBase.Tables["FlowSheet"];
        public static DataTable FlowSpecification => WinflowsDataBase.Tables["FlowSpecification"];
        public static DataTable MFComposition => WinflowsDataBase.Tables["MFComposition"];
        public static DataTable MixStreams => WinflowsDataBase.Tables["MixStreams"];
        public static DataTable MultipleFeed => WinflowsDataBase.Tables["MultipleFeed"];
        public static DataTable PeltonWheel => WinflowsDataBase.Tables["PeltonWheel"];
        public static DataTable PressureExchanger => WinflowsDataBase.Tables["PressureExchanger"];
        public static DataTable ProjectInfo => WinflowsDataBase.Tables["ProjectInfo"];
        public static DataTable ProjectUnits => WinflowsDataBase.Tables["ProjectUnits"];
        public static DataTable Pump => WinflowsDataBase.Tables["Pump"];
        public static DataTable ROData => WinflowsDataBase.Tables["ROData"];
        public static DataTable ROElementData => WinflowsDataBase.Tables["ROElementData"];
        public static DataTable Stripping => WinflowsDataBase.Tables["Stripping"];
        public static DataTable WAComposition => WinflowsDataBase.Tables["WAComposition"];
        public static DataTable WaterAnalysis => WinflowsDataBase.Tables["WaterAnalysis"];
        public static DataTable WorkExchanger => WinflowsDataBase.Tables["WorkExchanger"];
    }
}
