/*
 * Checks that Security.Encrypt changes the text and that Decrypt gives it back with the same
 * further arguments. With only the hash name changed, decryption must not yield the text.
 */
using System;
using DataToolsPDC;
using Xunit;

public class SecurityTests
{
    [Fact]
    public void EncryptThenDecryptGivesTheTextBack_OtherArgumentsFail()
    {
        string cipher = Security.Encrypt("DB secret", "pass", "salt", "SHA1", 2, "0123456789ABCDEF", 256);
        Assert.NotEqual("DB secret", cipher);
        // The cipher text also has to survive a String2Hex then Hex2String round trip unchanged.
        Assert.Equal("DB secret", Security.Decrypt(Security.Hex2String(Security.String2Hex(cipher)), "pass", "salt", "SHA1", 2, "0123456789ABCDEF", 256));
        string other = null;
        // A mismatched hash name may throw or return other text, and both count as failure, so the
        // exception is swallowed.
        try
        {
            other = Security.Decrypt(cipher, "pass", "salt", "MD5", 2, "0123456789ABCDEF", 256);
        }
        catch (Exception)
        {
        }
        Assert.NotEqual("DB secret", other);
    }
}
