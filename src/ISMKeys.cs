using System.Security.Cryptography;

namespace BrandingTool
{
    /// <summary>
    /// Backed by byte, so each suite fits in a single byte.
    /// </summary>
    internal enum AlgSuite : byte
    {
        AlgSuiteNoEnc = 0,
        AlgSuiteCCM = 1,
    }

    /// <summary>
    /// The kind of key an entry of the serialized stream holds; its first byte.
    /// </summary>
    internal enum smKeyType : byte
    {
        smKeyTypeEcc = 1,
    }

    internal interface ISMKeys
    {
        bool AddKey(byte[] X, byte[] Y);
        bool SerializeKeys(out byte[] buffer);
    }
}
