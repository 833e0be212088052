// Stand-in for the maker's framework: AES encryption of stored text (IV and cipher text in Base64).
using System.Security.Cryptography;
using System.Text;

namespace SharedKernel.Global.Helper;

public static class EncryptionManagerNew
{
    private static readonly byte[] Key = SHA256.HashData(Encoding.UTF8.GetBytes("HR stand-in chat key"));

    public static string Encrypt(string text)
    {
        if (text == null)
        {
            return null;
        }
        using var aes = Aes.Create();
        aes.Key = Key;
        var cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(text), aes.IV);
        return Convert.ToBase64String(aes.IV.Concat(cipher).ToArray());
    }

    public static string Decrypt(string text)
    {
        if (text == null)
        {
            return null;
        }
        var data = Convert.FromBase64String(text);
        using var aes = Aes.Create();
        aes.Key = Key;
        return Encoding.UTF8.GetString(aes.DecryptCbc(data.AsSpan(16), data.AsSpan(0, 16)));
    }
}
