// Stand-in for the Z.ExtensionMethods library, which no registry here serves: only the string
// extensions that the settings form calls. The RSA key is kept in a persisted key container named
// by the key, so text encrypted in one run decrypts in the next.
using System;
using System.Security.Cryptography;
using System.Text;

namespace Z.ExtensionMethods;

public static class StringExtensions
{
    public static string EncryptRSA(this string text, string key)
    {
        using var rsa = Rsa(key);
        return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(text), false));
    }

    public static string DecryptRSA(this string text, string key)
    {
        using var rsa = Rsa(key);
        return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(text), false));
    }

    public static string[] Split(this string text, string separator, StringSplitOptions options)
    {
        return text.Split(new[] { separator }, options);
    }

    // Under Mono an empty container name gives a new key on every call, so it gets a fixed name.
    private static RSACryptoServiceProvider Rsa(string key)
    {
        var csp = new CspParameters { KeyContainerName = key == "" ? "Z.ExtensionMethods" : key };
        return new RSACryptoServiceProvider(csp) { PersistKeyInCsp = true };
    }
}
