using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scales interface panels open and closed over a few frames. A panel grows from nothing to full
/// size; a hidden panel shrinks to nothing and is then deactivated, so its toggle sees it closed.
/// </summary>
public class UiAnimationsManager
{
    private class PanelAnimation
    {
        public RectTransform Panel;
        public bool ScaleX;
        public bool ScaleY;
        public float Speed;
        public float Progress;
        public bool Hide;
        public GameObject HideObj;
    }

    private static UiAnimationsManager s_Instance;

    private List<PanelAnimation> m_Animations = new List<PanelAnimation>();

    private UiAnimationsManager()
    {
    }

    public static UiAnimationsManager Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new UiAnimationsManager();
            }

            return s_Instance;
        }
    }

    /// <summary>
    /// Starts with no animation running.
    /// </summary>
    public void Start()
    {
        m_Animations.Clear();
    }

    /// <summary>
    /// Advances every running animation by this frame's time. A finished hide deactivates its
    /// object and puts the panel back to full size for the next time it is shown.
    /// </summary>
    public void Update()
    {
        for (int i = 0; i < m_Animations.Count; i++)
        {
            PanelAnimation anim = m_Animations[i];
            if (anim.Panel == null)
            {
                m_Animations.RemoveAt(i);
                i--;
                continue;
            }

            anim.Progress = Mathf.Min(1f, anim.Progress + anim.Speed * Time.deltaTime);
            ApplyScale(anim, anim.Hide ? 1f - anim.Progress : anim.Progress);

            if (anim.Progress >= 1f)
            {
                if (anim.Hide)
                {
                    anim.HideObj.SetActive(false);
                    ApplyScale(anim, 1f);
                }
                m_Animations.RemoveAt(i);
                i--;
            }
        }
    }

    /// <summary>
    /// Grows the panel from zero to full size along the chosen axes; at speed 5 it takes 0.2 s.
    /// </summary>
    public void AddGrowFromCornerUi(RectTransform panel, bool scaleX, bool scaleY, float speed)
    {
        Add(new PanelAnimation { Panel = panel, ScaleX = scaleX, ScaleY = scaleY, Speed = speed });
    }

    /// <summary>
    /// Shrinks the panel from full size to zero along the chosen axes, then deactivates obj.
    /// </summary>
    public void AddHideToCornerUi(RectTransform panel, bool scaleX, bool scaleY, float speed, GameObject obj)
    {
        Add(new PanelAnimation { Panel = panel, ScaleX = scaleX, ScaleY = scaleY, Speed = speed, Hide = true, HideObj = obj });
    }

    /// <summary>
    /// A panel runs one animation at a time: a new one replaces the one it had.
    /// </summary>
    private void Add(PanelAnimation anim)
    {
        m_Animations.RemoveAll(a => a.Panel == anim.Panel);
        m_Animations.Add(anim);
        ApplyScale(anim, anim.Hide ? 1f : 0f);
    }

    private static void ApplyScale(PanelAnimation anim, float value)
    {
        Vector3 scale = anim.Panel.localScale;
        if (anim.ScaleX)
        {
            scale.x = value;
        }
        if (anim.ScaleY)
        {
            scale.y = value;
        }
        anim.Panel.localScale = scale;
    }
}
