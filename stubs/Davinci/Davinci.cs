// Stands in for the Davinci analytics service, which is not here: an event and its values are
// written to the log.
using System.Collections.Generic;
using UnityEngine;

public static class DavinciConnector
{
    public class TrackVars
    {
        private readonly List<string> _vars = new List<string>();

        public static TrackVars Create()
        {
            return new TrackVars();
        }

        public TrackVars Add(string name, string value)
        {
            _vars.Add(string.Format("{0}={1}", name, value));
            return this;
        }

        public override string ToString()
        {
            return string.Join(", ", _vars);
        }
    }
}

public static class DavinciEvents
{
    public static void LogEvent2(string eventName, DavinciConnector.TrackVars vars)
    {
        Debug.Log(string.Format("Davinci event {0}: {1}", eventName, vars));
    }
}
