/*
 * Reduces a list of threshold results to one verdict for an enumerated test. The verdict is "Ok"
 * unless a source value that has both a mix name and a channel name reads positive, in which case
 * it is "Failure" and is flagged as an error. NeedValues lists the two strings that MakeValue can
 * return.
 */
using System;
using System.Collections.Generic;
using CalculationLib;
using CalculationLib.MatrixAutoFill;

namespace KMinusGenotypeDetection
{
    public class KMinusGenotypeDetectionAutFill : IMatrixAutoFill
    {
        private const string E_ValueFail = "Failure";
        private const string E_ValueOk = "Ok";

        public bool IsForEnumTest
        {
            get { return true; }
        }

        public List<string> NeedValues
        {
            get
            {
                List<string> result = new List<string>();
                result.Add(E_ValueOk);
                result.Add(E_ValueFail);
                return result;
            }
        }

        public ResultValue MakeValue(List<SourceValue> sourceValues, long idTest)
        {
            string val = E_ValueOk;
            var correctnessType = E_ResultCorrectnessType.Correct;
            string message = "";
            string messageRu = "";

            // The loop stops at the first qualifying positive. Entries that lack a mix name, a
            // channel name or a value are skipped, so an empty list yields Ok.
            foreach (var sourceValue in sourceValues)
            {
                if (!String.IsNullOrEmpty(sourceValue.MixName) && !String.IsNullOrEmpty(sourceValue.ChannelName) && sourceValue.Value != null)
                    if (sourceValue.Value.Value == ThreasholdResultValue.Positive)
                    {
                        val = E_ValueFail;
                        correctnessType = E_ResultCorrectnessType.Error;
                        message = "K- failure";
                        messageRu = "Сбой K-";
                        break;
                    }
            }

            return new ResultValue(val, null, correctnessType, message, messageRu);
        }
    }
}
