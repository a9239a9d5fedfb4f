/*
 * Holds tweens by name and updates or finishes all of them together. Adding under an existing name
 * replaces the old tween without calling its Finish.
 */
using Pure.Util;
using System.Collections.Generic;
using UnityEngine;

public class CTweenManager
{
    Dictionary<string, CTween> m_Data = new Dictionary<string, CTween>();

    public void Add( string name, CTween obj )
    {
        CTween p;
        if (m_Data.TryGetValue( name, out p ) == false)
        {
            m_Data.Add( name, obj );
        }
        else
        {
            //abort old and set new
            m_Data[name] = obj;
        }
    }

    public void Finish()
    {
        foreach (KeyValuePair<string, CTween> tween in m_Data)
        {
            tween.Value.Finish();
        }
    }

    public void Update()
    {
        // Tweens must not call Add from Update or Finish, because changing the dictionary during
        // foreach throws.
        foreach (KeyValuePair<string, CTween> tween in m_Data)
        {
            tween.Value.Update();
        }
    }
}
