/*
 * Keeps one shared set of guest characters for a game: it spawns random or special guests under a
 * common parent object, caps their number by the size of the main grid, and adds the player's
 * avatar once. Ordinary guests get a random name and an outfit assembled from textures, where each
 * texture's name encodes the prefab it is mounted on. CharacterList is the shared state: spawning
 * and PutMainCharacterInGame add to it, the stamina helpers walk it, and Destroy empties it.
 * Destroy also drops the parent and resets MainCharCreated, so the next CreateCharacters call
 * rebuilds everything including the avatar.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class CharacterManager
{
	/// <summary>
	/// Filled on the first read of Instance and reused afterwards; this is a plain class, so it is
	/// not tied to any scene object.
	/// </summary>
	static CharacterManager s_Instance;
	
	/// <summary>
	/// Every spawned guest and the avatar are parented here, which lets ShowCharacters hide them
	/// all with one SetActive call and Destroy remove them together.
	/// </summary>
	GameObject m_Parent;

	public readonly List<Character> CharacterList = new List<Character> ();	
	
	/// <summary>
	/// Written only by UpdateMaxStaminaBonus.
	/// </summary>
	public float MaxCustomerStamina;
	
	/// <summary>
	/// Applied only to ordinary guests built by HumanFactory; special prefabs keep their own scale.
	/// </summary>
	readonly Vector3 m_CharacterScale = new Vector3 (0.9f, 0.9f, 0.9f);

	/// <summary>
	/// Each Path is a Resources path. CreateCharacters derives gender from whether it contains
	/// "/Male/", so a new entry must sit under a Male or Female folder to get the right gender.
	/// </summary>
	public readonly SpecialCharacter[] SpecialCharacters = new SpecialCharacter[] { new SpecialCharacter { Name = "Jack", Path = "Prefabs/Characters/Male/Special/Jack/Jack" },
																					new SpecialCharacter { Name = "Queen", Path = "Prefabs/Characters/Female/Special/Queen/Queen" },
																					new SpecialCharacter { Name = "King", Path = "Prefabs/Characters/Male/Special/King/King" },	
                                                                                    new SpecialCharacter { Name = "Croupier Boy", Path = "Prefabs/Characters/Male/Special/Croupier/Croupier_Boy" },
                                                                                    new SpecialCharacter { Name = "Croupier Girl", Path = "Prefabs/Characters/Female/Special/Croupier/Croupier_Girl" },
                                                                                    new SpecialCharacter { Name = "Schoolgirl", Path = "Prefabs/Characters/Female/Special/Schoolgirl_Dark/Schoolgirl_Dark" },
                                                                                    new SpecialCharacter { Name = "Schoolgirl 2", Path = "Prefabs/Characters/Female/Special/Schoolgirl_Light/Schoolgirl_Light" },
                                                                                    new SpecialCharacter { Name = "Dracula", Path = "Prefabs/Characters/Male/Special/Dracula/Dracula" },
                                                                                    new SpecialCharacter { Name = "Broke", Path = "Prefabs/Characters/Male/Special/Broke/Broke" },
                                                                                    new SpecialCharacter { Name = "Cowboy", Path = "Prefabs/Characters/Male/Special/Cowboy/Cowboy" },
                                                                                    new SpecialCharacter { Name = "Elvis", Path = "Prefabs/Characters/Male/Special/Elvis/Elvis" },
                                                                                    new SpecialCharacter { Name = "Ninja", Path = "Prefabs/Characters/Male/Special/Ninja/Ninja" } };

	/// <summary>
	/// First names and surnames are drawn independently, so any pairing can occur: 10 male names by
	/// 12 surnames give 120 combinations.
	/// </summary>
	readonly string[] m_MaleNames = new string[] {
		"Guybrush",
		"Arnold",
		"Silvio",
		"James",
		"Robert",
		"Boris",
		"Alexander",
		"Bill",
		"Michael",
		"Peter "
	};

	readonly string[] m_MaleSurnames = new string[] {
		"Berlusconi",
		"Bond",
		"Clington",
		"Deeptrouble",
		"DeNero",
		"Dinkladge",
		"Gustavson",
		"Johnson",
		"Jordan",
		"Shumacher",
		"Threepwood",
		"Darkeneger",
	};

	readonly string[] m_FemaleNames = new string[] {
		"Lara",
		"Sherry",
		"Cassandra",
		"Chun",
		"Claire",
		"Jill",
		"Kate",
		"Miranda",
		"Julia",
		"Cirilla",
		"Olga",
		"Harleen",
	};

	readonly string[] m_FemaleSurnames = new string[] {
		"Croft",
		"Birkin",
		"Alexandra",
		"Li",
		"Redfield",
		"Valentine",
		"Walker",
		"Lawson",
		"Roberts",
		"Riannon",
		"Gurlukovich",
		"Quinzel"
	};

	/// <summary>
	/// Creates the manager lazily on first access and returns the same object on every later call.
	/// </summary>
	public static CharacterManager Instance { get { if (s_Instance == null) s_Instance = new CharacterManager (); return s_Instance; } }

	/// <summary>
	/// Stays true after the avatar has been added, so later CreateCharacters calls skip it; only
	/// Destroy sets it back to false.
	/// </summary>
	public bool MainCharCreated = false;

	void LoadAssets ()
	{
		// Create if does not exist
		if (m_Parent == null) {
			m_Parent = new GameObject ("Character Parent");
		}
	}

	/// <summary>
	/// The cap is keyed on the grid's row count: 15 rows allow 8 guests, 30 allow 20 and 45 allow
	/// 40, and any other size is not capped. For example, a request for 25 on a 30-row grid spawns
	/// 20. The avatar is added on top of this count.
	/// </summary>
	public void CreateCharacters (int amount)
	{
        switch (InGameManager.Instance.MainGrid.GetRowsSize()) {
            case 15:
                if (amount > 8)
                    amount = 8;
                break;
            case 30:
                if (amount > 20)
                    amount = 20;
                break;
            case 45:
                if (amount > 40)
                    amount = 40;
                break;
        }

		// Create father gameObject if doesn't exist
		if (m_Parent == null) {
			m_Parent = new GameObject ("Character Parent");
		}

		for (int j = 0, J = amount; j < J; j++) {
			// Range with int bounds excludes the maximum, so this is a 50/50 choice.
			bool isMale = UnityEngine.Random.Range (0, 2) == 0;

            // One draw in 20 (values 0 to 19) yields a special guest.
            bool special = UnityEngine.Random.Range(0, 20) == 0;

            Character character;
            if (!special)
            {
                // Create basic prefab
                character = UnityEngine.Object.Instantiate(Resources.Load<GameObject>(@"Prefabs/Characters/" + (isMale ? "Man" : "Woman"))).GetComponent<Character>();

                // First set gender and then Factory (important!)
                character.IsMale = isMale;

                // Call Factory for outfit he wears
                HumanFactory(character, isMale);

                // Random name
                character.CharacterName = (isMale ? (m_MaleNames[UnityEngine.Random.Range(0, m_MaleNames.Length)] + " " + m_MaleSurnames[UnityEngine.Random.Range(0, m_MaleSurnames.Length)]) :
                                        (m_FemaleNames[UnityEngine.Random.Range(0, m_FemaleNames.Length)] + " " + m_FemaleSurnames[UnityEngine.Random.Range(0, m_FemaleSurnames.Length)]));
            }
            else
            {
                // Each special guest is drawn independently and uniformly, so the same one can
                // appear more than once in a batch.
                SpecialCharacter specialCharacter = SpecialCharacters[UnityEngine.Random.Range(0, SpecialCharacters.Length)];
                character = UnityEngine.Object.Instantiate (Resources.Load<GameObject> (specialCharacter.Path)).GetComponent<Character>();

                // A special guest's gender is its prefab's.
                character.IsMale = specialCharacter.Path.Contains("/Male/");
                character.CharacterName = specialCharacter.Name;
            }

			

			// Finish
			character.transform.parent = m_Parent.transform;

			CharacterList.Add (character);

			// Init runs only after the guest is parented and listed.
			character.Init ();
		}

        // On the first call, the avatar is created, added like a guest, and the character maker is
        // hidden.
        if (!MainCharCreated)
        {
            AvatarManager.Instance.CreateMainCharacter();

            PutMainCharacterInGame();

            AvatarManager.Instance.ShowCharacterMaker(false);

            MainCharCreated = true;
        }

        
    }

    /// <summary>
    /// Needs m_Parent to exist, which CreateCharacters ensures before calling this. List.Add does
    /// not check for duplicates, so a second call adds the same avatar again.
    /// </summary>
    public void PutMainCharacterInGame()
    {
        var c = AvatarManager.Instance.GetMainCharacter();
        c.enabled = true;
        c.transform.SetParent(m_Parent.transform);
        CharacterList.Add(c);
        c.Init();
    }

	/// <summary>
	/// Uses the same draw as CreateCharacters but does not report which gender was picked.
	/// </summary>
	public string RandomCharName() {
		bool isMale = UnityEngine.Random.Range(0, 2) == 0;

		return (isMale ? (m_MaleNames[UnityEngine.Random.Range(0, m_MaleNames.Length)] + " " + m_MaleSurnames[UnityEngine.Random.Range(0, m_MaleSurnames.Length)]) :
								(m_FemaleNames[UnityEngine.Random.Range(0, m_FemaleNames.Length)] + " " + m_FemaleSurnames[UnityEngine.Random.Range(0, m_FemaleSurnames.Length)]));
	}

	/// <summary>
	/// Frees Resources assets that nothing references any more, such as textures loaded for
	/// discarded outfits.
	/// </summary>
	void ClearMemory ()
	{
		Resources.UnloadUnusedAssets ();
	}

	/// <summary>
	/// Builds an ordinary guest's look. Each optional item draws an index whose negative values
	/// mean "none", then loads a texture by path and mounts a prefab on the head at unit local
	/// scale so it follows the head's scale. The body textures then fill material slots 0 to 2, and
	/// the character's scale is set last.
	/// </summary>
	void HumanFactory (Character character, bool isMan)
	{
		// Hair, only men can be bald
		int hairCount = isMan ? 21 : 31;

		// Men draw from -1 to 20, so 1 in 22 is bald; women draw from 0 to 30 and always have
		// hair.
		int hair = UnityEngine.Random.Range (isMan ? -1 : 0, hairCount);

		if (hair > -1) {
			string hairTexturePath = isMan ? ResourcesManager.Instance.Prefabs_Characters_Male_HairArray [hair] : ResourcesManager.Instance.Prefabs_Characters_Female_HairArray [hair];
			Texture hairTexture = Resources.Load (hairTexturePath) as Texture;
			GameObject hairObject = CreateObject (hairTexture);
			hairObject.transform.parent = character.Head.transform;
			hairObject.transform.localScale = Vector3.one;
		}
		if (isMan) {
			// Values -1 to 5: 1 in 7 men get no moustache.
			int mustaches = UnityEngine.Random.Range (-1, 6);
			if (mustaches > -1) {
				string mustacheTexturePath = ResourcesManager.Instance.Prefabs_Characters_Male_MustachesArray[mustaches];
				GameObject mustachesObject = CreateObject (Resources.Load (mustacheTexturePath) as Texture);
				mustachesObject.transform.parent = character.Head.transform;
				mustachesObject.transform.localScale = Vector3.one;
			}

			// Values -1 to 11: 1 in 13 men get no beard.
			int beards = UnityEngine.Random.Range (-1, 12);
			if (beards > -1) {
				string beardTexturePath = ResourcesManager.Instance.Prefabs_Characters_Male_BeardsArray[beards];
				GameObject beardObject = CreateObject (Resources.Load (beardTexturePath) as Texture);
				beardObject.transform.parent = character.Head.transform;
				beardObject.transform.localScale = Vector3.one;
			}
		} else {
			// Values -2 to 1, so half of women get accessory 0 or 1 and the rest none.
			int accesories = UnityEngine.Random.Range (-2, 2);
			if (accesories > -1) {
				string accesorieTexturePath = ResourcesManager.Instance.Prefabs_Characters_Female_AccessoriesArray[accesories];
				GameObject accesoryObject = CreateObject (Resources.Load (accesorieTexturePath) as Texture);
				accesoryObject.transform.parent = character.Head.transform;
				accesoryObject.transform.localScale = Vector3.one;
			}
		}

		// Glasses
		int glasses = UnityEngine.Random.Range (-5, 2);
		if (glasses > -1) {
			string glassesTexturePath = ResourcesManager.Instance.Prefabs_Characters_Male_GlassesArray[glasses];
			GameObject glassesObject = CreateObject (Resources.Load (glassesTexturePath) as Texture);
			glassesObject.transform.parent = character.Head.transform;
			glassesObject.transform.localScale = Vector3.one;
		}
        

        // Body
        Texture body_texture;
		Texture body_skin;
		Texture body_part;

        // Slot 0 takes the top or clothes, slot 1 the skin, and slot 2 the pants or hands and
        // legs; the prefab's renderer must have at least three materials.
        Material[] characterMaterials = character.GetComponentInChildren<Renderer>().materials;
        if (isMan) {
			body_texture = Resources.Load (ResourcesManager.Instance.Prefabs_Characters_Male_TopsArray[UnityEngine.Random.Range (0, 26)]) as Texture;
            characterMaterials[0].mainTexture = body_texture;

			body_skin = Resources.Load (ResourcesManager.Instance.Prefabs_Characters_Male_SkinsArray[UnityEngine.Random.Range (0, 2)]) as Texture;
            characterMaterials[1].mainTexture = body_skin;

			body_part = Resources.Load (ResourcesManager.Instance.Prefabs_Characters_Male_PantsArray[UnityEngine.Random.Range (0, 14)]) as Texture;
            characterMaterials[2].mainTexture = body_part;
		} else {
			body_texture = Resources.Load (ResourcesManager.Instance.Prefabs_Characters_Female_ClothesArray[UnityEngine.Random.Range (0, 20)]) as Texture;
            characterMaterials[0].mainTexture = body_texture;

			// The same index picks the hands-legs texture below, so the limbs match the chosen
			// skin.
			int skinArrayIndex = UnityEngine.Random.Range (0, 2);
            body_skin = Resources.Load(ResourcesManager.Instance.Prefabs_Characters_Female_SkinsArray[skinArrayIndex]) as Texture;
            characterMaterials[1].mainTexture = body_skin;

            body_part = Resources.Load(ResourcesManager.Instance.Prefabs_Characters_Female_HandsLegsArray[skinArrayIndex]) as Texture;
            characterMaterials[2].mainTexture = body_part;
		}

        character.GetComponentInChildren<Renderer>().materials = characterMaterials;

        // Scale
        character.transform.localScale = m_CharacterScale;

        // Set after the head items are attached, so they shrink with the head.
        character.Head.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
	}

	/// <summary>
	/// Expects a texture name with at least four '_'-separated parts. The first three give the
	/// prefab path, for example "A_B_C_Greyscale" maps to "Prefabs/Characters/A/B/B_C". A fourth
	/// part of "Greyscale" tints the material with a random RGB colour. Reading .material gives
	/// this object its own material instance, so the tint does not spread to other objects.
	/// </summary>
	GameObject CreateObject (Texture texture) {
		string[] names = texture.name.Split ('_');

		string finalPrefab = "Prefabs/Characters/" + names [0] + "/" + names [1] + "/" + names [1] + "_" +  names [2];
		GameObject go = UnityEngine.Object.Instantiate (Resources.Load (finalPrefab) as GameObject);

		// Set texture
		Material goMat = go.GetComponentInChildren<Renderer> ().material;

		if (names [3] == "Greyscale") {
			goMat.color = new Color (UnityEngine.Random.Range (0.0f, 1.0f), UnityEngine.Random.Range (0.0f, 1.0f), UnityEngine.Random.Range (0.0f, 1.0f));
		}

		goMat.mainTexture = texture;

		return go;
	}

	/// <summary>
	/// Same mapping as the single-texture overload, reading the texture at index from the array.
	/// </summary>
	GameObject CreateObject (Texture [] array, int index) {
		string[] names = array [index].name.Split ('_');

		string finalPrefab = "Prefabs/Characters/" + names [0] + "/" + names [1] + "/" + names [1] + "_" + names [2];
		GameObject go = UnityEngine.Object.Instantiate (Resources.Load (finalPrefab) as GameObject);

		// Set texture
		Material goMat = go.GetComponentInChildren<Renderer> ().material;

		if (names [3] == "Greyscale") {
			goMat.color = new Color (UnityEngine.Random.Range (0.0f, 1.0f), UnityEngine.Random.Range (0.0f, 1.0f), UnityEngine.Random.Range (0.0f, 1.0f));
		}

		goMat.mainTexture = array [index];

		return go;
	}

	/// <summary>
	/// Returns the smallest positive integer whose decimal text appears in no texture name. The
	/// outer bound grows each time a match is found, so the scan continues until a number misses.
	/// Names holding "1" and "2" but no "3" give 3, and an empty array gives 1. Because matching is
	/// by substring, "12" counts for both 1 and 2.
	/// </summary>
	int FindMax (Texture [] array) {
		int i = 1;
		for (int j = 0; j < i; j++) {
			for (int k = 0; k < array.Length; k++) {
				if (array [k].name.Contains ("" + i)) {
					i++;
					break;
				}
			}
		}

		return i;
	}

	/// <summary>
	/// Kills and destroys every listed character, the avatar included, then removes the parent.
	/// Clearing the flag makes the next CreateCharacters call add the avatar again.
	/// </summary>
	public void Destroy () {
		for (int i = 0; i < CharacterList.Count; i++) {
			CharacterList [i].Kill ();
			UnityEngine.Object.Destroy (CharacterList [i].gameObject);
		}

		CharacterList.Clear ();

		UnityEngine.Object.Destroy (m_Parent);
		m_Parent = null;

		MainCharCreated = false;
    }

	public void ShowCharacters (bool show) {
		if (m_Parent != null) {
			m_Parent.SetActive (show);
		}

		// Runs even when no parent exists.
		EmotionCard.ShowAll (show);
	}

    // Update max stamina of all characters based on gambler level
    public void UpdateMaxStaminaBonus()
    {
        // Three base points plus 0.333 per gambler level: level 0 gives 3, level 3 gives 3.999.
        MaxCustomerStamina = (3f + 0.333f * AccountManager.Instance.GamblerLV);
        for (int i = 0; i < CharacterList.Count; i++)
            CharacterList[i].UpdateMaxStaminaLevels(MaxCustomerStamina);
    }

    // Returns true if any character is depleted
    public bool IsSomeCharacterDepleted()
    {
        // Stops at the first character at or below zero; an empty list yields false.
        bool isSomeCharacterDepleted = false;
        for (int i=0; i < CharacterList.Count; i++)
        {
            if (CharacterList[i].GetStaminaPercentage() <= 0)
            {
                isSomeCharacterDepleted = true;
                break;
            }
        }
        return isSomeCharacterDepleted;
    }

    // Changes the stamina of all the characters in list by a certain amount
    // passed in
    public void ChangeAllCharacterStamina(float stamina)
    {
        for (int i = 0; i < CharacterList.Count; i++)
        {
            CharacterList[i].ChangeCurrentStamina(stamina);
            // Logs once per character.
            Debug.Log("stamina changed");
        }
    }

    public void PlayRandomMaleSFX()
    {
        // The int bounds give 0, 1 or 2 with equal odds, and each value has a case.
        switch (UnityEngine.Random.Range(0, 3))
        {
            case 0:
                AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.NPC_Selection_Male_01);
                break;
            case 1:
                AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.NPC_Selection_Male_02);
                break;
            case 2:
                AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.NPC_Selection_Male_03);
                break;
        }
    }

    public void PlayRandomFemaleSFX()
    {
        switch (UnityEngine.Random.Range(0, 3))
        {
            case 0:
                AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.NPC_Selection_Female_01);
                break;
            case 1:
                AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.NPC_Selection_Female_02);
                break;
            case 2:
                AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.NPC_Selection_Female_03);
                break;
        }
    }

    void Update () {
	}

    /// <summary>
    /// Name becomes the guest's CharacterName and Path is the Resources prefab path.
    /// </summary>
    public class SpecialCharacter
    {
        public string Path;
        public string Name;
    }
}
