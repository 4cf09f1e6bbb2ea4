/*
 * Builds the project DataSet from the string table Schema instead of from an XSD. The constructor
 * walks Schema in order, parsing each column spec into a typed column with an optional default and
 * primary-key flag. Streams and StreamsComposition are created as the nested subclasses, and the
 * rest as plain DataTables. The typed accessors and the FindBy helpers depend on those subclasses
 * and on each table's key column order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace AppUI.Data.Base
{
    /// <summary>
    /// The project DataSet. A .win file is its XML, written without a schema, so this schema is
    /// what a file is read against: tables and columns it does not name are dropped on load.
    /// </summary>
    internal class WinflowsDataBase : DataSet
    {
        // One entry per table: its name, then its columns in order as name:type. A type ending in
        // * marks a primary key column, and =value gives a default. Column order counts, because
        // many rows are added and read by position.
        private static readonly string[,] Schema =
        {
            { "FlowSheet", "ID:int*, issinglestage:bool, isTwoPass:bool, isTwoStage:bool, isThreePass:bool, isThreePassInter:bool, " +
                "isFeedPreDose:bool, isFeedAfterDose:bool, isInterDose:bool, isPreProductDose:bool, isProductDose:bool, " +
                "isFeedStripper:bool, isInterStripper:bool, isPreProductStripper:bool, isProductStripper:bool, isFeedByPass:bool, " +
                "isRecycle:bool, isInterPump:bool, isPreProductPump:bool, isProduct1Dose:bool, IsROPumpSpecified:bool, " +
                "isArgoFeed:bool, isArgoConc:bool, isEDI:bool, isFeedOK:bool, isFlowRateOK:bool, isArrayOK:bool, isERI:bool, " +
                "isTurbo:bool, TurboStage:int, isPelton:bool, isCF:bool, isPermeateRecycle:bool, isDAPC:bool" },
            { "FlowSpecification", "Product:float, Feed:float, Concentrate:float, Flow Spec:int, ByPass:float, isByPassPercent:bool, " +
                "Recycle:float, isRecyclePercent:bool, Recovery1:float, Recovery2:float, Recovery3:float, " +
                "Recycle2:float, Recycle3:float, Recycle4:float, Recycle5:float" },
            { "ROData", "pass:int*, Recovery:float, FluxDecline:float, SplitSpec:bool, SplitFlow:float, NumBanks:int=0, PermeateFlow:float, " +
                "FeedStreamID:int, PermStreamID:int=0, ConcStreamID:int=0, SplitProduct:float, ROMachine:string, Temperature:float" },
            { "ROElementData", "Pass:int*, stage:int*, Vessel:int=0, Element:int=0, ElementID:int=0, age:float, " +
                "FeedFlow:float, PermFlow:float, ConcFlow:float, FeedPress:float, PressureDrop:float, PressureBoost:float, " +
                "BackPressure:float, BoosterEff:float, ConcPress:float, AValueAPC:float, BValueAPC:float" },
            { "Dosing", "type:int*, ChemicalID:int, DosingOption:int, TargetPH:float, TotalHardness:float, TargetAlkalinity:float, " +
                "TargetLSI:float, AddedKGPCM:double, FlowRateKGPS:double" },
            // A converted project adds the stream alone; its dose is the product dose, slot 2.
            { "DoseLocator", "StreamID:int, Product:int*=2" },
            { "Stripping", "type:int*, isCO2:bool, CO2Concentration:double, isH2S:bool, H2SConcentration:double, " +
                "isNH3:bool, NH3Concentration:double" },
            { "Pump", "type:int*, isAuto:bool, InletPress:float, Efficiency:float, MotorEff:float, VFDEff:float, DischargePress:float" },
            { "Argo", "type:int*, AScalantIndex:int, MembraneType:string, AScalantName:string, BrinePPM:float, DosedPPM:float" },
            { "CF", "CFID:int, FilterDetail:string, DPDetail:string, FlowPerT:string" },
            { "EDI", "EDIID:int, UnitID:int, ParamType:int, ParamID:int, Parameter:string, Unit:string, Value:double" },
            { "EDILocator", "StreamID:int" },
            { "WorkExchanger", "WorkExchID:int, UnitID:int, ParamType:int, ParamID:int, Parameter:string, Unit:string, Value:double" },
            { "PressureExchanger", "PressExchID:int, UnitID:int, ParamType:int, ParamID:int, Parameter:string, Unit:string, Value:double" },
            { "PeltonWheel", "PeltonID:int, UnitID:int, ParamType:int, ParamID:int, Parameter:string, Unit:string, Value:double" },
            { "ERDLocator", "ERDType:int" },
            { "WaterAnalysis", "Temperature:float, pH:float, Alkalinity:float, Turbidity:float, SDI:float, Fouling:float, TDS:float, " +
                "Flow:float, Pressure:float, FeedSource:int, Flux:float, Recovery:float, SaltPassage:float" },
            { "WAComposition", "IonID:int, Ion:string, Polarity:string, Charge:double, Mass:double, " +
                "mg/l:double, meq/l:double, ppm as CaCO3:double, molal:double" },
            { "MFComposition", "IonID:int, Ion:string, Polarity:string, Charge:double, Mass:double, " +
                "mg/l_1:double, meq/l_1:double, ppm as CaCO3_1:double, molal_1:double, " +
                "mg/l_2:double, meq/l_2:double, ppm as CaCO3_2:double, molal_2:double, " +
                "mg/l_3:double, meq/l_3:double, ppm as CaCO3_3:double, molal_3:double, " +
                "mg/l_Total:double, meq/l_Total:double, ppm as CaCO3_Total:double, molal_Total:double" },
            { "MultipleFeed", "IonLibID1:int, IonLibID2:int, IonLibID3:int, Feed1:float, Feed2:float, Feed3:float, FeedTotal:float, " +
                "Alkalinity1:float, Alkalinity2:float, Alkalinity3:float, AlkalinityTotal:float, " +
                "Temperature1:float, Temperature2:float, Temperature3:float, TemperatureTotal:float, " +
                "pH1:float, pH2:float, pH3:float, pHTotal:float" },
            { "ProjectInfo", "ProjectName:string, Location:string, Engineer:string, EMail:string, Phone:string, Notes:string" },
            { "ProjectUnits", "PressUnit:int, TempUnit:int, FlowUnit:int, FluxUnit:int, PowerUnit:int" },
            { "CapexMemb", "id:int, ElementID:int, ElemCount:int, HousingCount:float, ElementCost:double, HousingCost:double, " +
                "MembLife:double, HousingLife:double" },
            { "CapexOthers", "id:int*, item:string, itemid:int, Cost:double, EquipmentCost:double, Misc:double, Name:string" },
            { "MixStreams", "StreamID:int" },
            { "Streams", "StreamID:int*, Temperature:float, SDI:float, Pressure:float, PH:float, Alkalinity:float, Flow:float" },
            { "StreamsComposition", "StreamID:int*, IonID:int*, molal:double" },
            { "Attachments", "Attachment:string" },
        };

        /// <summary>
        /// Maps the type names used in Schema to CLR types; float becomes Single. A name missing
        /// here makes the constructor throw KeyNotFoundException at that column.
        /// </summary>
        private static readonly Dictionary<string, Type> Types = new Dictionary<string, Type>
        {
            { "int", typeof(int) }, { "float", typeof(float) }, { "double", typeof(double) },
            { "bool", typeof(bool) }, { "string", typeof(string) },
        };

        public WinflowsDataBase()
        {
            // DataSetName and Namespace give the root element name and namespace of the XML this
            // DataSet writes and reads.
            DataSetName = "WinflowsDataBase";
            Namespace = "http://tempuri.org/WinflowsDataBase.xsd";
            for (int t = 0; t < Schema.GetLength(0); t++)
            {
                // Only these two tables get subclasses, so the casts in the Streams and
                // StreamsComposition accessors succeed; any other table would fail that cast.
                DataTable table = Schema[t, 0] == "Streams" ? new StreamsDataTable()
                    : Schema[t, 0] == "StreamsComposition" ? new StreamsCompositionDataTable() : new DataTable();
                table.TableName = Schema[t, 0];
                // Key columns are collected in schema order, so composite keys follow it.
                // ROElementData is keyed (Pass, stage) and StreamsComposition is keyed (StreamID,
                // IonID).
                List<DataColumn> key = new List<DataColumn>();
                // Specs are split on commas, so a column name cannot hold a comma; spaces and
                // slashes, as in "Flow Spec" or "mg/l", survive because Trim only strips the ends.
                foreach (string spec in Schema[t, 1].Split(','))
                {
                    string[] nameType = spec.Trim().Split(':');
                    // The key mark must come before any default. For "Product:int*=2" this gives
                    // ["int*", "2"]: the type is int, the default is 2, and the column is a key.
                    string[] typeDefault = nameType[1].Split('=');
                    // TrimEnd strips the key mark before the type lookup, so "int*" resolves to
                    // int.
                    DataColumn column = table.Columns.Add(nameType[0], Types[typeDefault[0].TrimEnd('*')]);
                    // Columns without a default start as DBNull on new rows.
                    if (typeDefault.Length > 1)
                        column.DefaultValue = Convert.ChangeType(typeDefault[1], column.DataType, CultureInfo.InvariantCulture);
                    // The mark is tested on the untrimmed type text, which is why it is kept in
                    // typeDefault[0].
                    if (typeDefault[0].EndsWith("*"))
                        key.Add(column);
                }
                // A table with no starred column gets an empty key, and Rows.Find on it throws
                // MissingPrimaryKeyException.
                table.PrimaryKey = key.ToArray();
                // Tables are added in Schema order.
                Tables.Add(table);
            }
        }

        /// <summary>
        /// The cast holds only because the constructor built this table as StreamsDataTable.
        /// </summary>
        public StreamsDataTable Streams => (StreamsDataTable)Tables["Streams"];
        public StreamsCompositionDataTable StreamsComposition => (StreamsCompositionDataTable)Tables["StreamsComposition"];
        public DataTable CapexMemb => Tables["CapexMemb"];
        public DataTable CapexOthers => Tables["CapexOthers"];
        public DataTable CF => Tables["CF"];

        internal class StreamsDataTable : DataTable
        {
            /// <summary>
            /// Looks up the row by the single StreamID key and returns null when no stream has that
            /// ID.
            /// </summary>
            public DataRow FindByStreamID(int StreamID) => Rows.Find(StreamID);
        }

        internal class StreamsCompositionDataTable : DataTable
        {
            /// <summary>
            /// Key values must be given in key column order, StreamID then IonID. The result is
            /// null when the pair is absent.
            /// </summary>
            public StreamsCompositionRow FindByStreamIDIonID(int StreamID, int IonID) =>
                (StreamsCompositionRow)Rows.Find(new object[] { StreamID, IonID });

            /// <summary>
            /// Together with NewRowFromBuilder, this makes every row the table creates a
            /// StreamsCompositionRow, so the cast in FindByStreamIDIonID holds.
            /// </summary>
            protected override Type GetRowType() => typeof(StreamsCompositionRow);

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new StreamsCompositionRow(builder);
        }

        internal class StreamsCompositionRow : DataRow
        {
            internal StreamsCompositionRow(DataRowBuilder builder) : base(builder) { }

            public double molal
            {
                // The getter unboxes directly, so reading a row whose molal is still DBNull throws
                // InvalidCastException.
                get => (double)this["molal"];
                set => this["molal"] = value;
            }
        }
    }
}
