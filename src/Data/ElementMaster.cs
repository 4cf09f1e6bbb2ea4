/*
 * Holds one element's parameters as a plain mutable value struct with public fields and no
 * behavior, so assignment copies every field and a default instance has all numbers zero.
 */
using System;

namespace AppUI.Data
{
    public struct ElementMaster
    {
        public int elementNumber;
        public float Area;
        public float Diameter;
        public float CrossSectionalArea;
        public float AValue;
        public float BValue;
        public float SherwoodA;
        public float SherwoodB;
        public float DPCoefficient;
        public float ReDPExp;
        public float TempeCoefAbove25;
        public float TempeCoefBelow25;
        public int Type;
        public float StandardIS;
        public float CompactionSlope;
        public float A_PCoef;
        public float aPCoefBreak;
        /// <summary>
        /// The only reference-typed field, so it stays null in a default instance even when the
        /// numeric fields are filled.
        /// </summary>
        public string model;
        public float elementLength;
        public float maxTemperature; 
        public float maxPressure; 
        public float maxVesselDP; 
        public float maxDP;
        public float NANO_0;
    }
}
