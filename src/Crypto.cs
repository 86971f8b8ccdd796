/*
 * Converts an elliptic-curve public key, given as its X and Y coordinates, into an encrypted
 * binary record. SMKeysV1 collects keys through AddKey. SerializeKeys then encrypts every key that
 * is still plain before it writes all keys into one little-endian buffer. For each such key it
 * draws a random 32-byte AES key and an 8-byte nonce from CNG, wraps the AES key with RSA-OAEP
 * under the public key in Constants, and seals the coordinates with AES-CCM. Crypto holds the
 * bcrypt.dll and advapi32.dll declarations this path calls, plus a helper that opens a registry
 * key in a chosen 32- or 64-bit view.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace BrandingTool
{
    public static class Constants
    {
        /// <summary>
        /// Modulus size in bits; it must agree with N, whose 256 bytes give 2048 bits.
        /// </summary>
        public static int ENC_RSA_KEY_LEN = 2048;
        /// <summary>
        /// Length of the CCM authentication tag appended after each ciphertext; CCM accepts even
        /// tag sizes from 4 to 16 bytes.
        /// </summary>
        public static int SM_KEY_MAC_LEN = 8;
        /// <summary>
        /// Used as the CCM nonce length; CCM nonces must be 7 to 13 bytes long, so 8 fits.
        /// </summary>
        public static int SM_KEY_IV_LEN = 8;
        /// <summary>
        /// 32 bytes selects AES-256 when passed to BCryptGenerateSymmetricKey.
        /// </summary>
        public static int SM_KEY_AES_KEY_LEN = 32;
        /// <summary>
        /// RSA output is always as long as the modulus: 2048 / 8 = 256 bytes, which is the size of
        /// each wrapped AES key in the serialized record.
        /// </summary>
        public static int SM_KEY_AES_KEY_ENC_LEN = ENC_RSA_KEY_LEN / 8;
        public static int SM_KEY_MAX_KEY_LEN = 256;

        //for 2048: RSA public modulus, big-endian (placeholder, supply the real key)
        public static byte[] N = new byte[256];

        /// <summary>
        /// Public exponent in big-endian order; CreateRsaKey copies it into the key blob ahead of N
        /// and records its 4-byte length.
        /// </summary>
        public static byte[] E = { 0x00, 0x01, 0x00, 0x01 };

    }
    /// <summary>
    /// One key as held by SMKeysV1. If algSuite is AlgSuiteNoEnc, data is still the plain X||Y
    /// bytes. If it is AlgSuiteCCM, data is the CCM ciphertext followed by the tag, and aesKey and
    /// iv are set.
    /// </summary>
    internal class ECCSMKey
    {
        public AlgSuite algSuite;
        public byte[] aesKey;   //rsa encrypted
        public byte[] iv;
        public byte[] data;
    }
    /// <summary>
    /// Collects EC public keys and serializes them, encrypting each one the first time
    /// SerializeKeys sees it.
    /// </summary>
    public class SMKeysV1 : ISMKeys
    {
        /// <summary>
        /// Holds ECCSMKey objects; numKeys counts the successful AddKey calls and is what
        /// SerializeKeys writes as the key count.
        /// </summary>
        ArrayList keys;
        int numKeys;

        #region utils
        public SMKeysV1()
        {
            keys = new ArrayList();
            numKeys = 0;
        }
        /// <summary>
        /// Writes little-endian: 0x1234 is stored as 34 12, and offset then advances by 2.
        /// </summary>
        private void WriteToBuffer(ref byte[] buffer, ref int offset, ushort value)
        {
            buffer[offset + 1] = (byte)((value >> 8) & 0xFF);
            buffer[offset + 0] = (byte)((value >> 0) & 0xFF);
            offset += sizeof(ushort);
        }
        private void WriteToBuffer(ref byte[] buffer, ref int offset, byte value)
        {
            buffer[offset] = (byte)(value & 0xFF);
            offset++;
        }

        /// <summary>
        /// Little-endian like the ushort overload: 0x31415352 is stored as 52 53 41 31, and offset
        /// advances by 4.
        /// </summary>
        private void WriteToBuffer(ref byte[] buffer, ref int offset, uint value)
        {
            buffer[offset + 3] = (byte)((value >> 24) & 0xFF);
            buffer[offset + 2] = (byte)((value >> 16) & 0xFF);
            buffer[offset + 1] = (byte)((value >> 8) & 0xFF);
            buffer[offset + 0] = (byte)((value >> 0) & 0xFF);
            offset += sizeof(uint);
        }

        /// <summary>
        /// Copies the whole array only when it fits in the space left; otherwise nothing is written
        /// and offset stays where it was.
        /// </summary>
        private static void WriteToBuffer(ref byte[] buffer, ref int offset, byte[] value)
        {
            if (value.Length <= buffer.Length - offset)
            {
                Array.Copy(value, 0, buffer, offset, value.Length);
                offset += value.Length;
            }
        }

        #endregion utils
        /// <summary>
        /// Accepts only coordinates of equal length and stores them concatenated, X first,
        /// unencrypted until serialization. For P-256, a 32-byte X and a 32-byte Y give 64 data
        /// bytes.
        /// </summary>
        public bool AddKey(byte[] X, byte[] Y)
        {
            if (X.Length!=Y.Length)
                return false;

            ECCSMKey eccSMKey = new ECCSMKey();
            eccSMKey.algSuite = AlgSuite.AlgSuiteNoEnc;
            eccSMKey.data = new byte[X.Length + Y.Length];
            System.Buffer.BlockCopy(X, 0, eccSMKey.data, 0, X.Length);
            System.Buffer.BlockCopy(Y, 0, eccSMKey.data, X.Length, Y.Length);
            keys.Add(eccSMKey);
            numKeys++;
            return true;
        }

        /// <summary>
        /// Returns a copy of b extended by numZeroBytes bytes, which are zero because new array
        /// elements start at zero.
        /// </summary>
        private static byte[] AddZeroToEnd(byte[] b, int numZeroBytes=1)
        {
            byte[] o = new byte[b.Length + numZeroBytes];
            Array.Copy(b, o, b.Length);
            return o;
        }
        /// <summary>
        /// Encrypts one key in place: random IV and AES key, an RSA handle built from the constant
        /// public key, the AES key wrapped with RSA-OAEP, then X||Y sealed with AES-CCM and the
        /// 8-byte tag copied after the ciphertext. If any native step throws, it returns false and
        /// the key is left unchanged, because the key's fields are assigned only at the end.
        /// </summary>
        private bool EncryptKey(ECCSMKey key)
        {
            // Its nonce and tag buffers are allocated in EncrypAesCCMKeyData and released in
            // finally; until they are allocated they are IntPtr.Zero, for which FreeHGlobal does
            // nothing.
            Crypto.BCRYPT_AUTHENTICATED_CIPHER_MODE_INFO cipherInfo = new Crypto.BCRYPT_AUTHENTICATED_CIPHER_MODE_INFO();

            // Handles start at zero so that finally releases only those the steps actually opened.
            UIntPtr hAlgAes = UIntPtr.Zero;
            UIntPtr hAlgRsa = UIntPtr.Zero;
            UIntPtr hKeyAes = UIntPtr.Zero;
            UIntPtr hKeyRsa = UIntPtr.Zero;
            try
            {
                byte[] iv;
                byte[] aesKey;

                //1) random generation
                RandomGenreateIVAndAesKey(out iv, out aesKey);


                //2) create rsa key

                CreateRsaKey(ref hAlgRsa, ref hKeyRsa);

                //3) encrypt aes key with rsa
                byte[] encAesKey = EncryptAesKey(hKeyRsa, aesKey);


                //4) encrypt data key
                int outLen;
                byte[] keyData;
                EncrypAesCCMKeyData(key, ref cipherInfo, ref hAlgAes, ref hKeyAes, iv,
                    aesKey,
                    out outLen, out keyData);


                //5)finally
                byte[] buff = new byte[Constants.SM_KEY_MAC_LEN];
                // The tag is read from unmanaged memory that BCryptEncrypt filled during its
                // second, real encryption call.
                for (int i = 0; i < Constants.SM_KEY_MAC_LEN; i++)
                {
                    buff[i] = Marshal.ReadByte(cipherInfo.pbTag, i);
                }

                key.aesKey = encAesKey;
                key.iv = iv;
                // keyData was sized outLen + SM_KEY_MAC_LEN, so the tag lands right after the
                // ciphertext: 64 ciphertext bytes give 72 data bytes.
                Array.Copy(buff, 0, keyData, outLen, buff.Length);
                key.data = keyData;
                // Marking the suite as CCM keeps a later SerializeKeys call from encrypting this
                // key again.
                key.algSuite = AlgSuite.AlgSuiteCCM;               
            }
            catch (Win32Exception e)
            {
                Console.WriteLine(e.Message + " error#" + e.NativeErrorCode.ToString());
                return false;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;

            }
            finally
            {
                // Keys are destroyed before the algorithm providers they were created from are
                // closed.
                Marshal.FreeHGlobal(cipherInfo.pbNonce);
                Marshal.FreeHGlobal(cipherInfo.pbTag);
                if (hKeyRsa != UIntPtr.Zero)
                    Crypto.BCryptDestroyKey(hKeyRsa);
                if (hKeyAes != UIntPtr.Zero)
                    Crypto.BCryptDestroyKey(hKeyAes);
                if (hAlgRsa != UIntPtr.Zero)
                    Crypto.BCryptCloseAlgorithmProvider(hAlgRsa, 0);
                if (hAlgAes != UIntPtr.Zero)
                    Crypto.BCryptCloseAlgorithmProvider(hAlgAes, 0);
            }
            return true;

        }

        /// <summary>
        /// Opens AES in CCM mode, builds a key from aesKey, and calls BCryptEncrypt twice on
        /// key.data. The first call has no output buffer and only reports the size needed; the
        /// second writes the ciphertext and fills the tag buffer. The handles and the nonce and tag
        /// allocations leave through the ref parameters, so the caller's finally frees them even
        /// when this method throws.
        /// </summary>
        private static void EncrypAesCCMKeyData(ECCSMKey key, ref Crypto.BCRYPT_AUTHENTICATED_CIPHER_MODE_INFO cipherInfo, ref UIntPtr hAlgAes, ref UIntPtr hKeyAes, byte[] iv, byte[] aesKey, out int outLen, out byte[] outKeyData)
        {
            // The property value is UTF-16: 15 characters give 30 bytes, and a two-byte zero
            // terminator is appended, for 32 in total.
            string sfunc = "ChainingModeCCM";
            //add \0 after the end of the string; otherwise bcrypt will choke on it
            byte[] chMode = AddZeroToEnd(Encoding.Unicode.GetBytes(sfunc),2);

            uint nSts = Crypto.BCryptOpenAlgorithmProvider(out hAlgAes, "AES", null, 0);
            if (nSts != 0)
            {
                throw new Win32Exception((int)nSts, "BCryptOpenAlgorithmProvider");
            }

            nSts = Crypto.BCryptSetProperty(hAlgAes,
                "ChainingMode",
                chMode,
                chMode.Length, 0);
            if (nSts != 0)
            {
                throw new Win32Exception((int)nSts, "BCryptSetProperty");

            }

            nSts = Crypto.BCryptGenerateSymmetricKey(hAlgAes,
                out hKeyAes,
                UIntPtr.Zero,
                0,
                aesKey,
                aesKey.Length, 0);
            if (nSts != 0)
            {
                throw new Win32Exception((int)nSts, "BCryptGenerateSymmetricKey");
            }


            // CNG checks cbSize and the version value 1 before it uses the structure.
            cipherInfo.cbSize = Marshal.SizeOf(cipherInfo);
            cipherInfo.dwInfoVersion = 1;
            // The nonce buffer holds SM_KEY_IV_LEN bytes and iv is copied in by its own length, so
            // iv must not be longer than that.
            cipherInfo.pbNonce = Marshal.AllocHGlobal(Constants.SM_KEY_IV_LEN);
            Marshal.Copy(iv, 0, cipherInfo.pbNonce, iv.Length);
            cipherInfo.cbNonce = Constants.SM_KEY_IV_LEN;
            cipherInfo.pbTag = Marshal.AllocHGlobal(Constants.SM_KEY_MAC_LEN);
            cipherInfo.cbTag = Constants.SM_KEY_MAC_LEN;

            // For CCM the reported length equals the plaintext length, for example 64 for a P-256
            // key.
            outLen = 0;
            nSts = Crypto.BCryptEncrypt(
            hKeyAes,
            key.data,
            key.data.Length,
            ref cipherInfo,
            null,   //pbIV
            0,  //cbIV
            null,   //pbOutput
            0,  //cbOutput
            out outLen,
            0);

            if (nSts != 0)
            {
                throw new Win32Exception((int)nSts, "BCryptEncrypt");
            }

            // The extra SM_KEY_MAC_LEN bytes leave room for EncryptKey to append the tag; the
            // second call is given only outLen, so it writes just the ciphertext.
            outKeyData = new byte[outLen + Constants.SM_KEY_MAC_LEN];
            nSts = Crypto.BCryptEncrypt(
              hKeyAes,
              key.data,
              key.data.Length,
              ref cipherInfo,
              null,   //pbIV
              0,    //cbIV
              outKeyData,   //pbOutput
              outLen,  //cbOutput
              out outLen,
              0);
            if (nSts != 0)
            {
                throw new Win32Exception((int)nSts, "BCryptEncrypt");
            }
        }

        /// <summary>
        /// Wraps aesKey with RSA-OAEP using SHA-256 and no label; a first call sizes the output and
        /// a second call encrypts. With a 256-byte modulus, OAEP-SHA256 can carry up to 256 - 2*32
        /// - 2 = 190 bytes, so the 32-byte key fits and the result is 256 bytes.
        /// </summary>
        private static byte[] EncryptAesKey(UIntPtr hKeyHandle, byte[] aesKey)
        {
            int offset;

            Crypto.BCRYPT_OAEP_PADDING_INFO paddingInfo = new Crypto.BCRYPT_OAEP_PADDING_INFO();
            //padding info
            paddingInfo.pszAlgId = "SHA256";
            paddingInfo.pbLabel = IntPtr.Zero;
            paddingInfo.cbLabel = 0;


            uint nSts = Crypto.BCryptEncrypt(
                hKeyHandle,
                aesKey,
                aesKey.Length,
                ref paddingInfo,
                null,   //pbIV
                0,  //cbIV
                null,   //pbOutput
                0,  //cbOutput
                out offset,
                Crypto.BCRYPT_PAD_OAEP);

            if (nSts != 0)
            {
                throw new Win32Exception((int)nSts, "BCryptEncrypt");

            }

            byte[] pbOutput = new byte[offset];
            nSts = Crypto.BCryptEncrypt(
                hKeyHandle,
                aesKey,
                aesKey.Length,
                ref paddingInfo,
                null,   //pbIV
                0,    //cbIV
                pbOutput,   //pbOutput
                pbOutput.Length,  //cbOutput
                out offset,
                Crypto.BCRYPT_PAD_OAEP);

            
            if (nSts != 0)
            {
                throw new Win32Exception((int)nSts, "BCryptEncrypt");
            }

            return pbOutput;
        }

        /// <summary>
        /// Builds an RSAPUBLICBLOB in memory from Constants.E and Constants.N and imports it. The
        /// provider and key handles are left in the ref parameters for the caller to release.
        /// </summary>
        private void CreateRsaKey(ref UIntPtr hAlgRsa, ref UIntPtr hKeyHandle)
        {



            uint nSts = Crypto.BCryptOpenAlgorithmProvider(out hAlgRsa, /* or "BCRYPT_RSA_ALGORITHM" */
                "RSA", null, 0);
            if (nSts != 0)
            {
                throw new Win32Exception((int)nSts, "BCryptOpenAlgorithmProvider");

            }

            byte[] keyBlob;


            int offset = 0;
            // Six 4-byte header fields plus the exponent and modulus: 24 + 4 + 256 = 284 bytes
            // with the current constants.
            int size = Constants.E.Length + Constants.N.Length + 6 * sizeof(int);
            keyBlob = new byte[size];



            // The header follows the CNG RSA key blob order: magic, bit length, exponent length,
            // modulus length, then two prime lengths, which are zero for a public key.
            uint T_DefaultPublicKeyMagic = 0x31415352; //RSA1
            WriteToBuffer(ref keyBlob, ref offset, T_DefaultPublicKeyMagic);
            // The bit length comes from the modulus size: 256 bytes * 8 = 2048.
            WriteToBuffer(ref keyBlob, ref offset, (uint)(Constants.N.Length * 8));
            WriteToBuffer(ref keyBlob, ref offset, (uint)Constants.E.Length);
            WriteToBuffer(ref keyBlob, ref offset, (uint)Constants.N.Length);
            WriteToBuffer(ref keyBlob, ref offset, 0u);
            WriteToBuffer(ref keyBlob, ref offset, 0u);
            // The exponent and then the modulus follow the header as big-endian bytes.
            WriteToBuffer(ref keyBlob, ref offset, Constants.E);
            WriteToBuffer(ref keyBlob, ref offset, Constants.N);
                        

            nSts = Crypto.BCryptImportKeyPair(
                hAlgRsa,
                UIntPtr.Zero,
                "RSAPUBLICBLOB",
                out hKeyHandle,
                keyBlob,
                (uint)keyBlob.Length,
                0);
            
            if (nSts != 0)
            {
                throw new Win32Exception((int)nSts, "BCryptImportKeyPair");
            }      
        }

        /// <summary>
        /// Fills a fresh 8-byte IV and 32-byte AES key from CNG, trying the FIPS 186 DSA generator
        /// first and the plain RNG provider when that one cannot be opened. Errors are written to
        /// the console instead of being passed to the caller.
        /// </summary>
        private void RandomGenreateIVAndAesKey(out byte[] iv, out byte[] aesKey)
        {
            UIntPtr hRng = UIntPtr.Zero;
            iv = new byte[Constants.SM_KEY_IV_LEN];
            aesKey = new byte[Constants.SM_KEY_AES_KEY_LEN];
            try
            {               
                if (Crypto.BCryptOpenAlgorithmProvider(out hRng, "FIPS186DSARNG", null, 0) != 0)
                {
                    if (Crypto.BCryptOpenAlgorithmProvider(out hRng, "RNG", null, 0) != 0)
                    {
                        throw new Win32Exception(Marshal.GetLastWin32Error(), "BCryptOpenAlgorithmProvider");
                    }
                }

                if (Crypto.BCryptGenRandom(hRng, iv, iv.Length, 0) != 0)
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error(), "BCryptGenRandom");
                }
                if (Crypto.BCryptGenRandom(hRng, aesKey, aesKey.Length, 0) != 0)
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error(), "BCryptGenRandom");
                }
            }
            catch (Win32Exception e)
            {
                Console.WriteLine(e.Message + " error#" + e.NativeErrorCode.ToString());
            }
            catch (Exception e)
            { 
                Console.WriteLine(e.Message); 
            }                            
            finally
            {
                if (hRng != UIntPtr.Zero)
                    Crypto.BCryptCloseAlgorithmProvider(hRng, 0);
            }
        }
        /// <summary>
        /// Encrypts every key still marked AlgSuiteNoEnc, then writes the record: a ushort version
        /// of 1 and one count byte. Each key then adds a type byte, a suite byte, the 256-byte
        /// wrapped AES key, the 8-byte IV, a ushort data length and the data. One P-256 key gives 3
        /// + 1 + 1 + 256 + 8 + 2 + 72 = 343 bytes. Returns false with a null buffer when there are
        /// no keys or an encryption fails; keys encrypted before the failure stay encrypted.
        /// </summary>
        public bool SerializeKeys(out byte[] buffer)
        {
            if (numKeys == 0)
            {
                buffer = null;
                return false;
            }

            foreach (object obj in keys)
            {
                Type type = obj.GetType();
                if (type.Equals(typeof(ECCSMKey)) && ((ECCSMKey)obj).algSuite == AlgSuite.AlgSuiteNoEnc)
                {
                    if (!EncryptKey((ECCSMKey)obj))
                    {
                        buffer = null;
                        return false;
                    }
                }
            }

            // Scratch space of 1024 bytes per key; the result is trimmed to the bytes actually
            // written.
            byte[] tempBuffer = new byte[numKeys * 1024];
            int offset = 0;
            WriteToBuffer(ref tempBuffer, ref offset, (ushort)1);
            // The key count is stored in a single byte.
            WriteToBuffer(ref tempBuffer, ref offset, (byte)numKeys);

            foreach (object obj in keys)
            {
                System.Type type = obj.GetType();
                if (type.Equals(typeof(ECCSMKey)))
                {
                    ECCSMKey eccSmKey = (ECCSMKey)obj;
                    WriteToBuffer(ref tempBuffer, ref offset, (byte)smKeyType.smKeyTypeEcc);
                    WriteToBuffer(ref tempBuffer, ref offset, (byte)eccSmKey.algSuite);
                    WriteToBuffer(ref tempBuffer, ref offset, eccSmKey.aesKey);
                    WriteToBuffer(ref tempBuffer, ref offset, eccSmKey.iv);
                    WriteToBuffer(ref tempBuffer, ref offset, (ushort)eccSmKey.data.Length);
                    WriteToBuffer(ref tempBuffer, ref offset, eccSmKey.data);
                }
            }
            buffer = new byte[offset];
            Array.Copy(tempBuffer, buffer, offset);
            return true;
        }
    }
}

namespace BrandingTool
{
    using Microsoft.Win32;

    /// <summary>
    /// Declarations of the Windows cryptography calls (bcrypt.dll, advapi32.dll) and the 32-bit
    /// registry view.
    /// </summary>
    public static class Crypto
    {
        /// <summary>
        /// Flag passed to BCryptEncrypt together with a BCRYPT_OAEP_PADDING_INFO to request OAEP
        /// padding.
        /// </summary>
        public const int BCRYPT_PAD_OAEP = 4;
        public const uint PROV_RSA_FULL = 1;
        public const uint CRYPT_VERIFYCONTEXT = 0xF0000000;
        public const uint PP_ENUMCONTAINERS = 2;
        public const uint CRYPT_NEXT = 2;

        /// <summary>
        /// The values match the Win32 KEY_WOW64 access flags; _openSubKey maps them to a
        /// RegistryView.
        /// </summary>
        public enum RegWow64Options
        {
            None = 0,
            KEY_WOW64_64KEY = 0x0100,
            KEY_WOW64_32KEY = 0x0200
        }

        /// <summary>
        /// Sequential layout mirrors the native structure field by field, so the order and widths
        /// here, including the 64-bit cbData, must stay as they are.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct BCRYPT_AUTHENTICATED_CIPHER_MODE_INFO
        {
            public int cbSize;
            public int dwInfoVersion;
            public IntPtr pbNonce;
            public int cbNonce;
            public IntPtr pbAuthData;
            public int cbAuthData;
            public IntPtr pbTag;
            public int cbTag;
            public IntPtr pbMacContext;
            public int cbMacContext;
            public int cbAAD;
            public long cbData;
            public int dwFlags;
        }

        /// <summary>
        /// pszAlgId is marshaled as a wide string naming the OAEP hash algorithm.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct BCRYPT_OAEP_PADDING_INFO
        {
            [MarshalAs(UnmanagedType.LPWStr)]
            public string pszAlgId;
            public IntPtr pbLabel;
            public int cbLabel;
        }

        [DllImport("bcrypt.dll", CharSet = CharSet.Unicode)]
        public static extern uint BCryptOpenAlgorithmProvider(out UIntPtr phAlgorithm, string pszAlgId, string pszImplementation, uint dwFlags);

        [DllImport("bcrypt.dll")]
        public static extern uint BCryptCloseAlgorithmProvider(UIntPtr hAlgorithm, uint dwFlags);

        [DllImport("bcrypt.dll", CharSet = CharSet.Unicode)]
        public static extern uint BCryptSetProperty(UIntPtr hObject, string pszProperty, byte[] pbInput, int cbInput, int dwFlags);

        [DllImport("bcrypt.dll")]
        public static extern uint BCryptGenerateSymmetricKey(UIntPtr hAlgorithm, out UIntPtr phKey, UIntPtr pbKeyObject, int cbKeyObject, byte[] pbSecret, int cbSecret, int dwFlags);

        [DllImport("bcrypt.dll", CharSet = CharSet.Unicode)]
        public static extern uint BCryptImportKeyPair(UIntPtr hAlgorithm, UIntPtr hImportKey, string pszBlobType, out UIntPtr phKey, byte[] pbInput, uint cbInput, uint dwFlags);

        /// <summary>
        /// The two overloads differ only in the padding-info structure passed by reference, so the
        /// same export serves both CCM and OAEP.
        /// </summary>
        [DllImport("bcrypt.dll")]
        public static extern uint BCryptEncrypt(UIntPtr hKey, byte[] pbInput, int cbInput, ref BCRYPT_AUTHENTICATED_CIPHER_MODE_INFO pPaddingInfo, byte[] pbIV, int cbIV, byte[] pbOutput, int cbOutput, out int pcbResult, int dwFlags);

        [DllImport("bcrypt.dll")]
        public static extern uint BCryptEncrypt(UIntPtr hKey, byte[] pbInput, int cbInput, ref BCRYPT_OAEP_PADDING_INFO pPaddingInfo, byte[] pbIV, int cbIV, byte[] pbOutput, int cbOutput, out int pcbResult, int dwFlags);

        [DllImport("bcrypt.dll")]
        public static extern uint BCryptGenRandom(UIntPtr hAlgorithm, byte[] pbBuffer, int cbBuffer, int dwFlags);

        [DllImport("bcrypt.dll")]
        public static extern uint BCryptDestroyKey(UIntPtr hKey);

        [DllImport("advapi32.dll", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern bool CryptEnumProviders(uint dwIndex, IntPtr pdwReserved, uint dwFlags, ref uint pdwProvType, StringBuilder pszProvName, ref uint pcbProvName);

        [DllImport("advapi32.dll", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern bool CryptAcquireContext(ref IntPtr phProv, string pszContainer, string pszProvider, uint dwProvType, uint dwFlags);

        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool CryptReleaseContext(IntPtr hProv, uint dwFlags);

        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool CryptGetProvParam(IntPtr hProv, uint dwParam, byte[] pbData, ref uint pdwDataLen, uint dwFlags);

        /// <summary>
        /// Opens subKeyName under the hive of parentKey in the registry view that options name;
        /// null when the key does not exist.
        /// </summary>
        public static RegistryKey _openSubKey(RegistryKey parentKey, string subKeyName, bool writable, RegWow64Options options)
        {
            // Any parent other than HKEY_CURRENT_USER is treated as HKEY_LOCAL_MACHINE; only the
            // hive is taken from parentKey, and the path comes from subKeyName.
            RegistryHive hive = parentKey.Name == Registry.CurrentUser.Name ? RegistryHive.CurrentUser : RegistryHive.LocalMachine;
            // KEY_WOW64_32KEY picks the 32-bit view, KEY_WOW64_64KEY the 64-bit view, and anything
            // else the default view for this process.
            RegistryView view = options == RegWow64Options.KEY_WOW64_32KEY ? RegistryView.Registry32
                : options == RegWow64Options.KEY_WOW64_64KEY ? RegistryView.Registry64 : RegistryView.Default;
            using (RegistryKey baseKey = RegistryKey.OpenBaseKey(hive, view))
            {
                return baseKey.OpenSubKey(subKeyName, writable);
            }
        }
    }
}
