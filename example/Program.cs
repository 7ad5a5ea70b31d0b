/*
 * Command-line example that registers the licence key given first, then parses the single full
 * name after --parse or extracts names from all remaining arguments joined with spaces, and prints
 * one tab-separated line per name.
 */
using System;
using Polar.NameExplorer;

// Usage: <licence key> <text>  or  <licence key> --parse "<full name>"
if (args.Length < 2)
{
    Console.WriteLine("Usage: dotnet run --project example -- <licence key> <text>");
    Console.WriteLine("       dotnet run --project example -- <licence key> --parse \"<full name>\"");
    return 1;
}

try
{
    Licenser.RegisterLicense(args[0]);

    var analytics = new Analytics();
    // Example: "--parse" with nothing after it is not a parse request, so the text "--parse"
    // itself goes to extraction.
    var result = args[1] == "--parse" && args.Length > 2
        ? analytics.ParseName(args[2])
        : analytics.ExtractNames(string.Join(" ", args, 1, args.Length - 1));

    foreach (var name in result.ParseNames)
    {
        Console.WriteLine($"{name.Begin}-{name.End}\ttitle: {name.Title}\tfirst: {name.FirstName}\tlast: {name.LastName}\tqualifier: {name.Qualifier}\tgender: {name.GenderData?.Gender}\tpoints: {name.PointScoreNameData?.TotalNamePoints}");
    }
    return 0;
}
catch (ApplicationException e)
{
    Console.WriteLine(e.Message);
    return 1;
}
