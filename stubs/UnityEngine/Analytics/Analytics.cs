// Stand-in for Unity Analytics (UnityEngine.Analytics): each custom event is logged with its parameters.
using System.Collections.Generic;
using System.Text;

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult
    {
        Ok
    }

    public static class Analytics
    {
        /// <summary>
        /// Only logs and always returns Ok, unlike Unity Analytics, which sends the event.
        /// </summary>
        public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            StringBuilder line = new StringBuilder("Analytics event: ").Append(customEventName);
            if (eventData != null)
            {
                foreach (KeyValuePair<string, object> parameter in eventData)
                {
                    line.Append(' ').Append(parameter.Key).Append('=').Append(parameter.Value);
                }
            }

            Debug.Log(line.ToString());
            return AnalyticsResult.Ok;
        }
    }
}
