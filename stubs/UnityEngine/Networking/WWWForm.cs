// Stand-in for UnityEngine.WWWForm (the legacy web form), written from the game's calls.
using System.Collections.Generic;

namespace UnityEngine
{
    public class WWWForm
    {
        private readonly List<KeyValuePair<string, string>> m_Fields = new List<KeyValuePair<string, string>>();

        internal IEnumerable<KeyValuePair<string, string>> fields
        {
            get { return m_Fields; }
        }

        public void AddField(string fieldName, string value)
        {
            m_Fields.Add(new KeyValuePair<string, string>(fieldName, value));
        }
    }
}
