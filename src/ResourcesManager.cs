/*
 * Holds a lazily created single instance, lookup tables from GameTexture keys to textures and
 * sprites and from GameAudio keys to audio clips, an initialization flag, a loading sprite, and
 * many integer constants. The constants are grouped under section comments, and each name extends
 * the name of a group above it, so PREFABS_CHARACTERS_FEMALE_HAIR_MATERIALS sits under
 * PREFABS_CHARACTERS_FEMALE_HAIR. Being const, their values are fixed at compile time and copied
 * into each place that reads them.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class ResourcesManager
{
    /// <summary>
    /// Single shared instance slot; only the Instance getter assigns it, on first access, so it
    /// stays null until then.
    /// </summary>
    private static ResourcesManager s_ResourcesManager;

    /// <summary>
    /// The texture map and the sprite map use the same GameTexture key type, so one key can have an
    /// entry in each; with no initializer, both start null.
    /// </summary>
    Dictionary<GameTexture, Texture2D> m_ResourceMap;
    Dictionary<GameTexture, Sprite> m_SpriteResourceMap;

    /// <summary>
    /// A Dictionary holds at most one entry per key, so each GameAudio value maps to at most one
    /// clip; this field also starts null.
    /// </summary>
    Dictionary<GameAudio, AudioClip> m_AudioMap;

    /// <summary>
    /// Starts false, the default for bool.
    /// </summary>
    public bool IsInitialized;

    public const int AUDIO = 1;
    public const int MATERIAL = 10;
    /// <summary>
    /// Several of these share a value: AUDIO and PREFABS are both 1, and MODELS, NEW_LIGHTS and
    /// TEXTURES are all 0. The values therefore cannot tell the sections apart.
    /// </summary>
    public const int MODELS = 0, NEW_LIGHTS = 0, PREFABS = 1, PROFANITY = 25, TEXTURES = 0;

    public Sprite LoadingSprite;

    // AUDIO
    public const int AUDIO_CHARACTERS = 7, AUDIO_KENO = 2, AUDIO_ROULETTE = 43, AUDIO_SFX = 10;

    // MATERIALS
    public const int MATERIAL_PINBALL = 0, MATERIAL_WHEELOFFORTUNE = 7;
    public const int MATERIAL_PINBALL_MATERIALS_DESKTOP = 10, MATERIAL_PINBALL_MATERIALS_MOBILE = 21;
    /// <summary>
    /// The double underscores are part of these names, so any reference must spell them exactly.
    /// </summary>
    public const int MATERIAL_PINBALL_MATERIALS_MOBILE__MISC = 5, MATERIAL_PINBALL_MATERIALS_MOBILE__MISC__LCD = 2;

    // MODELS
    public const int MODELS_PINBALL = 0, MODELS_PINBALL_MODELS_DESKTOP = 103, MODELS_PINBALL_MODELS_MOBILE = 102;
    public const int MODELS_PINBALL_MODELS_MOBILE_MATERIALS = 97;

    // PREFABS
    public const int PREFABS_CHARACTERS = 0, PREFABS_GAMES = 2, PREFABS_GAMEUI = 1, PREFABS_MATERIALS = 1, PREFABS_PARTICLES = 0, PREFABS_SCRATCH_CARDS = 4;
    public const int PREFABS_CHARACTERS_FEMALE = 0, PREFABS_CHARACTERS_MALE = 0;
    public const int PREFABS_CHARACTERS_FEMALE_ACCESSORIES = 2, PREFABS_CHARACTERS_FEMALE_CLOTHES = 20, PREFABS_CHARACTERS_FEMALE_HAIR = 31, PREFABS_CHARACTERS_FEMALE_HANDSLEGS = 2, PREFABS_CHARACTERS_FEMALE_HATS = 29, PREFABS_CHARACTERS_FEMALE_SHOES = 1, PREFABS_CHARACTERS_FEMALE_SKINS = 2, PREFABS_CHARACTERS_FEMALE_SPECIAL = 0;
    public const int PREFABS_CHARACTERS_FEMALE_HAIR_MATERIALS = 5;
    public const int PREFABS_CHARACTERS_FEMALE_SPECIAL_COWGIRL = 8, PREFABS_CHARACTERS_FEMALE_SPECIAL_CROUPIER = 8, PREFABS_CHARACTERS_FEMALE_SPECIAL_GODDESS = 10, PREFABS_CHARACTERS_FEMALE_SPECIAL_QUEEN = 10, PREFABS_CHARACTERS_FEMALE_SPECIAL_SCHOOLGIRL_DARK = 6, PREFABS_CHARACTERS_FEMALE_SPECIAL_SCHOOLGIRL_LIGHT = 7;

    public const int PREFABS_CHARACTERS_MALE_BEARDS = 12, PREFABS_CHARACTERS_MALE_GLASSES = 2, PREFABS_CHARACTERS_MALE_HAIR = 21, PREFABS_CHARACTERS_MALE_HATS = 25, PREFABS_CHARACTERS_MALE_MUSTACHES = 6, PREFABS_CHARACTERS_MALE_PANTS = 14, PREFABS_CHARACTERS_MALE_SHOES = 1, PREFABS_CHARACTERS_MALE_SKINS = 2, PREFABS_CHARACTERS_MALE_SPECIAL = 0, PREFABS_CHARACTERS_MALE_TOPS = 26;
    public const int PREFABS_CHARACTERS_MALE_SPECIAL_BROKE = 6, PREFABS_CHARACTERS_MALE_SPECIAL_COWBOY = 6, PREFABS_CHARACTERS_MALE_SPECIAL_CROUPIER = 9, PREFABS_CHARACTERS_MALE_SPECIAL_DRACULA = 9, PREFABS_CHARACTERS_MALE_SPECIAL_ELVIS = 6, PREFABS_CHARACTERS_MALE_SPECIAL_JACK = 10, PREFABS_CHARACTERS_MALE_SPECIAL_KING = 13, PREFABS_CHARACTERS_MALE_SPECIAL_NINJA = 7;

    public const int PREFABS_GAMES_BINGO_PREFABS = 0, PREFABS_GAMES_PHYSMATERIALS = 5, PREFABS_GAMES_PINBALLPREFABS = 0;
    public const int PREFABS_GAMES_PINBALLPREFABS_BALL = 0, PREFABS_GAMES_PINBALLPREFABS_LCD_ANIMATIONS = 0, PREFABS_GAMES_PINBALLPREFABS_MOBILETODESKTOP = 0;

    public const int PREFABS_GAMEUI_BLACKJACK = 1, PREFABS_GAMEUI_CARDS2D = 2, PREFABS_GAMEUI_CELEBRATION = 0, PREFABS_GAMEUI_INVENTORY = 0, PREFABS_GAMEUI_LEADERBOARDS = 0, PREFABS_GAMEUI_LOTTO = 20, PREFABS_GAMEUI_PACHINKO = 8;
    /// <summary>
    /// The four constants named after card suits each hold 13.
    /// </summary>
    public const int PREFABS_GAMEUI_CARDS2D_CLUBS = 13, PREFABS_GAMEUI_CARDS2D_DIAMONDS = 13, PREFABS_GAMEUI_CARDS2D_HEARTS = 13, PREFABS_GAMEUI_CARDS2D_SPADES = 13;


    // TEXTURES
    public const int TEXTURES_COINS = 20, TEXTURES_PATTERNS = 21, TEXTURES_REWARDS = 2, TEXTURES_SHOP_ICONS = 344, TEXTURES_UI = 64;
    public const int TEXTURES_PATTERNS_FLOORROOMSPATTERNS = 42;
    public const int TEXTURES_UI_CHARACTER = 7, TEXTURES_UI_ELEMENTS = 21, TEXTURES_UI_TUTORIAL = 16;
    /// <summary>
    /// The values are not sums of their subgroups. TEXTURES_UI is 64, while its three subgroups add
    /// to 7 + 21 + 16 = 44. TEXTURES_UI_ELEMENTS_ICONS holds 22, more than the 21 of its parent.
    /// </summary>
    public const int TEXTURES_UI_ELEMENTS_ICONS = 22;
}
