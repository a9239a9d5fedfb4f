/*
 * Loads an XML table from a Unity Resources text asset into a dictionary of entries keyed by int
 * or string. Load clears earlier data, strips a UTF-8 byte order mark and parses the text. It then
 * creates a CDataHandler for row 1, 2, 3 and so on, and each fresh EntryT reads its columns
 * through OnHandleData before it is keyed and stored. Keys come either from the row number
 * (autoKey) or from the text of each row's first column. FindEntry looks entries up afterwards and
 * also leaves the result in the public m_Entry field.
 */
using Pure.Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace Pure.Util
{
    public class CTable<KeyT, EntryT>
        where EntryT : CTableEntry<KeyT>, new()
    {
        public Dictionary<KeyT, EntryT> m_FindData = new Dictionary<KeyT, EntryT>();
        int m_iTableID = -1;
        bool m_bAutoKey;
        //row ID
        string m_sRowID;
        int m_iRowID;
        public EntryT m_Entry;

        public CTable( bool autoKey )
        {
            m_bAutoKey = autoKey;
            //set row id as 0 (default)
            m_iTableID = -1;
            m_iRowID = 0;
            m_sRowID = String.Empty;

            //check the key format
            if (typeof( KeyT ) == typeof( String ) ||
                typeof( KeyT ) == typeof( int ))
            {
            }
            else
            {
                // An unsupported key type is only logged; a later Load throws an
                // InvalidCastException when it casts the row key.
                UnityEngine.Debug.LogError( "CTable.cs, " + typeof( KeyT ).ToString() + "is invaild Key format!, 'int' or 'string' only." );
            }

        }

        /*Data*/
        public Dictionary<KeyT, EntryT> GetData()
        {
            return m_FindData;
        }

        public int GetSize()
        {
            return m_FindData.Count;
        }

        /*Manager*/

        //Find data in m_FindData List
        public EntryT FindEntry( KeyT key )
        {
            //find
            if (m_FindData.TryGetValue( key, out m_Entry ))
            {
                // On a miss, TryGetValue has already set m_Entry to default, so the field does not
                // keep an earlier hit; the method then returns default.
                return m_Entry;
            }

            //not found
            return default( EntryT );
        }

        //TableID : initial parameter
        public bool Load( string filename, int tableID )
        {
            //check if didn't set TableID (default is undefind=-1)
            if (tableID < 0)
            {
                return false;
            }

            bool bSucc = true;

            //Unload data
            Unload();

            //Open File
            XmlDocument doc = new XmlDocument();
            string sdata = string.Empty;
            UnityEngine.TextAsset asset = UnityEngine.Resources.Load(filename,typeof(UnityEngine.TextAsset)) as UnityEngine.TextAsset;
            if(asset == null)
            {
                return false;
            }
            sdata = asset.text;
            Byte[] s = System.Text.Encoding.UTF8.GetBytes(sdata);
            // Removes a leading UTF-8 byte order mark (EF BB BF) so the XML text handed to LoadXml
            // starts at its first real character.
            if(s[0] == 0xef && s[1] == 0xbb && s[2] == 0xbf)
            {
                Byte[] dataS = new Byte[s.Length-3];
                Array.Copy(s,3,dataS,0 ,s.Length -3);
                sdata = System.Text.Encoding.UTF8.GetString(dataS);
            }
            doc.LoadXml(sdata);

            //check if get doc
            if (doc != null)
            {
                m_iTableID = tableID;

                //start to handle every rows
                do
                {
                    // m_iRowID starts at 0 after Unload, so the first pass reads row 1.
                    m_iRowID++;

                    CDataHandler handler = new CDataHandler( doc, m_iTableID, m_iRowID, out m_sRowID );

                    //check row if aventure end
                    if (handler.GetRowEndFlag() == 2)
                    {
                        //going to leave row handling
                        m_iRowID = 0;
                        bSucc = true;
                        m_iTableID = -1;
                        UnityEngine.Debug.LogError( "CTable.cs, Can't found row data!" );
                        return false;
                    }

                    KeyT key;

                    //Key setting
                    if (m_bAutoKey == true)
                    {
                        //auto creat key by initial value and incress automatically
                        EntryT insEntry = new EntryT();
                        insEntry.OnHandleData( handler );

                        if (typeof( KeyT ) == typeof( int ))
                        {
                            // Auto keys are the 1-based row numbers, so the third row gets 3 or
                            // "3", and no two rows of one load collide.
                            key = (KeyT)(object)m_iRowID;
                        }
                        else
                        {
                            key = (KeyT)(object)m_iRowID.ToString();
                        }

                        insEntry.setKey( key );
                        m_FindData.Add( key, insEntry );
                    }
                    else
                    {
                        //set Key
                        if (typeof( KeyT ) == typeof( int ))
                        {
                            int iKey;

                            if (int.TryParse( m_sRowID, out iKey ))
                            {
                                key = (KeyT)(object)iKey;
                            }
                            else
                            {
                                UnityEngine.Debug.LogError( "CTable.cs, The Key '" + m_sRowID + "' can't be transformed to 'int' format!" );
                                // Returning here keeps the entries already stored and leaves
                                // m_iRowID and m_iTableID mid-load; the next Load resets them
                                // through Unload.
                                return false;
                            }
                        }
                        else //other
                        {
                            key = (KeyT)(object)m_sRowID;
                        }

                        //check the data if exist
                        if (m_FindData.ContainsKey( key ))
                        {
                            // For duplicate keys the first row wins, and later rows with that key
                            // are skipped with this warning.
                            UnityEngine.Debug.LogWarning( "CTable.cs, The Key '" + key.ToString() + "' had exist!" );
                        }
                        else //set data
                        {
                            EntryT insEntry = new EntryT();

                            insEntry.OnHandleData( handler );
                            insEntry.setKey( key );
                            m_FindData.Add( key, insEntry );
                        }
                    }

                    // The last row is stored before this check, so it is not lost when the loop
                    // ends.
                    if (handler.GetRowEndFlag() == 1)
                    {
                        //initial
                        m_iRowID = 0;
                        m_iTableID = -1;
                        bSucc = true;
                        break;
                    }
                }
                while (bSucc);

                return true;

            }
            else //PARSE BRANCH
            {
                UnityEngine.Debug.LogError( String.Format( "CTable.cs, Load Xml file {0} fail!", filename ) );
                return false;
            }
        }

        public void Unload()
        {
            if (m_FindData.Count != 0)
                m_FindData.Clear();

            //reset parameter
            m_iTableID = -1;
            m_iRowID = 0;
        }
    }
}
