/*
 * Describes a machine configuration as a mutable value struct: model strings plus housing and
 * element counts for each of three stages in two passes.
 */
namespace AppUI
{
    public struct ROMachineMaster
    {
        public string MachineModel;
        public float ApproxPremFlow;
        public string CartrigeFilterModel;
        public int CartrigeFilterNumber;
        public int ElementNumber;
        public int CF_Id;
        public int NumberPasses;
        /// <summary>
        /// Stage fields are independent, and an unset stage stays zero by default.
        /// </summary>
        public int Pass1HousingStage1;
        public int Pass1HousingStage2;
        public int Pass1HousingStage3;
        public int Pass1ElementStage1;
        public int Pass1ElementStage2;
        public int Pass1ElementStage3;
        public string Pass1ElementModel;
        public float RecirculationflowRate;
        /// <summary>
        /// Pass 2 mirrors the Pass 1 layout; NumberPasses is a plain field, and nothing here ties
        /// it to which pass fields are filled.
        /// </summary>
        public int Pass2HousingStage1;
        public int Pass2HousingStage2;
        public int Pass2HousingStage3;
        public int Pass2ElementStage1;
        public int Pass2ElementStage2;
        public int Pass2ElementStage3;
        public string Pass2ElementModel;
        public float RecirculateConcRO2toRO1;
        public string ERD_PX;
        public string ERD_WE;
        public string ERD_Turbo_Charger;
    }
}
