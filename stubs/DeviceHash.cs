// Stand-ins for the device-defined Hash72 and HashAB signatures, which are not rebuilt here:
// each returns a keyed digest of the data computed with System.Security.Cryptography.
using System.Security.Cryptography;
using System.Text;

namespace quameVik.CoreFoundation
{
    /// <summary>
    /// Stand-in for the Hash72 signature: HMAC-SHA1 of the data keyed with the attribute.
    /// </summary>
    public class Hash72
    {
        public static byte[] CalculateHash(byte[] data, string attr)
        {
            using (HMACSHA1 hmac = new HMACSHA1(Encoding.UTF8.GetBytes(attr)))
            {
                return hmac.ComputeHash(data);
            }
        }
    }

    /// <summary>
    /// Stand-in for the HashAB signature: HMAC-SHA256 of the data keyed with the attribute.
    /// </summary>
    public class HashAB
    {
        public static byte[] CalculateHash(byte[] data, string attr)
        {
            using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(attr)))
            {
                return hmac.ComputeHash(data);
            }
        }
    }
}
