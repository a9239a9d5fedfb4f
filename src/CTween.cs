/*
 * Base for tweens stepped by CTweenManager; Playing exposes m_bStart, which subclasses set.
 */
using Pure.Util;
using UnityEngine;

public abstract class CTween
{
    protected bool m_bStart;

    public abstract void Update();
    public abstract void Finish();

    public bool Playing
    {
        get { return m_bStart; }
    }
}
