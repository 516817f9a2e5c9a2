using System;

namespace eXport.Structure
{
    /// <summary>
    /// container for the MPO-LP (MPO light source / power meter over ZALRONEX.MPO) test result
    /// definitions
    /// </summary>
    public class MPOLPStructure
    {
        /// <summary>
        /// One wavelength's per-channel values (in 0.01 dB / dBm) and results.
        /// </summary>
        public struct MpolpWavelengthResult
        {
            public short Wavelength;
            public short LossLimit;
            public short[] power;
            public short[] loss;
            public short[] margin;
            public CommonStructure.ResultType[] result;
        }

        /// <summary>
        /// MpolpTestResult Structure
        /// This structure stores an MPO-LP test result at up to two wavelengths.
        /// </summary>
        public struct MpolpTestResult
        {
            public MPOStructure.MpoTestSettings MpoTestInfo;
            public CommonStructure.ResultType overallResult;
            public MpolpWavelengthResult wavelength_W1;
            public MpolpWavelengthResult wavelength_W2;
            public short[] ConnectionMap;
            public short[] ReferenceMap;
            public CommonStructure.ResultType[] connectMapResult;
            public string ConnectionMethod;
            public string ReferenceMethod;
            public string ReferenceScheme;
            public string Expected_Polarity;
            public string Connector_Grade;
            public string Length_Result;
            public string setRefDate;
            public int length;
            public int lengthlimit;
            public int PropDelay;
            public float fRefractiveIndex;
            public float? Fiber_Loss_W1;
            public float? Fiber_Loss_W2;
            public float? MPO_Loss_per_Connections;
            public float? MPO_Loss_per_Splices;
            public short? MPO_No_of_Connections;
            public short? MPO_No_of_Splices;
        }
    }
}
