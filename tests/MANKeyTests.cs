/*
 * Checks how uSMKeys reads an EC public key and seals it. An EC P-256 key is made with openssl and
 * saved as a certificate, a PEM key and a raw point, and every loader must give the same 64-byte
 * X‖Y. GetKeyXY is then run against a test RSA modulus put into Constants.N. The output is taken
 * apart with textbook RSA-OAEP and AES-CCM to recover the point. Other tests check that non-key
 * files are refused and that clearing the editor blanks the stored policy in both data sets.
 */
using System;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Xunit;

namespace BrandingTool.Tests
{
    public class MANKeyTests
    {
        static byte[] Hex(string text)
        {
            // Reads pairs of hex digits, so "0aFF" gives {10, 255}; an odd trailing digit is
            // ignored.
            return Enumerable.Range(0, text.Length / 2).Select(i => Convert.ToByte(text.Substring(2 * i, 2), 16)).ToArray();
        }

        static BigInteger Number(byte[] bigEndian)
        {
            // BigInteger takes little-endian two's complement, so the bytes are reversed and a
            // zero is appended to keep the number positive.
            return new BigInteger(Enumerable.Reverse(bigEndian).Concat(new byte[] { 0 }).ToArray());
        }

        static byte[] Mgf1(byte[] seed, int length)
        {
            // The output is SHA-256(seed ‖ counter) blocks for counters 0, 1, 2… with a four-byte
            // big-endian counter on a little-endian host. The blocks are truncated to length, so
            // 223 bytes take seven blocks.
            using (SHA256 sha = SHA256.Create())
                return Enumerable.Range(0, (length + 31) / 32).SelectMany(i =>
                    sha.ComputeHash(seed.Concat(Enumerable.Reverse(BitConverter.GetBytes(i))).ToArray())).Take(length).ToArray();
        }

        static byte[] Xor(byte[] a, byte[] b)
        {
            return a.Select((x, i) => (byte)(x ^ b[i])).ToArray();
        }

        /// <summary>
        /// RSA-OAEP with SHA-256 (and MGF1 with SHA-256), decrypted with the test's own key.
        /// </summary>
        static byte[] UnwrapOaep(byte[] wrapped, RSAParameters key)
        {
            // This is raw RSA: the result is wrapped to the power D mod N, turned back into
            // big-endian bytes, with leading zeros dropped.
            byte[] em = Enumerable.Reverse(BigInteger.ModPow(Number(wrapped), Number(key.D), Number(key.Modulus)).ToByteArray()).SkipWhile(b => b == 0).ToArray();
            // The bytes are left-padded to the modulus length, 256 for this 2048-bit key, so the
            // fixed OAEP offsets below line up.
            em = new byte[key.Modulus.Length - em.Length].Concat(em).ToArray();
            // Byte 0 is the leading zero, bytes 1 to 32 are the masked seed, and the rest is the
            // masked data block.
            byte[] maskedDb = em.Skip(33).ToArray();
            byte[] seed = Xor(em.Skip(1).Take(32).ToArray(), Mgf1(maskedDb, 32));
            byte[] db = Xor(maskedDb, Mgf1(seed, maskedDb.Length));
            Assert.Equal(SHA256.Create().ComputeHash(new byte[0]), db.Take(32).ToArray());
            // After the empty-label hash, the data block holds zero padding, a 0x01 separator,
            // then the message. The padding and separator are skipped.
            return db.Skip(32).SkipWhile(b => b == 0).Skip(1).ToArray();
        }

        /// <summary>
        /// AES-CCM with an 8-byte nonce and an 8-byte tag: returns the plaintext after checking the tag.
        /// </summary>
        static byte[] OpenCcm(byte[] key, byte[] nonce, byte[] sealedData)
        {
            using (Aes aes = Aes.Create())
            {
                // AES in ECB with no padding acts as the raw block cipher E that CCM is built on.
                aes.Mode = CipherMode.ECB;
                aes.Padding = PaddingMode.None;
                aes.Key = key;
                ICryptoTransform e = aes.CreateEncryptor();
                Func<byte[], byte[]> E = block => e.TransformFinalBlock(block, 0, 16);
                // A block is the flags byte, the 8-byte nonce, and n as a 7-byte big-endian
                // counter, 16 bytes in all. Flags 6 marks a 7-byte length field.
                Func<byte, long, byte[]> block0 = (flags, n) => new[] { flags }.Concat(nonce).Concat(Enumerable.Reverse(BitConverter.GetBytes(n)).Skip(1)).ToArray();
                int length = sealedData.Length - 8;
                byte[] plain = new byte[length];
                for (int i = 0; i < length; i++)
                    plain[i] = (byte)(sealedData[i] ^ E(block0(6, i / 16 + 1))[i % 16]);
                // Flags 0x1E mean no associated data, an 8-byte tag and a 7-byte length field.
                // This first MAC block carries the plaintext length.
                byte[] mac = E(block0(0x1E, length));
                for (int i = 0; i < length; i += 16)
                    mac = E(Xor(mac, plain.Skip(i).Take(16).Concat(new byte[16]).Take(16).ToArray()));
                // The tag is the first 8 MAC bytes XORed with E of counter 0, and it must equal
                // the last 8 sealed bytes.
                Assert.Equal(Xor(mac.Take(8).ToArray(), E(block0(6, 0))), sealedData.Skip(length).ToArray());
                return plain;
            }
        }

        static object[] Load(uSMKeys editor, string method, params object[] args)
        {
            // The loaders return true on success and fill an out parameter. The filled args array
            // is handed back so callers can pick the result by its position.
            Assert.True((bool)Harness.Call(editor, method, args), method);
            return args;
        }

        [Fact]
        public void KeyFilesGiveTheSameSealedPoint()
        {
            string dir = Harness.TempDir();
            Harness.Run("openssl", "ecparam", "-name", "prime256v1", "-genkey", "-noout", "-out", dir + "/ec.key");
            Harness.Run("openssl", "req", "-x509", "-key", dir + "/ec.key", "-subj", "/CN=MAN", "-days", "30", "-out", dir + "/man.pem");
            Harness.Run("openssl", "x509", "-in", dir + "/man.pem", "-outform", "DER", "-out", dir + "/man.cer");
            Harness.Run("openssl", "ec", "-in", dir + "/ec.key", "-pubout", "-out", dir + "/pub.pem");
            Harness.Run("openssl", "ec", "-in", dir + "/ec.key", "-pubout", "-outform", "DER", "-out", dir + "/pub.der");
            byte[] spki = File.ReadAllBytes(dir + "/pub.der");
            // A P-256 SubjectPublicKeyInfo ends with the 65-byte uncompressed point, 0x04 then X
            // and Y. The raw file keeps all 65 bytes, while xy drops the leading byte.
            File.WriteAllBytes(dir + "/man.bin", spki.Skip(spki.Length - 65).ToArray());
            byte[] xy = spki.Skip(spki.Length - 64).ToArray();

            uSMKeys editor = new uSMKeys();
            byte[] none = null;
            // In the certificate and binary loaders the point is the second argument, and in the
            // PEM loader it is the first.
            Assert.Equal(xy, Load(editor, "GetXYFromCertificate", new X509Certificate2(dir + "/man.cer"), none)[1]);
            byte[] der = (byte[])Harness.Call(editor, "GetBytesFromPEM", File.ReadAllText(dir + "/man.pem"), "CERTIFICATE");
            Assert.Equal(xy, Load(editor, "GetXYFromCertificate", new X509Certificate2(der), none)[1]);
            Assert.Equal(xy, Load(editor, "GetXyFromPemPublickKey", none, File.ReadAllText(dir + "/pub.pem"))[0]);
            Assert.Equal(xy, Load(editor, "GetXYFromBinFile", dir + "/man.bin", none)[1]);

            byte[] savedN = Constants.N;
            RSA rsa = new RSACryptoServiceProvider(2048);
            RSAParameters key = rsa.ExportParameters(true);
            try
            {
                // Constants.N is swapped for the test modulus so the wrapped key can be opened
                // with the matching D. The finally block restores it for other tests.
                Constants.N = key.Modulus;
                string text = (string)Harness.Call(editor, "GetKeyXY", xy);
                Assert.StartsWith("#x", text);
                byte[] data = Hex(text.Substring(2));
                // The 343 bytes are laid out as a 5-byte header, a 256-byte RSA block, an 8-byte
                // nonce, a 2-byte field and 72 sealed bytes, which are the 64-byte point plus an
                // 8-byte tag.
                Assert.Equal(343, data.Length);
                Assert.Equal(new byte[] { 1, 0, 1, 1, 1 }, data.Take(5).ToArray());
                // The 2-byte field is little-endian 72, the length of the sealed part that
                // follows.
                Assert.Equal(new byte[] { 72, 0 }, data.Skip(269).Take(2).ToArray());
                byte[] aesKey = UnwrapOaep(data.Skip(5).Take(256).ToArray(), key);
                Assert.Equal(32, aesKey.Length);
                Assert.Equal(xy, OpenCcm(aesKey, data.Skip(261).Take(8).ToArray(), data.Skip(271).ToArray()));
            }
            finally
            {
                Constants.N = savedN;
            }
            // With the saved modulus back, the same call is expected to throw, and reflection
            // wraps the exception.
            Assert.Throws<System.Reflection.TargetInvocationException>(() => Harness.Call(editor, "GetKeyXY", xy));
        }

        [Fact]
        public void FilesThatAreNoKeyAreRefused()
        {
            string dir = Harness.TempDir();
            // The PEM has valid armor and base64 but its body is not a key, so the loader must
            // return false. The 4-byte binary is too short to hold a point.
            File.WriteAllText(dir + "/note.pem", "-----BEGIN PUBLIC KEY-----\nTm8ga2V5IGhlcmU=\n-----END PUBLIC KEY-----\n");
            File.WriteAllBytes(dir + "/short.bin", new byte[] { 4, 1, 2, 3 });
            uSMKeys editor = new uSMKeys();
            object[] pem = { null, File.ReadAllText(dir + "/note.pem") };
            Assert.False((bool)Harness.Call(editor, "GetXyFromPemPublickKey", pem));
            object[] raw = { dir + "/short.bin", null };
            Assert.False((bool)Harness.Call(editor, "GetXYFromBinFile", raw));
        }

        [Fact]
        public void ClearingTheEditorEmptiesThePolicy()
        {
            Form1 form = Harness.NewForm();
            // The form is shown so the tree has a window handle. Without one, setting SelectedNode
            // raises no selection events and the editor would not load.
            form.Show();
            form.admSettings.Visible = true;
            foreach (System.Data.DataSet ds in new[] { form.admSettings.dsAdm, form.admSettings.dsProject })
                ds.Tables["PART"].Select("Name = 'MANKeys'")[0]["DEFAULT"] = "#x0102";
            System.Windows.Forms.TreeView tree = Harness.Get<System.Windows.Forms.TreeView>(form.admSettings, "treeView1");
            // The tree's first group, third child, first leaf is selected so the page loads
            // MANKeys into the editor, which shows it as checked.
            tree.SelectedNode = tree.Nodes[0].Nodes[2].Nodes[0];
            uSMKeys editor = Harness.Get<uSMKeys>(form.admSettings, "SMKeys");
            Assert.True(editor.isMANkeys.Checked);
            Harness.Call(editor, "isMANkeys_Click", editor, EventArgs.Empty);
            Assert.Equal("", form.admSettings.dsAdm.Tables["PART"].Select("Name = 'MANKeys'")[0]["DEFAULT"]);
            Assert.Equal("", form.admSettings.dsProject.Tables["PART"].Select("Name = 'MANKeys'")[0]["DEFAULT"]);
            form.Dispose();
        }
    }
}
