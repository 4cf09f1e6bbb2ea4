namespace AppUI.Data
{
    /// <summary>
    /// One process stream of the flowsheet: flow, conditions and the ion concentrations (molal);
    /// Ions[i] holds ion ID i + 1.
    /// </summary>
    internal struct StreamType
    {
        public float Flow;
        public float Temperature;
        public float PH;
        public float Pressure;
        public float SDI;
        public double Alkalinity;
        public double[] Ions;
        public string Name;

        public StreamType(int ionCount)
        {
            Flow = 0;
            Temperature = 0;
            PH = 0;
            Pressure = 0;
            SDI = 0;
            Alkalinity = 0;
            Ions = new double[ionCount];
            Name = string.Empty;
        }
    }
}
