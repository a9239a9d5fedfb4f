/*
 * Base for table rows: CTable fills each new entry through OnHandleData, then stores its key with
 * setKey.
 */
namespace Pure.Util
{
    public abstract class CTableEntry<T>
    {
        //interface function
        public abstract void OnHandleData( CDataHandler handler );

        private T m_Key;

        protected CTableEntry()
        {
        }

        public void setKey( T key )
        {
            m_Key = key;
        }

        T GetKey()
        {
            return m_Key;
        }
    }

}
