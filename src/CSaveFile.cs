/*
 * Writes and reads a binary save file under Application.persistentDataPath. The file holds a
 * CGameInfoHeader with the build number, then a 32-bit length, then the content encrypted with
 * Encrypt.encrypt. Subclasses supply the content by overriding _SaveContent and _LoadContent,
 * which work on a plain BinaryWriter or BinaryReader over an in-memory buffer. They may also
 * override BuildNo to stamp their own version. Load checks that the file exists before opening it,
 * and the content reader gets the loaded header so it can act on the stored build number.
 */
using Pure.Util;
using System.IO;
using UnityEngine;

public class CSaveFile
{
    readonly CBuildNo m_BaseBuildNo = new CBuildNo( 0, 0, 1 );

    public CSaveFile()
    {

    }

    public virtual CBuildNo BuildNo
    {
        get { return m_BaseBuildNo; }
    }

    protected virtual bool _SaveContent( BinaryWriter bw )
    {
        return true;
    }

    public void Save( string filename )
    {
        _Save( filename );
    }

    bool _Save( string filename )
    {
        // FileMode.Create replaces any existing file of that name.
        FileStream fs = new FileStream( Application.persistentDataPath + "/" + filename, FileMode.Create, FileAccess.Write );
        BinaryWriter bw = new BinaryWriter( fs );
        CGameInfoHeader h = new CGameInfoHeader();
        h.m_BuildNo.MajorBuildNo = this.BuildNo.MajorBuildNo;
        h.m_BuildNo.BuildNo = this.BuildNo.BuildNo;
        h.m_BuildNo.SubBuildNo = this.BuildNo.SubBuildNo;
        //	header
        h.Save( bw );

        //	contents
        MemoryStream stream = new MemoryStream();
        BinaryWriter w2 = new BinaryWriter( stream );
        _SaveContent( w2 );
        //	Encrypt
        byte[] s = Encrypt.encrypt( stream.ToArray(), "SAVE_FILE_KEY_PLACEHOLDER" );
        int size = s.Length;
        // The length prefix tells _Load how many encrypted bytes to read after the header.
        bw.Write( size );
        fs.Write( s, 0, s.Length );
        bw.Close();
        fs.Close();

        return true;
    }

    public bool Load( string fn )
    {
        if( File.Exists( Application.persistentDataPath + "/" + fn ) == true )
        {
            _Load( fn );
            // Reports true once the file exists, whatever _Load returns; read or decrypt errors
            // surface as exceptions.
            return true;
        }
        else
        {
            return false;
        }
    }

    bool _Load( string filename )
    {
        FileStream fs = new FileStream( Application.persistentDataPath + "/" + filename, FileMode.Open, FileAccess.Read );
        try
        {
            BinaryReader br = new BinaryReader( fs );
            CGameInfoHeader header = new CGameInfoHeader();
            header.Load( br );
            //	contents
            int size = br.ReadInt32();
            byte[] s = new byte[size];
            fs.Read( s, 0, size );
            //	Decrypt
            byte[] content = Encrypt.decrypt( s, "SAVE_FILE_KEY_PLACEHOLDER" );
            MemoryStream stream = new MemoryStream( content );
            BinaryReader r2 = new BinaryReader( stream );

            this._LoadContent( r2, header );
        }
        finally
        {
            fs.Close();
        }

        return true;
    }

    protected virtual bool _LoadContent( BinaryReader br, CGameInfoHeader header )
    {
        return true;
    }
}
