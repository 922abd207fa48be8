using System;
using System.Collections.Generic;
using CalculationLib;
using CalculationLib.MatrixAutoFill;

namespace BMinusGenotypeDetectionOne
{
    /// <summary>
    /// Детекция комбинации алелей: B- анализ
    /// </summary>
    public class BMinusGenotypeDetectionOne : IMatrixAutoFill
    {
        private const String E_ValueFail = "Failure";
        private const String E_ValueOk = "Ok";

        /// <summary>
        /// Используется ли в тестах для перебора значений для каждого enum
        /// </summary>
        public bool IsForEnumTest
        {
            get { return true; }
        }

        /// <summary>
        /// Возвращает множество названий значений, которые может определить анализ. Обязательно для анализов, вычисляющих стандартный тип
        /// </summary>
        public List<string> NeedValues
        {
            get
            {
                // A new list is built on every get, so a caller changing it does not affect later
                // reads.
                List<String> values = new List<string>();

                values.Add(E_ValueFail);
                values.Add(E_ValueOk);

                return values;
            }
        }

        /// <summary>
        /// Вычисляет исходное значение. Обязательно для анализов, вычисляющих стандартный тип
        /// </summary>
        /// <param name="sourceValues">Исходные данные в формате, указанном в свойстве needValues</param>
        /// <param name="idTest">Тестируемая проба</param>
        /// <returns>Исходное значение, из которого будут получены конечные значения в текстовоом виде и в matrix-код</returns>
        public ResultValue MakeValue(List<SourceValue> sourceValues, Int64 idTest)
        {
            String value = E_ValueOk;
            // Stays Undefined on success, and only a failure sets a correctness type.
            E_ResultCorrectnessType resultCorrectnessType = E_ResultCorrectnessType.Undefined;
            Boolean isVKOFail = false;
            String errorString = "";
            String errorStringRu = "";
            foreach (SourceValue sv in sourceValues)
            {
                // Entries missing a mix name, a channel name or a value are skipped. If every
                // entry is skipped, or the list is empty, the result stays "Ok" with correctness
                // Undefined.
                if (!String.IsNullOrEmpty(sv.MixName) && !String.IsNullOrEmpty(sv.ChannelName) && sv.Value != null)
                {
                    if (sv.IsVKO)
                    {
                        // One control channel that is not Positive is enough to fail the whole
                        // sample. This is only recorded here and applied after the loop.
                        if (sv.Value.Value != ThreasholdResultValue.Positive)
                        {
                            isVKOFail = true;
                        }
                    }
                    else
                    {
                        // Any reading other than Negative fails the test, not only Positive.
                        // Several failing channels give the same single message.
                        if (sv.Value.Value != ThreasholdResultValue.Negative)
                        {
                            value = E_ValueFail;
                            resultCorrectnessType = E_ResultCorrectnessType.NotFullCorrect;
                            errorString = "B- failure";
                            errorStringRu = "Сбой B-";
                        }
                    }
                }
            }
            // Runs after the loop so a control failure overrides any test-channel failure. Both
            // message pairs are rewritten, so only the control messages reach the result.
            if (isVKOFail)
            {
                value = E_ValueFail;
                resultCorrectnessType = E_ResultCorrectnessType.NotFullCorrect;
                errorString = "VKO failure";
                errorStringRu = "Сбой ВКО";
            }
            return new ResultValue(value, null, resultCorrectnessType, errorString, errorStringRu);
        }
    }
}
