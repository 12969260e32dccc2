/*
 * Drives the selected-character info panel. InitialisePanel must run first, because it looks up
 * the panel object and its name, behaviour and stamina widgets by child path. After that,
 * UpdateCharacterPanel copies one character's values into those widgets and ShowCharacterPanel
 * shows or hides the panel. One lazily created shared instance holds all these references.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class CharacterPanelUI : GameUIPanel
{
	/// <summary>
	/// Created on first access with new rather than taken from a scene object, so every widget
	/// field stays null until InitialisePanel is called on this instance.
	/// </summary>
	private static CharacterPanelUI s_Instance = null;
	
    public static CharacterPanelUI Instance
    {
        get
        {
            if(s_Instance == null)
            {
                s_Instance = new CharacterPanelUI();
            }
            return s_Instance;
        }
    }
	
	public GameObject SelectedCharacterPanelObj;
	
	private TextMeshProUGUI m_CharacterNameTxt = null;
	private TextMeshProUGUI m_BehaviourTxt = null;
	private Image m_FillBarImg = null;
	private TextMeshProUGUI m_StaminaValue = null;
	
    public override void InitialisePanel(Transform transform)
    {
		// Find takes slash-separated child paths relative to the given transform; if a child is
		// renamed, Find returns null and the chained gameObject or GetComponent call throws.
		SelectedCharacterPanelObj = transform.Find("SelectedCharacterPanel").gameObject;
		
		m_CharacterNameTxt = SelectedCharacterPanelObj.transform.Find("NamePanel/Name").GetComponent<TextMeshProUGUI>();
		m_BehaviourTxt = SelectedCharacterPanelObj.transform.Find("BehaviourPanel/Behaviour").GetComponent<TextMeshProUGUI>();
		m_FillBarImg = SelectedCharacterPanelObj.transform.Find("StaminaPanel/Stamina/Fill").GetComponent<Image>();	
		m_StaminaValue = SelectedCharacterPanelObj.transform.Find("StaminaPanel/StaminaValue").GetComponent<TextMeshProUGUI>();	
    }
	
	public void UpdateCharacterPanel(Character npc)
	{
		// Each text is assigned only when its current value differs from the new one.
		if(m_CharacterNameTxt.text != npc.CharacterName)
		{
			m_CharacterNameTxt.text = npc.CharacterName;
		}
		
		// A null or empty name is replaced by PlayerName followed by "'s Avatar"; this runs after
		// the comparison above, so the avatar text is what stays on the label.
		if(string.IsNullOrEmpty(npc.CharacterName)) 
		{
			m_CharacterNameTxt.text =  AccountManager.Instance.PlayerName + "'s Avatar";
		}
		
		if(m_BehaviourTxt.text != npc.GetCurrentBehaviour())
		{
			m_BehaviourTxt.text = LanguageLoader.Instance.GetString(npc.GetCurrentBehaviour(), false);
		}
		
		if(m_StaminaValue.text != npc.GetStaminaToString())
		{
			m_StaminaValue.text = npc.GetStaminaToString();
		}
		
		// The fill amount is set on every call; Unity clamps Image.fillAmount to 0–1, so a value
		// such as 0.75 shows the bar three-quarters full.
		m_FillBarImg.fillAmount = npc.GetStaminaPercentage();
	}
	
	public void ShowCharacterPanel(bool show)
	{
		SelectedCharacterPanelObj.SetActive(show);
	}
}
