using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Holds references to the friend code text and the social buttons set in the inspector.
/// </summary>
public class SocialPanelUI : MonoBehaviour
{
	public TextMeshProUGUI FriendCodeText;
	public Button AddFriend;
	public Button ViewCasinos;

	void Start()
	{

	}

	void Update()
	{

	}

}
