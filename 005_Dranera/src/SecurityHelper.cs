using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Signs data so that a change to it can be noticed: the signature is the data's SHA-256 hash.
/// </summary>
public static class SecurityHelper
{
    public static string SignData(string data)
    {
        using (var sha = SHA256.Create())
        {
            return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(data)));
        }
    }

    public static bool VerifyData(string data, string signature)
    {
        return SignData(data) == signature;
    }
}
