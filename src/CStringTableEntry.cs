/*
 * A table row holding the ID and Value columns; a missing column leaves an empty string.
 */
using Pure.Util;

public class CStringTableEntry<KeyT> : CTableEntry<KeyT>
{
    //string Table
    public string m_sID;
    public string m_sValue;

    public CStringTableEntry()
    {

    }

    public override void OnHandleData( CDataHandler handler )
    {
        handler.GetValueAsString( "ID", out m_sID );
        handler.GetValueAsString( "Value", out m_sValue );
    }
}
