using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Makes the token the server endpoints take as their "Message" field.
/// </summary>
public static class Crypto
{
    /// <summary>
    /// A one-way digest of the text: its UTF-8 bytes hashed with SHA-256, as lower-case hex.
    /// </summary>
    public static string Get(string text)
    {
        byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(text));
        StringBuilder hex = new StringBuilder(hash.Length * 2);
        for (int i = 0; i < hash.Length; i++)
        {
            hex.Append(hash[i].ToString("x2"));
        }

        return hex.ToString();
    }
}
