/*
 * Fills a scroller cell from InventoryItemData with the item's name, price, fame, comfort and
 * sprite, and binds the cell's Button to the entry's action. The price and name turn red when the
 * price exceeds the account balance. Entries with ItemDetails are gated on fame and gambler
 * levels: a locked entry shows a localised requirements text, hides its price and gets no click
 * action. Entries without ItemDetails are always clickable and hide stats shown as "-".
 * InventoryMenu has empty Start and Update.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class InventoryItemUI : CellView
{          
    public TextMeshProUGUI ItemNameField;
    public TextMeshProUGUI PriceField;
    public TextMeshProUGUI FameField;
    public TextMeshProUGUI ComfortField;
    public GameObject Locked;
    public Image SpriteImg;

    Item m_ItemDetails;
    
    void Awake()
    {     
        var grid = GetComponentInChildren<GridLayoutGroup>();
        // Sizes are scaled from a 1406x791 reference. On a 1920x1080 screen, the cell is
        // 80*1920/1406 ≈ 109.2 by 30*1080/791 ≈ 41.0.
        grid.cellSize = new Vector2(80 * Screen.width / 1406f, 30 * Screen.height / 791f);
        grid.spacing = new Vector2(0, 10 * Screen.height / 791f);
    }


    public override void SetData(VellerelScrollerData itemDetails)
    {
        ItemNameField.text = ((InventoryItemData)itemDetails).ItemNameText;

        var price = ((InventoryItemData)itemDetails).PriceText;  
        PriceField.text = Helper.GetPrice(price);
        PriceField.color = price > AccountManager.Instance.Balance ? Color.red : Color.white;
        ItemNameField.color = price > AccountManager.Instance.Balance ? Color.red : Color.white;
        FameField.text = ((InventoryItemData)itemDetails).FameText;
        ComfortField.text = ((InventoryItemData)itemDetails).ComfortText;
        SpriteImg.sprite = ((InventoryItemData)itemDetails).ItemSprite;


        var buttonObj = GetComponent<Button>();
        // Listeners are cleared first so a cell that SetData runs on again does not keep the
        // previous entry's action.
        buttonObj.onClick.RemoveAllListeners();
        m_ItemDetails = ((InventoryItemData)itemDetails).ItemDetails;
        // Visibility is reset to defaults on every call, because a previous entry may have hidden
        // these objects.
        PriceField.transform.parent.parent.gameObject.SetActive(true);
        Locked.SetActive(true);
        // The price row is hidden when the formatted price reads "0".
        PriceField.transform.parent.gameObject.SetActive(PriceField.text != "0");

        if (m_ItemDetails != null)
        {
            var fameLV = m_ItemDetails.UnlockAtFameLevel;
            var gamblerLV = m_ItemDetails.UnlockAtGamblerLevel;
            var metFameReq = AccountManager.Instance.FameLV >= fameLV;
            var metGamblerReq = AccountManager.Instance.GamblerLV >= gamblerLV;
            // Both levels must be met. For example, with FameLV 3 and UnlockAtFameLevel 4, the
            // entry is locked even if the gambler level is met.
            var isUnlocked = metFameReq && metGamblerReq;
            Locked.SetActive(!isUnlocked);
            if (isUnlocked)
            {
                FameField.transform.parent.gameObject.SetActive(FameField.text != "0");
                ComfortField.transform.parent.gameObject.SetActive(ComfortField.text != "0");
                SetMethod(buttonObj, ((InventoryItemData)itemDetails).Action);
            }
            else
            {
                string req = string.Empty;
                // Adds one line per unmet requirement. With only fame unmet at level 4, the text
                // becomes the localised "Requires" + ": " + newline + the localised "Fame" + "
                // L4".
                req += metFameReq ? "" : ("\n" + LanguageLoader.Instance.GetString("Fame", false) + " L" + fameLV);
                req += metGamblerReq ? "" : ("\n" + LanguageLoader.Instance.GetString("Gambling", false) + " L" + gamblerLV);
                Locked.GetComponentInChildren<TextMeshProUGUI>().text = LanguageLoader.Instance.GetString("Requires", false) + ": " + req;

                // If Item is locked, don't show the price.
                PriceField.transform.parent.parent.gameObject.SetActive(false);
            }
        }
        else
        {
            // Without ItemDetails, "-" marks an absent stat, so its row is hidden.
            FameField.transform.parent.gameObject.SetActive(FameField.text != "-");
            ComfortField.transform.parent.gameObject.SetActive(ComfortField.text != "-");
            Locked.SetActive(false);
            SetMethod(buttonObj, ((InventoryItemData)itemDetails).Action);
        }        
    }
}

public class InventoryMenu : MonoBehaviour
{
    void Start ()
    {
      
    }
	
    void Update ()
    {
	    
    }
}
