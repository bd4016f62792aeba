using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Linq;

public static class KeyGenerator
{
    public static string BuildKey(string ID, string UserMail)
    {
        byte[] temp = new byte[4];
        string result = "";
        if(UserMail.Length==0)
        {
            MessageBox.Show(StringDecryptor.MissingMailMessage);
            return StringDecryptor.EmptyKey;
        }
        try
        {

            temp = System.Text.Encoding.UTF8.GetBytes(UserMail.Remove(4));
            result = temp[0].ToString().Remove(0, temp[0].ToString().Length - 1);
            result = result + temp[1].ToString().Remove(0, temp[1].ToString().Length - 1);
            result = result + temp[2].ToString().Remove(0, temp[2].ToString().Length - 1);
            result = result + temp[3].ToString().Remove(0, temp[3].ToString().Length - 1);
        }
        catch (Exception ex)
        {
            MessageBox.Show(StringDecryptor.KeyErrorMessage + ex.Message);
        }
        finally {
            result = result + ID.Remove(16);
        }
        return result;
    }
    public static void DoNothing()
    {
    }
}
