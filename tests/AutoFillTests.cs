/*
 * Drives four plug-ins through MakeValue, always with idTest 1, and compares value, correctness
 * type and both messages in one tuple assertion. Row builds a non-VKO reading of test 1 by
 * default, and RunJob also demands that the value appear in NeedValues. The facts pin one failure
 * per plug-in plus the control rules. The theory checks that incomplete or other-test rows leave
 * each plug-in's starting result.
 */
using System.Collections.Generic;
using CalculationLib;
using CalculationLib.MatrixAutoFill;
using Xunit;
using BMinus = BMinusGenotypeDetectionOne.BMinusGenotypeDetectionOne;
using KMinus = KMinusGenotypeDetection.KMinusGenotypeDetectionAutFill;
using KPlus = KPlusOne.KPlusOneAutoFill;
using Sample = SampleGenotypeDetection.SampleGenotypeDetectionAutoFill;
using T = CalculationLib.ThreasholdResultValue;
using C = CalculationLib.E_ResultCorrectnessType;

public class AutoFillTests
{
    static SourceValue Row(string mix, string channel, T? value, bool vko = false, long idTest = 1) =>
        new SourceValue { MixName = mix, ChannelName = channel, Value = value, IsVKO = vko, IdTestDetecting = idTest };

    static void Check(ResultValue result, string value, C type, string message = "", string messageRu = "") =>
        Assert.Equal((value, type, message, messageRu), (result.Value, result.CorrectnessType, result.Message, result.MessageRu));

    static ResultValue Run(IMatrixAutoFill plugin, params SourceValue[] rows) => plugin.MakeValue(new List<SourceValue>(rows), 1);

    // A job's result is also one of the values the plug-in says it can give.
    static ResultValue RunJob(IMatrixAutoFill plugin, params SourceValue[] rows)
    {
        var result = Run(plugin, rows);
        Assert.Contains(result.Value, plugin.NeedValues);
        return result;
    }

    // One test a job.

    [Fact]
    public void BMinusFailsOnATestChannelThatIsNotNegative()
    {
        Check(RunJob(new BMinus(), Row("Mix1", "FAM", T.Over), Row("Mix1", "HEX", T.Positive, vko: true)),
            "Failure", C.NotFullCorrect, "B- failure", "Сбой B-");
    }

    [Fact]
    public void KMinusFailsOnAPositiveReading()
    {
        Check(RunJob(new KMinus(), Row("Mix1", "FAM", T.Negative), Row("Mix1", "HEX", T.Positive)),
            "Failure", C.Error, "K- failure", "Сбой K-");
    }

    [Fact]
    public void KPlusFailsOnAReadingThatIsNotPositive()
    {
        Check(RunJob(new KPlus(), Row("Mix1", "FAM", T.Positive), Row("Mix1", "HEX", T.Over)),
            "Failure", C.Warning, "K+ failure", "Сбой K+");
    }

    [Fact]
    public void SampleIsPositiveWhenItsTestRowIsOver()
    {
        // The control row has idTest 2, unlike the run's 1, yet it is still judged. An Over
        // control keeps Sample Accepted, while a Positive control drops it to Checking.
        Check(RunJob(new Sample(), Row("Mix1", "FAM", T.Over), Row("Mix1", "HEX", T.Over, vko: true, idTest: 2)),
            "Positive", C.Accepted);
    }

    // The rules those results rest on.

    [Fact]
    public void BMinusControlFailureOverridesATestChannelFailure()
    {
        // Both checks fail here: FAM is Positive, not Negative, and the control row is Over. The
        // reported message is the VKO one.
        Check(Run(new BMinus(), Row("Mix1", "FAM", T.Positive), Row("Mix1", "HEX", T.Over, vko: true)),
            "Failure", C.NotFullCorrect, "VKO failure", "Сбой ВКО");
    }

    [Fact]
    public void SampleIsNegativeWhenItsTestRowIsNotOver()
    {
        Check(Run(new Sample(), Row("Mix1", "FAM", T.Positive)), "Negative", C.Accepted);
    }

    [Fact]
    public void SampleNeedsCheckingWhenAControlRowIsNotOver()
    {
        Check(Run(new Sample(), Row("Mix1", "FAM", T.Over), Row("Mix1", "HEX", T.Positive, vko: true, idTest: 2)),
            "Positive", C.Checking, "VKO failure", "Сбой ВКО");
    }

    // Per plug-in: a reading that would change the result, one that leaves it as it starts, and
    // that starting result. The clean row belongs to another test, so the sample's value stays empty.
    public static TheoryData<IMatrixAutoFill, T, T, string, C> Parts => new()
    {
        { new BMinus(), T.Positive, T.Negative, "Ok", C.Undefined },
        { new KMinus(), T.Positive, T.Over, "Ok", C.Correct },
        { new KPlus(), T.Negative, T.Positive, "Ok", C.OK },
        { new Sample(), T.Over, T.Over, "", C.Accepted },
    };

    /// <summary>
    /// For Sample, trigger and clean are both Over. The clean row still changes nothing because its
    /// test id is 2, so the expected value stays empty.
    /// </summary>
    [Theory]
    [MemberData(nameof(Parts))]
    public void CleanOrIncompleteRowsLeaveTheStartingResult(IMatrixAutoFill plugin, T trigger, T clean, string value, C type)
    {
        // Each row runs alone: a clean reading of another test, a trigger with no mix, a trigger
        // with an empty channel, and a reading with no value.
        foreach (var row in new[] { Row("Mix1", "FAM", clean, idTest: 2), Row(null, "FAM", trigger), Row("Mix1", "", trigger), Row("Mix1", "FAM", null) })
            Check(Run(plugin, row), value, type);
    }
}
