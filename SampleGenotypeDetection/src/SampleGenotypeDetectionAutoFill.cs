/*
 * Reduces a list of source values to one enum-style matrix result: the entry detected for the
 * requested test decides Positive or Negative, and any entry flagged IsVKO that is not over
 * threshold marks the result for checking.
 */
using System.Collections.Generic;
using CalculationLib;
using CalculationLib.MatrixAutoFill;

namespace SampleGenotypeDetection
{
    public class SampleGenotypeDetectionAutoFill : IMatrixAutoFill
    {
        const string E_ValueNegative = "Negative";
        const string E_ValuePositive = "Positive";
        const string E_ValueFailure = "Failure";

        public bool IsForEnumTest
        {
            get { return true; }
        }

        public List<string> NeedValues
        {
            get
            {
                List<string> result = new List<string>();
                result.Add(E_ValueNegative);
                result.Add(E_ValuePositive);
                result.Add(E_ValueFailure);
                return result;
            }
        }

        public ResultValue MakeValue(List<SourceValue> sourceValues, long idTest)
        {
            // Stays empty when no usable entry detects idTest; if several do, the last one wins.
            string matrixValue = "";
            string message = "";
            string messageRu = "";
            E_ResultCorrectnessType correctnessType = E_ResultCorrectnessType.Accepted;
            foreach (SourceValue sourceValue in sourceValues)
            {
                // Entries lacking a mix name, channel name or Value are skipped entirely,
                // including for the IsVKO check.
                if (!string.IsNullOrEmpty(sourceValue.MixName) && !string.IsNullOrEmpty(sourceValue.ChannelName) && sourceValue.Value != null)
                {
                    if (sourceValue.IdTestDetecting == idTest)
                        if (sourceValue.Value.Value == ThreasholdResultValue.Over)
                            matrixValue = E_ValuePositive;
                        else
                            matrixValue = E_ValueNegative;
                    // Checked independently of the idTest match, and once Checking is set no later
                    // entry restores Accepted.
                    if (sourceValue.IsVKO)
                        if (sourceValue.Value.Value != ThreasholdResultValue.Over)
                        {
                            correctnessType = E_ResultCorrectnessType.Checking;
                            message = "VKO failure";
                            messageRu = "Сбой ВКО";
                        }
                }
            }
            return new ResultValue(matrixValue, null, correctnessType, message, messageRu);
        }
    }
}
