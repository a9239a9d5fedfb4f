/*
 * Reads one row of one table from a parsed XML document. Tables are Document/TableID_<n> elements,
 * each child of a table is a row, and each child of a row is a column named by its element. The
 * constructor locates the row (1-based) and reports the text of its first column as the row key,
 * and the GetValueAs methods then look up columns in that row. GetRowEndFlag tells CTable whether
 * to continue: 0 means more rows follow, 1 means this is the last row or the lookup stopped early,
 * and 2 means the table has no rows.
 */
using System;
using System.Globalization;
using System.Xml;

namespace Pure.Util
{
    public class CDataHandler
    {
        int m_iRowID;
        int m_iTableID;
        int m_iRowEnd;
        XmlNode m_DocNode;  //doc node
        XmlNode m_TableNode; //table node
        XmlNode m_RowNode;   //ROW node
        XmlNode m_ColNode;   //column node

        public CDataHandler( XmlNode docNode, int iTable, int iRow, out string RowFirstKey )
        {
            //default arg
            m_DocNode = docNode;
            m_TableNode = null;
            m_RowNode = null;
            m_iTableID = iTable;
            m_iRowID = iRow;
            // Starting at 1 makes an early return below, for a missing document or table, read as
            // the end of the table.
            m_iRowEnd = 1;
            RowFirstKey = String.Empty;

            if(m_DocNode == null)
            {
                UnityEngine.Debug.LogError( "CDataHandler.cs, Can't found Xml Doc Node!" );
                return;
            }

            //search Table node
            string sTableName = "TableID_" + m_iTableID.ToString();
            m_TableNode = m_DocNode.SelectSingleNode( "Document/" + sTableName );
            if (m_TableNode == null)
            {
				UnityEngine.Debug.LogError( "CDataHandler.cs, Can't found " + sTableName + " Node!" );
                return;
            }

            //search row node
            m_RowNode = m_TableNode.FirstChild;
            if( m_RowNode != null )
            {
                //search row node
                for (int i = 1; i < m_iRowID; i++)
                    m_RowNode = m_RowNode.NextSibling;

                // The loop above moves iRow - 1 siblings from the first row, so iRow 3 moves
                // twice; passing the last row leaves null.
                if (m_RowNode == null)
                {
                    UnityEngine.Debug.LogError( "CDataHandler.cs, Search Row not exist!" );
                    m_iRowEnd = 1;
                    return;
                }

                //check last row node
                if (m_RowNode.NextSibling != null)
                {
                    m_iRowEnd = 0;
                }
                else
                {
                    m_iRowEnd = 1;
                }

                //get the first child data (ID) for first node's key string
                RowFirstKey = m_RowNode.FirstChild.InnerText;

            }
            else
            {
                m_iRowEnd = 2;
                UnityEngine.Debug.LogError( "CDataHandler.cs, Cant't Found Row Node!" );
                return;
            }
        }

        public bool GetValueAsString( string sColName, out string wsValue, string wsDefValue = "" )
        {
            if (m_RowNode == null)
            {
                wsValue = wsDefValue;
                return false;
            }

            //set column name
            m_ColNode = m_RowNode.SelectSingleNode( sColName );
            if (m_ColNode == null)
            {
                wsValue = wsDefValue;
                return false;
            }

            //Column
            wsValue = m_ColNode.InnerText;
            return true;
        }

        public bool GetValueAsInt( string sColName, out int iValue, int iDefValue = 0 )
        {
            string wsValue;
            if (m_RowNode == null)
            {
                iValue = iDefValue;
                return false;
            }
            //set column name
            m_ColNode = m_RowNode.SelectSingleNode( sColName );
            if (m_ColNode == null)
            {
                iValue = iDefValue;
                return false;
            }
            //2. Column
            wsValue = m_ColNode.InnerText;

            // A present but empty or non-numeric value makes TryParse return false and set 0, not
            // iDefValue. With default 5 and text "abc" the result is 0.
            return Int32.TryParse( wsValue, out iValue );
        }

        public bool GetValueAsFloat( string sColName, out float fValue, float fDefValue = 0.0f )
        {
            string wsValue;

            fValue = fDefValue;
            if (m_RowNode == null)
                return false;

            //set column name
            m_ColNode = m_RowNode.SelectSingleNode( sColName );
            if (m_ColNode == null)
            {
                return false;
            }

            //Column
            wsValue = m_ColNode.InnerText;
            if (string.IsNullOrEmpty( wsValue ) == false)
            {
                // Invariant culture with thousands separators allowed, so "1,234.5" parses to
                // 1234.5 whatever the device locale.
                return Single.TryParse( wsValue, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out fValue );
            }
            else
            {
                fValue = 0f;//default is 0.
                return true;//return value must be 'true'.
            }
        }

        public int GetRowEndFlag()
        {
            return m_iRowEnd;
        }

    }

}
