/*
 * Maps gambler and fame levels to title strings read once from a Titles XML file. The first access
 * to Instance builds both dictionaries. Each item under the root's first element adds its Level as
 * the key, with its Gambler attribute in one dictionary and its Tycoon attribute in the other. The
 * getters clamp levels above the entry count to the entry keyed by that count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.Xml.Linq;

public class TitlesManager
{
#region SINGLETON PATTERN

   private static TitlesManager s_Instance;

   #endregion

   private Dictionary<int, string> m_GamblerDictionary;
   private Dictionary<int, string> m_FameDictionary;

   public TitlesManager()
   {
      PopulateTitleDictionaries();
   }

   public static TitlesManager Instance
   {
      get
      {
         if (s_Instance == null)
         {
            s_Instance = new TitlesManager();
         }

         return s_Instance;
      }
   }

   public string GetGamblerTitle(int level)
   {
      // The clamp expects keys 1 to N. A level with no key, such as 0 with that data, throws
      // KeyNotFoundException.
      if (level > m_GamblerDictionary.Count)
      {
         return m_GamblerDictionary[m_GamblerDictionary.Count];
      }

      return m_GamblerDictionary[level];
   }

   public string GetFameTitle(int level)
   {
      if (level > m_FameDictionary.Count)
      {
         return m_FameDictionary[m_FameDictionary.Count];
      }

      return m_FameDictionary[level];
   }

   void PopulateTitleDictionaries()
   {
      m_GamblerDictionary = new Dictionary<int, string>();
      m_FameDictionary = new Dictionary<int, string>();

      var filePath = Application.streamingAssetsPath + "/Titles.xml";

      XDocument xmlRead;

      // On Android the file is read from a Resources text asset, because streaming assets there
      // sit inside the package rather than at a plain file path.
      if (Application.platform == RuntimePlatform.Android)
      {
         var xmlAsset = Resources.Load<TextAsset>("Titles");
         xmlRead = XDocument.Parse(xmlAsset.text);
      }
      else
      {
         xmlRead = XDocument.Load(filePath);
      }

      // A duplicate Level throws from Add, and an unparsable Level becomes key 0.
      var firstElement = xmlRead.Root.FirstNode as XElement;

      var xmlItems = firstElement.Descendants();
      foreach (var title in xmlItems)
      {
         int index;
         int.TryParse(title.Attribute("Level").Value, out index);

         m_GamblerDictionary.Add(index, title.Attribute("Gambler").Value);
         m_FameDictionary.Add(index, title.Attribute("Tycoon").Value);
      }
   }
}
