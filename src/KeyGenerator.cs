using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Linq;

public static class KeyGenerator
{
    public static string BuildKey(string ID, string UserMail)
    {
        byte[] mailBytes;
        string result = "";
        if(UserMail.Length==0)
        {
            MessageBox.Show(StringDecryptor.MissingMailMessage);
            return StringDecryptor.EmptyKey;
        }
        try
        {

            mailBytes = System.Text.Encoding.UTF8.GetBytes(UserMail.Remove(4));
            result = mailBytes[0].ToString().Remove(0, mailBytes[0].ToString().Length - 1);
            result = result + mailBytes[1].ToString().Remove(0, mailBytes[1].ToString().Length - 1);
            result = result + mailBytes[2].ToString().Remove(0, mailBytes[2].ToString().Length - 1);
            result = result + mailBytes[3].ToString().Remove(0, mailBytes[3].ToString().Length - 1);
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
