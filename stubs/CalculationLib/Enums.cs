// Stand-in for the host lab program's library CalculationLib: only the members the plug-ins use.
namespace CalculationLib
{
    /// <summary>
    /// A channel's reading against its threshold.
    /// </summary>
    public enum ThreasholdResultValue
    {
        Negative,
        Positive,
        Over
    }

    /// <summary>
    /// How far the host may trust a result.
    /// </summary>
    public enum E_ResultCorrectnessType
    {
        Undefined,
        Correct,
        OK,
        Accepted,
        Warning,
        Checking,
        NotFullCorrect,
        Error
    }
}
