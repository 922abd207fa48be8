// Does the host lab program's part: loads a plug-in, feeds it one sample's readings from a file
// (MixName;ChannelName;Value;IsVKO;IdTestDetecting a line) and prints what it computed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using CalculationLib;
using CalculationLib.MatrixAutoFill;

// Checks for three arguments and then loads the first concrete IMatrixAutoFill type from the given
// assembly. It prints that type's IsForEnumTest and NeedValues, turns each non-blank file line
// into a SourceValue, and passes the list with the parsed idTest to MakeValue. Finally it prints
// the four result fields.
if (args.Length != 3)
{
    Console.Error.WriteLine("usage: Example <plug-in .dll> <readings file> <idTest>");
    return 1;
}
Console.OutputEncoding = Encoding.UTF8;

// First throws InvalidOperationException when no non-abstract implementer exists, and
// CreateInstance needs a public parameterless constructor.
Type type = Assembly.LoadFrom(Path.GetFullPath(args[0])).GetTypes()
    .First(t => typeof(IMatrixAutoFill).IsAssignableFrom(t) && !t.IsAbstract);
var plugin = (IMatrixAutoFill)Activator.CreateInstance(type);
Console.WriteLine($"IsForEnumTest: {plugin.IsForEnumTest}");
Console.WriteLine($"NeedValues: {string.Join(", ", plugin.NeedValues)}");

var readings = new List<SourceValue>();
foreach (string line in File.ReadLines(args[1]).Where(l => l.Trim() != ""))
{
    // An empty third field yields a null Value. Fewer than five fields, or bad enum, bool or
    // number text, throws.
    string[] f = line.Split(';');
    readings.Add(new SourceValue
    {
        MixName = f[0],
        ChannelName = f[1],
        Value = f[2] == "" ? null : Enum.Parse<ThreasholdResultValue>(f[2]),
        IsVKO = bool.Parse(f[3]),
        IdTestDetecting = long.Parse(f[4])
    });
}

ResultValue result = plugin.MakeValue(readings, long.Parse(args[2]));
Console.WriteLine($"Value: {result.Value}");
Console.WriteLine($"CorrectnessType: {result.CorrectnessType}");
Console.WriteLine($"Message: {result.Message}");
Console.WriteLine($"MessageRu: {result.MessageRu}");
return 0;
