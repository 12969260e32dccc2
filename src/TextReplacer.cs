/*
 * Shows a UI text in the current language. On Awake each instance saves its text as the source,
 * registers in a static list and translates it through LanguageLoader, and the static Reset
 * retranslates every registered instance.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class TextReplacer : MonoBehaviour
{
	private static List<TextReplacer> s_TextReplacers = new List<TextReplacer>();
	public bool IsSentence;
	
	private TextMeshProUGUI m_Text;
	private string          m_OriginalText;

	private void Awake()
	{
		s_TextReplacers.Add(this);

		m_Text         = GetComponent<TextMeshProUGUI>();
		m_OriginalText = m_Text.text;

		SetMultilanguageText();
	} 

	private void OnDestroy()
	{
		s_TextReplacers.Remove(this);
	}

	public void SetMultilanguageText()
	{
		string newString = string.Empty;

		if (!IsSentence)
		{
			// Word mode translates each space-separated word on its own: "Play Now" becomes
			// GetString("Play") + " " + GetString("Now"), then the trailing space is removed.
			string[] seperated = m_OriginalText.Split(' ');
			for(int i = 0;i < seperated.Length;i++)
			{
				newString += LanguageLoader.Instance.GetString(seperated[i]) + " ";
			}

			if(newString.Length > 1)
			{
				newString = newString.Remove(newString.Length - 1, 1);
			}
		}
		else
		{
			newString = LanguageLoader.Instance.GetString(m_OriginalText);
		}

		m_Text.text = newString;
	}

	public static void Reset()
	{
		for(int i = 0;i < s_TextReplacers.Count;i++)
		{
			if (s_TextReplacers[i] != null)
			{
				s_TextReplacers[i].SetMultilanguageText();
			}
		}
	}

	public void UpdateTranslation()
	{
		// The text on display becomes the new source, so it must be untranslated when this is
		// called.
		m_OriginalText = m_Text.text;
		SetMultilanguageText();
	}
}
