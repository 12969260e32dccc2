/*
 * Drives the character maker: loads the hair, clothing and skin textures from Resources, spawns
 * the avatar prefab under the maker panel's spawn point, and binds the panel's buttons to cycle or
 * pick those textures. A lazily created singleton keeps the shared state that every change method
 * reads: the current avatar, its separate hair object, the per-part indices and the gender.
 * CreateMainCharacter has to run before the other methods, since it loads the textures and creates
 * the panel. The look is read back from the avatar's renderer materials into AvatarData and stored
 * as JSON through SaveManager. SetMainCharacter replays it either as a regular avatar or as a
 * special one from CharacterManager.
 */
using Newtonsoft.Json;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class AvatarManager
{
    private static AvatarManager s_Instance;

    private Texture[] m_MaleHair; // Marked as Hair
    private Texture[] m_FemaleHair;
    private Texture[] m_Mustaches; // Marked as Accessories
    private Texture[] m_Beards;
    private Texture[] m_Glasses;
    private Texture[] m_FemaleAccessories;
    private Texture[] m_MaleTops; // Marked as Clothes
    private Texture[] m_MaleTrousers; // Marked as HandsLegs
    private Texture[] m_MaleSkin; // Marked as Skin
    private Texture[] m_FemaleTops;
    private Texture[] m_FemaleTrousers;
    private Texture[] m_FemaleSkin;

    /// <summary>
    /// Avatar shown in the maker; the change methods and the save use its first child renderer,
    /// whose materials 0, 1 and 2 hold top, skin and trousers.
    /// </summary>
    private Character m_MainCharacter;

    /// <summary>
    /// Positions within the current gender's texture arrays; CreateCharacter resets them to zero
    /// whenever the avatar is rebuilt.
    /// </summary>
    private int m_HairIndex;
    private int m_TopIndex;
    private int m_TrousersIndex;
    private int m_SkinIndex;
    /// <summary>
    /// Points one past the special shown last, wrapping to zero, because CreateSpecial advances it
    /// after each spawn.
    /// </summary>
    private int m_SpecialIndex;

    /// <summary>
    /// Hair is its own object parented to the avatar's head, so it is destroyed and rebuilt on each
    /// change rather than retextured.
    /// </summary>
    private GameObject m_MainHair;

    private bool m_IsFemale;

    private CharacterCreationPanel m_Panel;

    /// <summary>
    /// Null until LoadMainAvatarData or the first CreateMainCharacter; afterwards holds the last
    /// saved or loaded look.
    /// </summary>
    private AvatarData m_MainAvatarData;

    /// <summary>
    /// Created on first access; every caller shares this one instance and its avatar state.
    /// </summary>
    public static AvatarManager Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new AvatarManager();
            }

            return s_Instance;
        }
    }

    /// <summary>
    /// Fills each array with every Texture under its Resources folder; the order within an array is
    /// the order the Next and Previous buttons step through.
    /// </summary>
    private void LoadAssets()
    {
        m_MaleHair = Resources.LoadAll<Texture>("Prefabs/Characters/Male/Hair");
        m_Mustaches = Resources.LoadAll<Texture>("Prefabs/Characters/Male/Mustaches");
        m_Beards = Resources.LoadAll<Texture>("Prefabs/Characters/Male/Beards");
        m_Glasses = Resources.LoadAll<Texture>("Prefabs/Characters/Male/Glasses");

        m_FemaleHair = Resources.LoadAll<Texture>("Prefabs/Characters/Female/Hair");
        m_FemaleAccessories = Resources.LoadAll<Texture>("Prefabs/Characters/Female/Accessories");

        m_MaleTops = Resources.LoadAll<Texture>("Prefabs/Characters/Male/Tops");
        m_MaleTrousers = Resources.LoadAll<Texture>("Prefabs/Characters/Male/Pants");
        m_MaleSkin = Resources.LoadAll<Texture>("Prefabs/Characters/Male/Skins");

        m_FemaleTops = Resources.LoadAll<Texture>("Prefabs/Characters/Female/Clothes");
        m_FemaleTrousers = Resources.LoadAll<Texture>("Prefabs/Characters/Female/HandsLegs");
        m_FemaleSkin = Resources.LoadAll<Texture>("Prefabs/Characters/Female/Skins");
    }

    /// <summary>
    /// Drops the texture references so UnloadUnusedAssets can free them; because m_MaleHair becomes
    /// null, the next CreateMainCharacter loads them again and instantiates a fresh maker panel.
    /// </summary>
    public void Destroy()
    {
        m_MaleHair = m_FemaleHair = m_Mustaches =
            m_Beards = m_Glasses = m_FemaleAccessories =
            m_MaleTops = m_MaleTrousers = m_MaleSkin =
            m_FemaleTops = m_FemaleTrousers = m_FemaleSkin = null;

        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Create/Load the Main Character
    /// </summary>
    public void CreateMainCharacter()
    {
        // A null m_MaleHair marks that assets and panel are not loaded yet, on the first call or
        // after Destroy.
        if (m_MaleHair == null)
        {
            LoadAssets();

            GameObject instance = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/Characters/CharacterMaker"));
            m_Panel = instance.GetComponent<CharacterCreationPanel>();
        }
        // The look is put on in the shown maker, where the avatar's renderers are found; a caller
        // that only puts the avatar in the casino hides the maker again.
        m_Panel.gameObject.SetActive(true);
        // Saved or loaded data replays that look; without it a default male avatar is built and a
        // new record is created for later saving.
        if (m_MainAvatarData != null)
        {
            SetMainCharacter(m_MainAvatarData);
        }
        else
        {
            // The record starts as male; its other fields stay null until SaveMainAvatarData reads
            // them from the avatar.
            m_MainAvatarData = new AvatarData { isMale = 1 };
            CreateCharacter();
        }
    }

    /// <summary>
    /// Parents the avatar to the panel's spawn point with zero local offset and rotation, so it
    /// sits exactly at that point whatever the prefab's own transform.
    /// </summary>
    private void SetPosition(Character character)
    {
        character.gameObject.layer = 1;
        character.transform.SetParent(m_Panel.SpawnLocation.transform);
        character.transform.localPosition = Vector3.zero;
        character.transform.localEulerAngles = Vector3.zero;
    }

    /// <summary>
    /// Replaces the avatar with a fresh Man or Woman prefab chosen by m_IsFemale, resets the part
    /// indices and rebinds every panel button. The Next and Previous lambdas use the arrays of the
    /// gender current at this call, so the bindings are rebuilt whenever the gender changes. No
    /// texture or hair is applied here, so the avatar keeps the prefab's own look until a change
    /// method runs.
    /// </summary>
    private void CreateCharacter()
    {
        if (m_MainCharacter != null)
        {
            m_MainCharacter.ForceDestroy();
        }

        m_MainCharacter = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/Characters/" + (m_IsFemale ? "Woman" : "Man"))).GetComponent<Character>();
        SetPosition(m_MainCharacter);
        // The Character component stays disabled while the avatar sits in the maker.
        m_MainCharacter.enabled = false;

        m_HairIndex = m_TopIndex = m_TrousersIndex = m_SkinIndex = 0;

        if (m_IsFemale)
        {
            m_Panel.SetMethod(m_Panel.HairNext,
            () => Next(ref m_HairIndex, m_FemaleHair, () => ChangeHair(string.Empty)));
            m_Panel.SetMethod(m_Panel.HairPrevious,
            () => Previous(ref m_HairIndex, m_FemaleHair, () => ChangeHair(string.Empty)));

            m_Panel.SetMethod(m_Panel.TopsNext,
            () => Next(ref m_TopIndex, m_FemaleTops, () => ChangeTop(string.Empty)));
            m_Panel.SetMethod(m_Panel.TopsPrevious,
            () => Previous(ref m_TopIndex, m_FemaleTops, () => ChangeTop(string.Empty)));

            m_Panel.SetMethod(m_Panel.TrouNext,
            () => Next(ref m_TrousersIndex, m_FemaleTrousers, () => ChangeTrousers(string.Empty)));
            m_Panel.SetMethod(m_Panel.TrouPrevious,
            () => Previous(ref m_TrousersIndex, m_FemaleTrousers, () => ChangeTrousers(string.Empty)));

            // The single skin button steps backwards through the skins, wrapping from the first to
            // the last.
            m_Panel.SetMethod(m_Panel.SkinButton,
            () => Previous(ref m_SkinIndex, m_FemaleSkin, () => ChangeSkin(string.Empty)));

        }
        else
        {
            m_Panel.SetMethod(m_Panel.HairNext,
            () => Next(ref m_HairIndex, m_MaleHair, () => ChangeHair(string.Empty)));
            m_Panel.SetMethod(m_Panel.HairPrevious,
            () => Previous(ref m_HairIndex, m_MaleHair, () => ChangeHair(string.Empty)));

            m_Panel.SetMethod(m_Panel.TopsNext,
            () => Next(ref m_TopIndex, m_MaleTops, () => ChangeTop(string.Empty)));
            m_Panel.SetMethod(m_Panel.TopsPrevious,
            () => Previous(ref m_TopIndex, m_MaleTops, () => ChangeTop(string.Empty)));

            m_Panel.SetMethod(m_Panel.TrouNext,
            () => Next(ref m_TrousersIndex, m_MaleTrousers, () => ChangeTrousers(string.Empty)));
            m_Panel.SetMethod(m_Panel.TrouPrevious,
            () => Previous(ref m_TrousersIndex, m_MaleTrousers, () => ChangeTrousers(string.Empty)));

            m_Panel.SetMethod(m_Panel.SkinButton,
            () => Previous(ref m_SkinIndex, m_MaleSkin, () => ChangeSkin(string.Empty)));
        }

        // Gender, special, purchase, accept and exit buttons are bound the same way for both
        // genders.
        m_Panel.SetMethod(m_Panel.Male, () => ChangeGender(false));
        m_Panel.SetMethod(m_Panel.Female, () => ChangeGender(true));

        m_Panel.SetMethod(m_Panel.Special, () => CreateSpecial(string.Empty));
        m_Panel.SetMethod(m_Panel.Purchase, () => BuySpecialCharacter());

        m_Panel.SetMethod(m_Panel.Accept, AcceptCharacterMaker);
        m_Panel.SetMethod(m_Panel.Exit, ExitCharacterMaker);
    }

    /// <summary>
    /// Moves index forward, wraps to zero past the end, then applies the part through changeItem;
    /// with four textures, index 3 becomes 0. Each array needs at least one texture, because the
    /// change that follows reads the entry at the new index.
    /// </summary>
    private void Next(ref int index, Texture[] array, ChangeItem changeItem)
    {
        if (index < array.Length - 1)
        {
            index++;
        }
        else
        {
            index = 0;
        }

        changeItem();
    }

    /// <summary>
    /// Mirror of Next: index 0 wraps to the last position, so with four textures 0 becomes 3.
    /// </summary>
    private void Previous(ref int index, Texture[] array, ChangeItem changeItem)
    {
        if (index > 0)
        {
            index--;
        }
        else
        {
            index = array.Length - 1;
        }

        changeItem();
    }

    /// <summary>
    /// An empty name builds the hair at m_HairIndex; a name builds that exact texture without
    /// updating m_HairIndex. The fixed local position and rotation are relative to the avatar's
    /// Head transform.
    /// </summary>
    private void ChangeHair(string name = "")
    {
        // The old hair is destroyed first so the previous hair does not stay attached next to the
        // new one.
        if (m_MainHair != null)
        {
            GameObject.Destroy(m_MainHair);
        }

        Texture[] array = m_IsFemale ? m_FemaleHair : m_MaleHair;

        m_MainHair = string.IsNullOrEmpty(name) ? CreateObject(array, m_HairIndex) : CreateObject(array, name);

        m_MainHair.transform.SetParent(m_MainCharacter.Head.transform);
        m_MainHair.transform.localPosition = new Vector3(0.9964646f, 0.0106081f, -1.468956E-07f);
        m_MainHair.transform.localEulerAngles = new Vector3(274.5024f, 270.0004f, 179.9997f);
    }

    /// <summary>
    /// A name sets m_TopIndex to the matching texture of the current gender; an unknown name leaves
    /// the index as it was, so the current top is applied again.
    /// </summary>
    private void ChangeTop(string name = "")
    {
        if(!string.IsNullOrEmpty(name))
        {
            Texture[] array = m_IsFemale ? m_FemaleTops : m_MaleTops;

            for (int i = 0; i < array.Length; i++)
            {
                if (array[i].name == name)
                {
                    m_TopIndex = i;
                    break;
                }
            }
        }

        // Material 0 of the avatar's first child renderer holds the top; SaveMainAvatarData reads
        // the name back from the same slot.
        m_MainCharacter.GetComponentInChildren<Renderer>().materials[0].mainTexture = m_IsFemale ? m_FemaleTops[m_TopIndex] : m_MaleTops[m_TopIndex];
    }

    /// <summary>
    /// Same name lookup as ChangeTop, against the skin array; material 1 holds the skin.
    /// </summary>
    private void ChangeSkin(string name = "")
    {
        if (!string.IsNullOrEmpty(name))
        {
            Texture[] array = m_IsFemale ? m_FemaleSkin : m_MaleSkin;

            for (int i = 0; i < array.Length; i++)
            {
                if (array[i].name == name)
                {
                    m_SkinIndex = i;
                    break;
                }
            }
        }
        

        // For a female avatar the skin index also picks material 2 from m_FemaleTrousers, so that
        // texture changes together with the skin.
        if (m_IsFemale)
        {
            m_MainCharacter.GetComponentInChildren<Renderer>().materials[1].mainTexture = m_FemaleSkin[m_SkinIndex];
            m_MainCharacter.GetComponentInChildren<Renderer>().materials[2].mainTexture = m_FemaleTrousers[m_SkinIndex];
        }
        else
        {
            m_MainCharacter.GetComponentInChildren<Renderer>().materials[1].mainTexture = m_MaleSkin[m_SkinIndex];
        }
    }

    /// <summary>
    /// The name lookup sets m_TrousersIndex, but material 2 is set here only for a male avatar; a
    /// female avatar's material 2 follows ChangeSkin.
    /// </summary>
    private void ChangeTrousers(string name = "")
    {
        if (!string.IsNullOrEmpty(name))
        {
            Texture[] array = m_IsFemale ? m_FemaleTrousers : m_MaleTrousers;

            for (int i = 0; i < array.Length; i++)
            {
                if (array[i].name == name)
                {
                    m_TrousersIndex = i;
                    break;
                }
            }
        }

        if (m_IsFemale)
        {
        }
        else
        {
            m_MainCharacter.GetComponentInChildren<Renderer>().materials[2].mainTexture = m_MaleTrousers[m_TrousersIndex];
        }
    }

    /// <summary>
    /// Re-enables the customization buttons that CreateSpecial disables, hides the price and
    /// purchase button, restarts the special cycle at the first entry and rebuilds the avatar for
    /// the new gender.
    /// </summary>
    private void ChangeGender(bool isFemale)
    {
        m_Panel.HairNext.interactable = true;
        m_Panel.HairPrevious.interactable = true;
        m_Panel.TopsNext.interactable = true;
        m_Panel.TopsPrevious.interactable = true;
        m_Panel.TrouNext.interactable = true;
        m_Panel.TrouPrevious.interactable = true;
        m_Panel.SkinButton.interactable = true;

        m_Panel.CostText.gameObject.SetActive(false);
        m_Panel.Purchase.gameObject.SetActive(false);

        m_SpecialIndex = 0;

        m_IsFemale = isFemale;
        CreateCharacter();
    }

    /// <summary>
    /// Replaces the avatar with a special one from CharacterManager: an empty name takes the entry
    /// at m_SpecialIndex, a name takes the matching entry and moves the index to it. The
    /// customization buttons stay disabled while a special is shown, until ChangeGender re-enables
    /// them.
    /// </summary>
    private void CreateSpecial(string specialName = "")
    {
        m_Panel.HairNext.interactable = false;
        m_Panel.HairPrevious.interactable = false;
        m_Panel.TopsNext.interactable = false;
        m_Panel.TopsPrevious.interactable = false;
        m_Panel.TrouNext.interactable = false;
        m_Panel.TrouPrevious.interactable = false;
        m_Panel.SkinButton.interactable = false;

        if (m_MainCharacter != null)
        {
            m_MainCharacter.ForceDestroy();
        }

        CharacterManager.SpecialCharacter[] specials = CharacterManager.Instance.SpecialCharacters;

        CharacterManager.SpecialCharacter special = null;
        if (string.IsNullOrEmpty(specialName))
        {
            special = specials[m_SpecialIndex];
        }
        else
        {
            for (int i = 0; i < specials.Length; i++)
            {
                if (specials[i].Name == specialName)
                {
                    special = specials[i];
                    m_SpecialIndex = i;
                    break;
                }
            }
        }

        m_MainCharacter = GameObject.Instantiate(Resources.Load<GameObject>(special.Path)).GetComponent<Character>();

        m_MainCharacter.IsMale = false;
        m_MainCharacter.CharacterName = special.Name;
        SetPosition(m_MainCharacter);
        m_MainCharacter.SetAvatar();

        // The price and purchase button appear only for specials the account does not own yet.
        bool owned = AccountManager.Instance.OwnedSpecialAvatars.Contains(special.Name);
        m_Panel.CostText.gameObject.SetActive(!owned);
        m_Panel.Purchase.gameObject.SetActive(!owned);

        // Advancing after the spawn makes the next empty-name call show the following special;
        // with three specials, showing index 2 wraps m_SpecialIndex to 0.
        m_SpecialIndex++;

        if (m_SpecialIndex > specials.Length - 1)
        {
            m_SpecialIndex = 0;
        }
    }

    /// <summary>
    /// Builds a hair object from a texture whose name has at least four underscore-separated parts:
    /// for a name A_B_C_D the prefab path is Prefabs/Characters/A/B/B_C. A fourth part equal to
    /// Greyscale tints the material with a random color. The texture goes on the renderer's
    /// per-instance material, so the tint and texture affect only this object.
    /// </summary>
    private GameObject CreateObject(Texture[] array, int index)
    {
        string[] nameSections = array[index].name.Split('_');
        string path = "Prefabs/Characters/" + nameSections[0] + "/" + nameSections[1] + "/" + nameSections[1] + "_" + nameSections[2];

        GameObject instance = GameObject.Instantiate(Resources.Load<GameObject>(path));
        Material material = instance.GetComponentInChildren<Renderer>().material;

        if (nameSections[3] == "Greyscale")
        {
            material.color = new Color(UnityEngine.Random.Range(0f, 1f), UnityEngine.Random.Range(0f, 1f), UnityEngine.Random.Range(0f, 1f));
        }

        material.mainTexture = array[index];

        return instance;
    }

    /// <summary>
    /// Same prefab path and tint as the index overload, built from a name; if no texture in array
    /// has that name, the material keeps the prefab's own texture.
    /// </summary>
    private GameObject CreateObject(Texture[] array, string partName)
    {
        string[] nameSections = partName.Split('_');
        string path = "Prefabs/Characters/" + nameSections[0] + "/" + nameSections[1] + "/" + nameSections[1] + "_" + nameSections[2];

        GameObject instance = GameObject.Instantiate(Resources.Load<GameObject>(path));
        Material material = instance.GetComponentInChildren<Renderer>().material;

        if (nameSections[3] == "Greyscale")
        {
            material.color = new Color(UnityEngine.Random.Range(0f, 1f), UnityEngine.Random.Range(0f, 1f), UnityEngine.Random.Range(0f, 1f));
        }

        for (int i = 0; i < array.Length; i++)
        {
            if (array[i].name == partName)
            {
                material.mainTexture = array[i];
                break;
            }
        }

        return instance;
    }

    /// <summary>
    /// Saves before hiding the maker, so the stored JSON holds the accepted look;
    /// ExitCharacterMaker skips the save and leaves the saved record unchanged.
    /// </summary>
    private void AcceptCharacterMaker()
    {
        SaveMainAvatarData();

        m_Panel.gameObject.SetActive(false);
        CharacterManager.Instance.PutMainCharacterInGame();
    }

    private void ExitCharacterMaker()
    {
        m_Panel.gameObject.SetActive(false);
        CharacterManager.Instance.PutMainCharacterInGame();
    }

    /// <summary>
    /// Reads the look back from the avatar rather than from the indices, then writes the JSON into
    /// SaveManager and saves. Needs both m_MainAvatarData and m_MainCharacter set, which
    /// CreateMainCharacter provides.
    /// </summary>
    public void SaveMainAvatarData()
    {
        m_MainAvatarData.special = m_MainCharacter.CharacterName;
        // Stored as 1 for male and 0 for female, the form SetMainCharacter reads back.
        m_MainAvatarData.isMale = m_IsFemale ? 0 : 1;
        // With no hair object the hair is saved as an empty string.
        m_MainAvatarData.hair = m_MainHair != null ? m_MainHair.GetComponentInChildren<Renderer>().material.mainTexture.name : string.Empty;
        m_MainAvatarData.top = m_MainCharacter.GetComponentInChildren<Renderer>().materials[0].mainTexture.name;
        m_MainAvatarData.skin = m_MainCharacter.GetComponentInChildren<Renderer>().materials[1].mainTexture.name;
        m_MainAvatarData.trouser = m_MainCharacter.GetComponentInChildren<Renderer>().materials[2].mainTexture.name;

        SaveManager.Instance.AvatarJsonString =  JsonConvert.SerializeObject(m_MainAvatarData);
        SaveManager.Instance.SaveGrid();
    }

    /// <summary>
    /// Only stores the record; the next CreateMainCharacter applies it.
    /// </summary>
    public void LoadMainAvatarData(string jsonString)
    {
        m_MainAvatarData = JsonConvert.DeserializeObject<AvatarData>(jsonString);
    }

    /// <summary>
    /// A non-empty special rebuilds a special avatar. CreateCharacter runs first so the panel
    /// buttons are bound before CreateSpecial replaces the regular avatar. Otherwise the gender
    /// goes first, since ChangeGender rebuilds the avatar and resets the indices, which would undo
    /// any part applied before it.
    /// </summary>
    public void SetMainCharacter(AvatarData data)
    {
        Debug.Log("Special: " + data.special);

        Debug.Log("IsMale:  " + data.isMale);

        Debug.Log("Skin:    " + data.skin);
        Debug.Log("Hair:    " + data.hair);
        Debug.Log("Top:     " + data.top);
        Debug.Log("Trouser: " + data.trouser);

        if (!string.IsNullOrEmpty(data.special))
        {
            CreateCharacter();
            CreateSpecial(data.special);
        }
        else
        {
            ChangeGender(data.isMale == 1 ? false : true);
            ChangeSkin(data.skin);
            // An empty saved hair name falls back to the hair at m_HairIndex, which ChangeGender
            // has just set to 0.
            ChangeHair(data.hair);
            ChangeTop(data.top);
            ChangeTrousers(data.trouser);
        }
    }

    /// <summary>
    /// Decrement the amount of money stored in AccountManager, then add the special character to the list of owned characters
    /// </summary>
    private void BuySpecialCharacter()
    {
        // The price is fixed in code: the same amount is checked here and deducted below.
        if (AccountManager.Instance.Balance < 10000000f)
        {
            NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Failure, "Cannot afford this character!", 2f);
            return;
        }

        // Set the cost text and 'Purchase' button to hidden
        m_Panel.CostText.gameObject.SetActive(false);
        m_Panel.Purchase.gameObject.SetActive(false);

        // Get the name of the character that is being bought
        int charIndex = m_SpecialIndex - 1;
        // m_SpecialIndex already points one past the shown special, so one is subtracted and 0
        // wraps to the last entry: with three specials, m_SpecialIndex 0 gives index 2.
        if (m_SpecialIndex - 1 < 0) charIndex = CharacterManager.Instance.SpecialCharacters.Length - 1;

        string charName = CharacterManager.Instance.SpecialCharacters[charIndex].Name;

        AccountManager.Instance.OwnedSpecialAvatars.Add(charName);
        AccountManager.Instance.ChangeBalance(-10000000f);
    }

    public Character GetMainCharacter()
    {
        return m_MainCharacter;
    }

    /// <summary>
    /// Showing the maker also rebuilds the avatar from the saved record through
    /// CreateMainCharacter; hiding only deactivates the panel.
    /// </summary>
    public void ShowCharacterMaker(bool show)
    {
        m_Panel.gameObject.SetActive(show);

        if (show)
        {
            CreateMainCharacter();
        }
    }

    /// <summary>
    /// Callback that Next and Previous run after moving an index, to apply the part at the new
    /// position.
    /// </summary>
    private delegate void ChangeItem();
}
