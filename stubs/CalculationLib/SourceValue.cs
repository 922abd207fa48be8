// Stand-in for the host lab program's library CalculationLib: only the members the plug-ins use.
namespace CalculationLib
{
    /// <summary>
    /// One threshold reading of a sample, as the host hands it to a plug-in.
    /// </summary>
    public class SourceValue
    {
        public string MixName { get; set; }
        public string ChannelName { get; set; }
        public ThreasholdResultValue? Value { get; set; }
        public bool IsVKO { get; set; }
        public long IdTestDetecting { get; set; }
    }
}
