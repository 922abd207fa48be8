// Stand-in for the host lab program's library CalculationLib: only the members the plug-ins use.
namespace CalculationLib
{
    /// <summary>
    /// The result a plug-in computes for one sample, as the host reads it back.
    /// </summary>
    public class ResultValue
    {
        /// <param name="numericValue">Every plug-in passes null; nothing here reads it.</param>
        public ResultValue(string value, double? numericValue, E_ResultCorrectnessType correctnessType, string message, string messageRu)
        {
            Value = value;
            CorrectnessType = correctnessType;
            Message = message;
            MessageRu = messageRu;
        }

        public string Value { get; }
        public E_ResultCorrectnessType CorrectnessType { get; }
        public string Message { get; }
        public string MessageRu { get; }
    }
}
