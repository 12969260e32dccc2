/*
 * Fetches a list of voting choices and sends votes. GetChoices and Vote both start the GetWWW
 * coroutine. A Get reply is parsed as XML into Items, and AllowVoting is set by comparing the
 * reply's version number with the one stored in PlayerPrefs. Vote stores that version, so voting
 * stays off until a higher version arrives.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using UnityEngine;

public class VotingSystem
{
	private enum          WWWType     { Get, Vote }
	private const string VOTING_VERSION = "VOTING_VERSION";

	private static        VotingSystem s_Instance;

	public bool          AllowVoting;

	private float              m_CurrentVersion;

	private VotingSystem()
	{

	}

	public static VotingSystem Instance
	{
		get
		{
			if (s_Instance == null)
			{
				s_Instance = new VotingSystem();
			}

			return s_Instance;
		}
	}

	public void GetChoices()
	{
		Coroutiner.StartCoroutine(GetWWW("https://voting.example/Games/Casino/VotingChoices.xml", WWWType.Get));
	}

	public void Vote(string index)
	{
		AllowVoting = false;
		// With the current version stored, a later fetch of the same version leaves AllowVoting
		// false.
		PlayerPrefs.SetFloat(VOTING_VERSION, m_CurrentVersion);

		WWWForm form = new WWWForm();
		form.AddField("Index", index);
		// The timestamp is UTC with the invariant culture, so its format does not depend on the
		// device's locale.
		form.AddField("Message", Crypto.Get(DateTime.UtcNow.ToString("dd/MM/yyyy H:mm", System.Globalization.CultureInfo.InvariantCulture)));

		Coroutiner.StartCoroutine(GetWWW("https://voting.example/Games/Casino/VotingUpdates.php", WWWType.Vote, form));
	}

	private IEnumerator GetWWW(string url, WWWType type, WWWForm form = null)
	{
		WWW www;

		if (form == null)
		{
			www = new WWW(url);
		}
		else
		{
			www = new WWW(url, form);
		}

		yield return www;

		string result = www.text;

		Debug.Log(result);

		// A failed request brings no reply; the choices stay as they were.
		if (string.IsNullOrEmpty(result)) yield break;

		switch (type)
		{
			case WWWType.Get:
			{
				XDocument doc;
				// DTD processing is prohibited and no resolver is set, so a reply containing a DTD
				// fails to load instead of being processed.
				XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
				using (XmlReader reader = XmlReader.Create(new StringReader(result), settings))
				{
					doc = XDocument.Load(reader);
				}

				XElement version = doc.Descendants("Version").ElementAt(0);
				if (version.Attribute("Number") != null)
				{
					float number;
					float.TryParse(version.Attribute("Number").Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number);

					// PlayerPrefs gives 0 when no version is stored. For example, a reply of 3
					// against a stored 2 enables voting, and after Vote stores 3, the same reply
					// disables it. An unparsable number becomes 0.
					AllowVoting = number > PlayerPrefs.GetFloat(VOTING_VERSION);

					m_CurrentVersion = number;
				}

				IEnumerable<XElement> choices = doc.Descendants("Choice");
				// A second fetch replaces the choices rather than adding them again.
				Items.Clear();

				foreach (XElement choice in choices)
				{
					Data data = new Data();

					if (choice.Attribute("Voted") != null)
					{
						int number;
						// A missing or unparsable count leaves Amount at 0.
						int.TryParse(choice.Attribute("Voted").Value, out number);
						data.Amount = number;
					}

					if (choice.Attribute("Data") != null)
					{
						data.Name = choice.Attribute("Data").Value;
						// Only choices with a Data attribute are kept; others are skipped even if
						// they carry a count.
						Items.Add(data);
					}
				}

				break;
			}
			case WWWType.Vote:
			{
				break;
			}
		}
	}

	public List<Data> Items = new List<Data>();

	public class Data
	{
		public string Name;
		public int    Amount;
	}
}
