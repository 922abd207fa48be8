using System.Collections.Generic;
using CalculationLib.MatrixAutoFill;
using CalculationLib;

namespace KPlusOne
{
    /// <summary>
    /// Для теста на злаках в ИФА
    /// Класс производит вычисление скринингового внутрипланшетного контроля nk+, для формирования значения результата анализа для переменной на основе значений других переменных.
    /// В качестве аргументов передаем массив значений переменных, из которого принимаем интересующие нас значения для расчетов, 
    /// в качестве возвращаемого параметра воозвращаем ResultValue как результат расчета
    /// </summary>
    public class KPlusOneAutoFill : IMatrixAutoFill
    {
        /// <summary>
        /// Returned as the result value and listed in NeedValues, so both must match.
        /// </summary>
        private const string E_ValueFail = "Failure";
        private const string E_ValueOk = "Ok";

        #region IMatrixAutoFill Members

        public bool IsForEnumTest
        {
            get { return true; }
        }

        /// <summary>
        /// The two result strings this enum test can produce, in the order Failure, Ok.
        /// </summary>
        public List<string> NeedValues
        {
            get
            {
                List<string> ret = new List<string>();
                ret.Add(E_ValueFail);
                ret.Add(E_ValueOk);
                return ret;
            }
        }

        public ResultValue MakeValue(List<SourceValue> sourceValues, long idTest)
        {
            string result = E_ValueOk;
            string message = "";
            string messageRus = "";
            E_ResultCorrectnessType correctnessType = E_ResultCorrectnessType.OK;

            // Fails only on a reading that has a mix name, a channel name and a value, where that
            // value is not Positive. Entries missing any of these are skipped, so an empty list or
            // one with no such reading yields Ok.
            foreach (SourceValue item in sourceValues)
                if (!string.IsNullOrEmpty(item.MixName) && !string.IsNullOrEmpty(item.ChannelName) && item.Value.HasValue &&
                    (item.Value.Value != ThreasholdResultValue.Positive))
                {
                    result = E_ValueFail;
                    correctnessType = E_ResultCorrectnessType.Warning;
                    message = "K+ failure";
                    messageRus = "Сбой K+";
                    // The first non-positive reading settles the result, so later readings are not
                    // examined.
                    break;
                }

            return new ResultValue(result, null, correctnessType, message, messageRus);
        }

        #endregion
    }
}
