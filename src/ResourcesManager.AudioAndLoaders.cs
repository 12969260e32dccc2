/*
 * Maps named game sounds to Unity Resources paths and loads audio clips, textures and sprites on
 * demand. Each result is cached by its enum key in a dictionary per asset type. The synchronous
 * getters load with Resources.Load on a cache miss and store the result, including a null one, so
 * a missing asset is looked up only once. GetSpriteAsync puts a placeholder sprite on an Image,
 * then passes a coroutine to Coroutiner.StartCoroutine; the coroutine loads with
 * Resources.LoadAsync and assigns the sprite when the request completes. The enum-keyed sprite
 * coroutine and GetSprite share m_SpriteResourceMap, so a sprite loaded by either is reused by the
 * other, while path-keyed loads use no cache.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class ResourcesManager
{
    /// <summary>
    /// Keys for every clip that GetAudioPath knows. A member's position has no link to its path.
    /// The Roulette members are in text order, so an offset from Roulette0 does not reach that
    /// number's clip: Roulette0 is 21, and Roulette0 + 2 is Roulette10, not Roulette2.
    /// </summary>
    public enum GameAudio
    {
        MainTheme,
        NPC_Selection_Default,
        NPC_Selection_Female_01,
        NPC_Selection_Female_02,
        NPC_Selection_Female_03,
        NPC_Selection_Male_01,
        NPC_Selection_Male_02,
        NPC_Selection_Male_03,
        Keno_Number_Dealt,
        Casino_SFX_Roulette_PlaceChips,
        Casino_SFX_Roulette_Spin,
        AMBIENCES_Medieval_Village_loop_stereo,
        Casino_SFX_Click,
        Casino_SFX_GetMoney,
        Casino_SFX_PlaceItem,
        Casino_SFX_Slot_SpinLoop,
        MACHINE_Cartoon_Clicking_loop_mono,
        MUSIC_EFFECT_Orchestral_Brass_Negative_01_stereo,
        MUSIC_EFFECT_Orchestral_Brass_Positive_10_stereo,
        UI_Error_Subtle_Deep_stereo,
        Keno_ButtonPress,
        Roulette0,
        Roulette1,
        Roulette10,
        Roulette11,
        Roulette12,
        Roulette13,
        Roulette14,
        Roulette15,
        Roulette16,
        Roulette17,
        Roulette18,
        Roulette19,
        Roulette2,
        Roulette20,
        Roulette21,
        Roulette22,
        Roulette23,
        Roulette24,
        Roulette25,
        Roulette26,
        Roulette27,
        Roulette28,
        Roulette29,
        Roulette3,
        Roulette30,
        Roulette31,
        Roulette32,
        Roulette33,
        Roulette34,
        Roulette35,
        Roulette36,
        Roulette4,
        Roulette5,
        Roulette6,
        Roulette7,
        Roulette8,
        Roulette9,
        RouletteDoubleZero,
        RouletteGoodluck,
        RouletteNomorebets,
        RoulettePlacebets,
        New_Message,
    }

    /// <summary>
    /// Returns a path relative to a Resources folder, without file extension, which is the form
    /// Resources.Load expects. Paths are not built from member names, and several contain spaces
    /// the names lack; for example, Keno_ButtonPress maps to "Keno_Button Press". A new member
    /// therefore needs its own case here, or the default throws.
    /// </summary>
    public string GetAudioPath(GameAudio gameAudio) {
        switch (gameAudio) {
            case GameAudio.MainTheme:
                return "Audio/Main Theme";
            case GameAudio.NPC_Selection_Default:
                return "Audio/Characters/NPC_Selection_Default";
            case GameAudio.NPC_Selection_Female_01:
                return "Audio/Characters/NPC_Selection_Female_01";
            case GameAudio.NPC_Selection_Female_02:
                return "Audio/Characters/NPC_Selection_Female_02";
            case GameAudio.NPC_Selection_Female_03:
                return "Audio/Characters/NPC_Selection_Female_03";
            case GameAudio.NPC_Selection_Male_01:
                return "Audio/Characters/NPC_Selection_Male_01";
            case GameAudio.NPC_Selection_Male_02:
                return "Audio/Characters/NPC_Selection_Male_02";
            case GameAudio.NPC_Selection_Male_03:
                return "Audio/Characters/NPC_Selection_Male_03";
            case GameAudio.Keno_Number_Dealt:
                return "Audio/Keno/Keno_Number_Dealt";
            case GameAudio.Casino_SFX_Roulette_PlaceChips:
                return "Audio/Roulette/Casino_SFX_Roulette_PlaceChips";
            case GameAudio.Casino_SFX_Roulette_Spin:
                return "Audio/Roulette/Casino_SFX_Roulette_Spin";
            case GameAudio.AMBIENCES_Medieval_Village_loop_stereo:
                return "Audio/SFX/AMBIENCES_Medieval_Village_loop_stereo";
            case GameAudio.Casino_SFX_Click:
                return "Audio/SFX/Casino_SFX_Click";
            case GameAudio.Casino_SFX_GetMoney:
                return "Audio/SFX/Casino_SFX_GetMoney";
            case GameAudio.Casino_SFX_PlaceItem:
                return "Audio/SFX/Casino_SFX_PlaceItem";
            case GameAudio.Casino_SFX_Slot_SpinLoop:
                return "Audio/SFX/Casino_SFX_Slot_SpinLoop";
            case GameAudio.MACHINE_Cartoon_Clicking_loop_mono:
                return "Audio/SFX/MACHINE_Cartoon_Clicking_loop_mono";
            case GameAudio.MUSIC_EFFECT_Orchestral_Brass_Negative_01_stereo:
                return "Audio/SFX/MUSIC_EFFECT_Orchestral_Brass_Negative_01_stereo";
            case GameAudio.MUSIC_EFFECT_Orchestral_Brass_Positive_10_stereo:
                return "Audio/SFX/MUSIC_EFFECT_Orchestral_Brass_Positive_10_stereo";
            case GameAudio.UI_Error_Subtle_Deep_stereo:
                return "Audio/SFX/UI_Error_Subtle_Deep_stereo";

            case GameAudio.Keno_ButtonPress:
                return "Audio/Keno/Keno_Button Press";
            case GameAudio.Roulette0:
                return "Audio/Roulette/Roulette 0";
            case GameAudio.Roulette1:
                return "Audio/Roulette/Roulette 1";
            case GameAudio.Roulette10:
                return "Audio/Roulette/Roulette 10";
            case GameAudio.Roulette11:
                return "Audio/Roulette/Roulette 11";
            case GameAudio.Roulette12:
                return "Audio/Roulette/Roulette 12";
            case GameAudio.Roulette13:
                return "Audio/Roulette/Roulette 13";
            case GameAudio.Roulette14:
                return "Audio/Roulette/Roulette 14";
            case GameAudio.Roulette15:
                return "Audio/Roulette/Roulette 15";
            case GameAudio.Roulette16:
                return "Audio/Roulette/Roulette 16";
            case GameAudio.Roulette17:
                return "Audio/Roulette/Roulette 17";
            case GameAudio.Roulette18:
                return "Audio/Roulette/Roulette 18";
            case GameAudio.Roulette19:
                return "Audio/Roulette/Roulette 19";
            case GameAudio.Roulette2:
                return "Audio/Roulette/Roulette 2";
            case GameAudio.Roulette20:
                return "Audio/Roulette/Roulette 20";
            case GameAudio.Roulette21:
                return "Audio/Roulette/Roulette 21";
            case GameAudio.Roulette22:
                return "Audio/Roulette/Roulette 22";
            case GameAudio.Roulette23:
                return "Audio/Roulette/Roulette 23";
            case GameAudio.Roulette24:
                return "Audio/Roulette/Roulette 24";
            case GameAudio.Roulette25:
                return "Audio/Roulette/Roulette 25";
            case GameAudio.Roulette26:
                return "Audio/Roulette/Roulette 26";
            case GameAudio.Roulette27:
                return "Audio/Roulette/Roulette 27";
            case GameAudio.Roulette28:
                return "Audio/Roulette/Roulette 28";
            case GameAudio.Roulette29:
                return "Audio/Roulette/Roulette 29";
            case GameAudio.Roulette3:
                return "Audio/Roulette/Roulette 3";
            case GameAudio.Roulette30:
                return "Audio/Roulette/Roulette 30";
            case GameAudio.Roulette31:
                return "Audio/Roulette/Roulette 31";
            case GameAudio.Roulette32:
                return "Audio/Roulette/Roulette 32";
            case GameAudio.Roulette33:
                return "Audio/Roulette/Roulette 33";
            case GameAudio.Roulette34:
                return "Audio/Roulette/Roulette 34";
            case GameAudio.Roulette35:
                return "Audio/Roulette/Roulette 35";
            case GameAudio.Roulette36:
                return "Audio/Roulette/Roulette 36";
            case GameAudio.Roulette4:
                return "Audio/Roulette/Roulette 4";
            case GameAudio.Roulette5:
                return "Audio/Roulette/Roulette 5";
            case GameAudio.Roulette6:
                return "Audio/Roulette/Roulette 6";
            case GameAudio.Roulette7:
                return "Audio/Roulette/Roulette 7";
            case GameAudio.Roulette8:
                return "Audio/Roulette/Roulette 8";
            case GameAudio.Roulette9:
                return "Audio/Roulette/Roulette 9";
            case GameAudio.RouletteDoubleZero:
                return "Audio/Roulette/Roulette Double Zero";
            case GameAudio.RouletteGoodluck:
                return "Audio/Roulette/Roulette Good luck";
            case GameAudio.RouletteNomorebets:
                return "Audio/Roulette/Roulette No more bets";
            case GameAudio.RoulettePlacebets:
                return "Audio/Roulette/Roulette Place bets";
            case GameAudio.New_Message:
                return "Audio/SFX/New_Message";
            default:
                // Reached only by an integer cast to GameAudio outside the declared members, since
                // every member has a case. GetAudio calls this before its Add, so the throw leaves
                // nothing cached for such a value.
                throw new ArgumentOutOfRangeException("gameAudio");
        }
    }

    /// <summary>
    /// An explicit loadingSprit takes precedence over the shared LoadingSprite. If both are null,
    /// the image keeps whatever sprite it already had until the load finishes. The placeholder is
    /// set before the coroutine starts so that a cached result can overwrite it.
    /// </summary>
    public void GetSpriteAsync(Image image, GameTexture textureEnum, Sprite loadingSprit = null) {
        if (loadingSprit != null) {
            image.sprite = loadingSprit;
        } else if (LoadingSprite != null) {
            image.sprite = LoadingSprite;
        }

        Coroutiner.StartCoroutine(LoadAsync(image, textureEnum));

    }


    /// <summary>
    /// On a cache hit this iterator has no yield, so it assigns the sprite on its first step and
    /// never waits on a request.
    /// </summary>
    private IEnumerator LoadAsync(Image image, GameTexture textureEnum) {
        Sprite texture;
        if (m_SpriteResourceMap.TryGetValue(textureEnum, out texture) == false) {
            // A miss starts an asynchronous load, and yielding the ResourceRequest suspends the
            // coroutine until Unity finishes it. Two calls for the same texture made before either
            // completes both miss the cache, and both load.
            ResourceRequest request = Resources.LoadAsync(GetTexturePath(textureEnum), typeof(Sprite));
            yield return request;

            // request.asset is null when no Sprite exists at the path, so the placeholder is
            // replaced by no sprite at all.
            image.sprite = (Sprite) request.asset;
            // Stores the result even when it is null, so later requests for this texture reuse
            // that result instead of loading again; a load finished meanwhile is replaced.
            m_SpriteResourceMap[textureEnum] = image.sprite;
        } else {
            image.sprite = texture;
        }
    }

    /// <summary>
    /// Path-keyed loads are not cached, so each call issues a fresh request, and the result is only
    /// assigned to the image.
    /// </summary>
    private IEnumerator LoadAsync(Image image, string path) {
        ResourceRequest request = Resources.LoadAsync(path, typeof(Sprite));
        yield return request;

        image.sprite = (Sprite) request.asset;
    }

    /// <summary>
    /// Same placeholder precedence as the enum overload, but the load that follows always goes
    /// through Resources.LoadAsync.
    /// </summary>
    public void GetSpriteAsync(Image image, string path, Sprite loadingSprit = null) {

        if (loadingSprit != null) {
            image.sprite = loadingSprit;
        } else if (LoadingSprite != null) {
            image.sprite = LoadingSprite;
        }

        Coroutiner.StartCoroutine(LoadAsync(image, path));
    }

    public AudioClip GetAudio(GameAudio gameAudio) {
        AudioClip audio;
        // On the first request for a key, the clip loads synchronously. Resources.Load returns
        // null for a missing clip, and Add stores that null as well, so later calls return null
        // without retrying. Add cannot collide, because the key was just found absent and nothing
        // runs in between.
        if (m_AudioMap.TryGetValue(gameAudio, out audio) == false) {
            audio = (AudioClip) Resources.Load(GetAudioPath(gameAudio), typeof(AudioClip));
            m_AudioMap.Add(gameAudio, audio);
        }

        return audio;
    }

    public Texture2D GetTexture(GameTexture textureEnum) {
        Texture2D texture;
        // Textures are cached in m_ResourceMap, apart from sprites, so the same GameTexture can be
        // loaded once as a Texture2D and once again as a Sprite. A null from a missing asset is
        // cached like any other result.
        if (m_ResourceMap.TryGetValue(textureEnum, out texture) == false) {
            texture = (Texture2D) Resources.Load(GetTexturePath(textureEnum), typeof(Texture2D));

            m_ResourceMap.Add(textureEnum, texture);
        }

        return texture;
    }

    public Sprite GetSprite(GameTexture textureEnum) {
        Sprite sprite;
        // Shares m_SpriteResourceMap with the enum-keyed LoadAsync, so a sprite already stored by
        // the coroutine is returned without loading. A null stored there for a missing sprite is
        // returned as well. Add throws on an existing key, but the key was just checked absent and
        // no yield occurs before the Add.
        if (m_SpriteResourceMap.TryGetValue(textureEnum, out sprite) == false) {
            sprite = (Sprite) Resources.Load(GetTexturePath(textureEnum), typeof(Sprite));

            m_SpriteResourceMap.Add(textureEnum, sprite);
        }

        return sprite;
    }
}
