/*
 * Packs 32 on/off flags, numbered 1 to 32, into one uint. Numbers out of range are logged and
 * ignored, and IsEnabled() without an argument reports whether any flag is on.
 */
using Pure.Util;
using UnityEngine;

public class CSmallFlag
{
    uint m_Flag = 0;
    public CSmallFlag()
    {

    }

    //[1~32]
    public void Enable( int i, bool bOn )
    {
        if (i < 1 || i > 32)
        {
            Debug.Log( string.Format( "CSmallFlag::Enable i {0} is out of bound", i ) );
            return;
        }
        // Flag numbers are 1-based, so Enable(3, true) sets bit 2 and m_Flag becomes 4.
        i--;

        if (bOn)
        {
            m_Flag |= (uint)(1 << i);
        }
        else
        {
            m_Flag &= ~(uint)(1 << i);
        }
    }

    public bool IsEnabled( int i )
    {
        if (i < 1 || i > 32)
        {
            Debug.Log( string.Format( "CSmallFlag::IsEnabled i {0} is out of bound", i ) );
            return false;
        }

        i--;
        return (m_Flag & (uint)(1 << i)) != 0;
    }

    public bool IsEnabled()
    {
        return m_Flag != 0;
    }

    public void Clear()
    {
        m_Flag = 0;
    }

}
