/*
 * Sends a named analytics event with a dictionary of parameter values of any type.
 */
using System.Collections.Generic;

public interface IAnalyticSystem
{
    void LogEventWithParameters(string eventName, Dictionary<string, object> parameters);
}
