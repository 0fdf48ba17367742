/*
 * Turns loaded bytes into a string by checking for a byte order mark. A big-endian UTF-16 mark or
 * a UTF-8 mark is stripped before decoding with that encoding.
 */
using UnityEngine;
using System;

public class TextLoader : BaseLoader
{
    private string _data;

    public TextLoader() : base(string.Empty) { }
    public string data{ get { return _data; } }

    protected override bool loadData(byte[] data)
    {
        try
        {
            if (data.Length >= 2 && data[0] == 0xFE && data[1] == 0xFF)
            {
                byte[] temp = new byte[data.Length - 2];

                Array.Copy(data, 2, temp, 0, temp.Length);

                _data = System.Text.Encoding.BigEndianUnicode.GetString(temp);
            }
            else if (data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF)
            {
                byte[] temp = new byte[data.Length - 3];

                Array.Copy(data, 3, temp, 0, temp.Length);

                _data = System.Text.Encoding.UTF8.GetString(temp);
            }
            else
            {
                // Bytes with no recognised mark, including a little-endian UTF-16 mark, are
                // decoded with Encoding.Default.
                _data = System.Text.Encoding.Default.GetString(data);
            }
        }
        catch (Exception ex)
        {
            // On failure the loader reports false and _data keeps whatever it held before.
            Debug.LogError("[TextLoader] load data error : " + ex.Message);
            return false;
        }
        return true;
    }
}
