using UnityEngine;
using System.Text;
using System.Security.Cryptography;

public class Encrypt
{
    public Encrypt()
    {

    }
    public static byte[] encrypt(byte[] byte_secretContent, string string_pwd)
    {
        //金鑰(key)與向量(IV)均為16位元chr
        //Key
        byte[] byte_tempKey = Encoding.UTF8.GetBytes(string_pwd);

        //build new key string by MD5 class
        MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
        byte[] byteMd5Data = md5.ComputeHash(byte_tempKey);

        //build Rijndael encryption
        RijndaelManaged crypto = new RijndaelManaged();
        ICryptoTransform transform = crypto.CreateEncryptor(byteMd5Data, byteMd5Data);

        //encrypt from any string by Rijndael
        byte[] encrypted = transform.TransformFinalBlock(byte_secretContent, 0, byte_secretContent.Length);

        return encrypted;

    }

    public static byte[] decrypt(byte[] byte_ciphertext, string string_pwd)
    {
        //金鑰(key)與向量(IV)均為16位元chr
        //Key
        byte[] byte_tempKey = Encoding.UTF8.GetBytes( string_pwd );

        //build new key string by MD5 class
        MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
        byte[] byteMd5Data = md5.ComputeHash(byte_tempKey);

        //build Rijndael encryption
        RijndaelManaged crypto = new RijndaelManaged();
        ICryptoTransform transform = crypto.CreateDecryptor(byteMd5Data, byteMd5Data);

        //decrypt from any string by Rijndael
        byte[] decrypted = transform.TransformFinalBlock(byte_ciphertext, 0, byte_ciphertext.Length);

        return decrypted;

    }

}
