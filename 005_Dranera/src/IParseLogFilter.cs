/// <summary>
/// Decides whether a bug report may be queued for sending to Parse.
/// </summary>
public interface IParseLogFilter
{
    bool IsReportPasses(ParseLogWriter.ParseBugReport report);
}
