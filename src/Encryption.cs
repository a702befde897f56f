using System.Security.Cryptography;
using System.Text;

public static class Encryption
{
    /// <summary>
    /// The MD5 of the string's UTF-8 bytes, as lower-case hex.
    /// </summary>
    public static string md5(string source)
    {
        using (MD5 md5 = MD5.Create())
        {
            byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(source));
            StringBuilder sb = new StringBuilder();
            foreach (byte b in hash)
                sb.Append(b.ToString("x2"));
            return sb.ToString();
        }
    }
}
