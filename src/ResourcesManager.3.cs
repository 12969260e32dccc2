using System;
using System.Collections.Generic;
using UnityEngine;

public partial class ResourcesManager {
    public enum GameTexture
    {
        MenuBackground,
        BalloonBackground,
        RedBalloon,
        BlueBalloon,
        GreenBalloon,
        WhiteBalloon,
        YellowBalloon,
        CutExplazon1,
        CutExplazon2,
        CutExplazon3,
        CutExplazon4,
        CutExplazon5,
        CutExplazon6,
        CutExplazon7,
        CutExplazon8,
        CutExplazon9,
        CutExplazon10,
        CutExplazon11,
        CutExplazon12,
        CutExplazon13,
        CutExplazon14,
        CutExplazon15,
        CutExplazon16,
        CutExplazon17,
        CutExplazon18,
        CutExplazon19,
        CutExplazon20,
        BalloonExplode
    }
    public enum GameAudio
    {
        MenuBackground,
        Move,
        Explosion,
        Appear
    }

    /// <summary>
    /// Created lazily on first access and not thread-guarded; Init must still be called before the
    /// maps are used.
    /// </summary>
    public static ResourcesManager Instance
    {
        get
        {
            if (s_ResourcesManager == null)
            {
                s_ResourcesManager = new ResourcesManager();
            }

            return s_ResourcesManager;
        }

    }
    public float MoveScaleFactor { get; private set; }

    public float ScreenSizeFactor { get; private set; }

    /// <summary>
    /// Calling again replaces all three lookups with empty ones, dropping anything loaded.
    /// </summary>
    public void Init()
    {
        m_AudioMap = new Dictionary<GameAudio, AudioClip>();
        m_ResourceMap = new Dictionary<GameTexture, Texture2D>();
        m_SpriteResourceMap = new Dictionary<GameTexture, Sprite>();

        MoveScaleFactor = 1;
        ScreenSizeFactor = 2;
        // Widths must match exactly: 640 or 720 give half-size factors, 320 gives a quarter move
        // and half screen size, any other width keeps 1 and 2.
        if (Screen.width.Equals(640) || Screen.width.Equals(720))
        {
            MoveScaleFactor = .5f;
            ScreenSizeFactor = 1f;
        }
        else if (Screen.width.Equals(320))
        {
            MoveScaleFactor = .25f;
            ScreenSizeFactor = .5f;
        }
        // Whatever width matched above, MoveScaleFactor always ends at 0.25 here; only
        // ScreenSizeFactor keeps the width-based value.
        MoveScaleFactor = 0.25f;
        IsInitialized = true;
    }
}
