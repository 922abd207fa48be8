// Stand-in for the host lab program's library CalculationLib: only the members the plug-ins use.
using System.Collections.Generic;

namespace CalculationLib.MatrixAutoFill
{
    /// <summary>
    /// An analysis plug-in that the host loads to fill in one sample's result from its readings.
    /// </summary>
    public interface IMatrixAutoFill
    {
        bool IsForEnumTest { get; }

        /// <summary>
        /// The result values that MakeValue can give.
        /// </summary>
        List<string> NeedValues { get; }

        ResultValue MakeValue(List<SourceValue> sourceValues, long idTest);
    }
}
