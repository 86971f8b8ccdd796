/*
 * Lets the user pick a file holding an elliptic-curve public key and turns it into a hex text
 * form. The Browse handler accepts a .cer certificate, a .pem certificate or PEM public key, or
 * any other file as a raw point, and extracts the X||Y coordinates. It passes them through
 * SMKeysV1 to get the encrypted serialized record, stored as "#x" plus uppercase hex. Changed
 * reports the result with an id that the txtMANkeys setter copies from the checkbox text, so the
 * setter is expected to run before either handler. Clicking the checkbox clears the stored key and
 * reports the empty string.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using System.Security.Cryptography.X509Certificates;
using System.IO;

namespace BrandingTool
{
    public partial class uSMKeys : UserControl
    {
        /// <summary>
        /// Current key text: either empty or "#x" followed by the hex from GetKeyXY.
        /// </summary>
        string m_txtMANkeys;
        string m_id;


        public event setMANkeys Changed;

        public uSMKeys()
        {
            InitializeComponent();
        }
        public string txtMANkeys
        {
            get { return m_txtMANkeys; }
            // An empty value disables and unchecks the checkbox, and a non-empty one enables and
            // checks it. The value must not be null, since its Length is read.
            set
            {
                m_txtMANkeys = value;
                m_id = isMANkeys.Text;
                isMANkeys.Enabled = (value.Length != 0);
                isMANkeys.Checked = (value.Length != 0);
            }
        }
        /// <summary>
        /// The click never turns the checkbox back on: it always clears the key, so the checkbox
        /// can only be set again by loading a file.
        /// </summary>
        private void isMANkeys_Click(object sender, EventArgs e)
        {
            isMANkeys.Checked = false;
            isMANkeys.Enabled = false;
            m_txtMANkeys = "";
            Changed(m_txtMANkeys, m_id);
        }

        /// <summary>
        /// Any exception ends in the catch, which leads finally to show the resource error message;
        /// this includes a file name with no dot, where the Substring call fails.
        /// </summary>
        private void btnloadfromFile_Click(object sender, EventArgs e)
        {
            
            bool invalidFile = false;
            OpenFileDialog ofd = new OpenFileDialog();
            try
            {
                string certFile = "";
                X509Certificate2 cert = null;
                byte[] XY = null;
                ofd.Filter = "certificate files (*.cer)|*.cer|pem files (*.pem)|*.pem";
                ofd.Title = "Open MAN Certificate";
                string curDir = System.IO.Directory.GetCurrentDirectory();
                ofd.InitialDirectory = curDir;
                // Cancelling leaves FileName empty; the early return still runs finally, which
                // disposes the dialog.
                ofd.ShowDialog();
                if (ofd.FileName.Length == 0)
                    return;
                else certFile = ofd.FileName;


                // The extension is the text from the last dot onward, compared without regard to
                // case through ToUpper.
                int pos = certFile.LastIndexOf(".");
                if (certFile.Substring(pos, certFile.Length - pos).ToUpper() == ".CER")
                {                 
                        cert = new X509Certificate2(certFile);
                        if (cert != null)
                        {
                            if (!GetXYFromCertificate(cert, ref XY))
                            {
                                Form1.BT_LogInfo("MAN: cer file unable to GetXYFromCertificate");
                                invalidFile = true;
                            }
                        }
                        else
                        {
                            Form1.BT_LogInfo("MAN: cer file unable to create X509Certificate2 object");
                            invalidFile = true;
                        }                   
                }else if (certFile.Substring(pos, certFile.Length - pos).ToUpper() == ".PEM")
                {
                    byte[] bytesRead = null;
                    // The PEM text is searched first for a CERTIFICATE section and, if none is
                    // found, for a PUBLIC KEY section.
                    string bytesReadString = File.ReadAllText(certFile);
                    bytesRead = GetBytesFromPEM(bytesReadString, "CERTIFICATE");
                    if (bytesRead != null)
                    {
                        cert = new X509Certificate2(bytesRead);
                        if (cert != null)
                        {
                            if(!GetXYFromCertificate(cert, ref XY)){
                               Form1.BT_LogInfo("MAN: pem file unable to GetXYFromCertificate");
                                invalidFile=true;
                        }
                        }
                        else
                        {
                            Form1.BT_LogInfo("MAN: pem file unable to create X509Certificate2 object");
                            invalidFile = true;
                        }
                    }
                    else
                    {
                        //lets try public key
                        if (!GetXyFromPemPublickKey(ref XY, bytesReadString))
                            invalidFile = true;
                    }
                    
                }
                else
                {

                    // Any extension other than .cer and .pem is read as a raw point.
                    if (!GetXYFromBinFile(certFile, ref XY))
                    {
                        Form1.BT_LogInfo("MAN: binary file unable to GetXYFromCertificate");
                        invalidFile = true;
                    }

                }
                if (!invalidFile)
                {
                    // Only a valid file replaces the stored key; on failure the previous text is
                    // kept.
                    m_txtMANkeys = GetKeyXY(XY);
                    isMANkeys.Checked = true;
                    isMANkeys.Enabled = true;
                    Changed(m_txtMANkeys, m_id);
                }
            }
            catch
            {
                Form1.BT_LogInfo("MAN: exception");
                invalidFile = true;
            }
            finally
            {
                if (invalidFile)
                {
                    ResourceManager TB_MSG = new ResourceManager("BrandingTool.Resources.Resource1", Assembly.GetAssembly(typeof(Form1)));
                    MessageBox.Show(TB_MSG.GetString("strValidFile"), TB_MSG.GetString("strError"));
                }
                if (ofd != null) 
                    ofd.Dispose();
                GC.Collect();
            }
        }

        /// <summary>
        /// Accepts 65, 97 or 133 bytes: a 0x04 marker plus two equal coordinates of 32, 48 or 66
        /// bytes.
        /// </summary>
        private bool GetXYFromBinFile(string FilePath, ref byte[] XY)
        {

            byte[] bytesRead = File.ReadAllBytes(FilePath);
            if (bytesRead == null || 
                (bytesRead.Length != 65 && 
                bytesRead.Length != 97 && 
                bytesRead.Length != 133))
            {
                Form1.BT_LogInfo("GetXYFromBinFile bad format");
                return false;
            }

            if (!GetXYFromBinData(ref XY, bytesRead))
                return false;
            return true;
        }
        private bool GetXYFromCertificate(X509Certificate2 cert, ref byte[] XY)
        {

            if (cert == null)
            {
                Form1.BT_LogInfo("GetXYFromCertificate no certificate");
                return false;
            }

            // The friendly name ECC identifies the elliptic-curve public key algorithm; any other
            // key type is rejected.
            string exportType = cert.PublicKey.Oid.FriendlyName;
            if (exportType.CompareTo("ECC") != 0)
            {
                Form1.BT_LogInfo("GetXYFromCertificate certificate must be eliptic curve");
                return false;
            }

             // GetPublicKey returns the point as 0x04 || X || Y, so dropping the first byte leaves
             // X||Y: 65 bytes become 64 for P-256.
             byte[] fullKeyData = cert.GetPublicKey();
            XY = new byte[fullKeyData.Length - 1];
            Array.Copy(fullKeyData, 1, XY, 0, fullKeyData.Length - 1);
            return true;
        }
        /// <summary>
        /// Checks the uncompressed-point marker and returns every byte after it.
        /// </summary>
        private bool GetXYFromBinData(ref byte[] pubData, byte[] binData)
        {
            if (binData[0] != 0x04)
            {
                Form1.BT_LogInfo("GetXYFromBinData bad format");
                return false;
            }

            pubData = new Byte[binData.Length - 1];
            Array.Copy(binData, 1, pubData, 0,  binData.Length - 1);
            return true;
        }

        private bool GetXyFromPemPublickKey(ref byte[] pubData, string pemData)
        {
            //uncompressed format in hex 
            //XY=0x04(65):<32 bytes X><32 bytes Y>
            //--
            //XY=0x04(97):<48 bytes X><48 bytes Y>P384
            //--
            byte[] bytes1 = GetBytesFromPEM(pemData, "PUBLIC KEY");
            if (bytes1 == null)
            {
                Form1.BT_LogInfo("GetXyFromPemPublickKey bad format");
                return false;
            }
            return ToPubkeyData(ref pubData, bytes1);
        }
        /// <summary>
        /// Walks a DER SubjectPublicKeyInfo by hand. For P-256 the input is 30 59 30 13, then 19
        /// bytes, then 03 42 00 04 and 64 bytes. Skipping the algorithm identifier moves idx from 3
        /// to 23, the BIT STRING length 0x42 = 66 gives 64 after the adjustment, and copying starts
        /// at 27. Inner lengths must fit in one byte, with at most one 0x81 prefix.
        /// </summary>
        private static bool ToPubkeyData(ref byte[] pubData, byte[] certBuffer)
        {
            int idx = 0;
            int length = 0;

            // Seek the SEQUENCE tag 1.
            if (certBuffer[idx++] != 0x30)
            {
                return false;
            }

            // Skip the short or long form SEQUENCE length.
            if (certBuffer[idx] == 0x81)
            {
                idx++;
                idx++;
            }
            else
            {
                idx++;
            }

            // Seek the SEQUENCE tag 2.
            if (certBuffer[idx++] != 0x30)
            {
                return false;
            }

            // Skip the AlgorithmIdentifier we will not use.
            idx += certBuffer[idx] + 1;


            // Seek the BIT STRING tag 3.
            if (certBuffer[idx++] != 0x03)
            {
                return false;
            }

            // Can be short or long form bit string length.
            if (certBuffer[idx] == 0x81)
            {
                idx++;
            }
            // Subtracting 2 takes the unused-bits byte and the 0x04 marker out of the count.
            length = certBuffer[idx++] - 2;

            // Expect zero unused bits followed by the uncompressed point marker 0x04.
            if (certBuffer[idx] != 0 || certBuffer[idx + 1] != 4)
            {
                return false;
            }

            // Skip the 2 bytes of header. We got our public key.
            pubData = new byte[length];
            Array.Copy(certBuffer, idx + 2, pubData, 0, length);
            return true;
        }

        /// <summary>
        /// Splits the point into equal halves for X and Y, serializes them as one key, and writes
        /// each byte as two uppercase hex digits. A 343-byte record becomes "#x" plus 686 hex
        /// characters. If serialization fails, buffer is null and the loop throws, which the Browse
        /// handler's catch handles.
        /// </summary>
        private string GetKeyXY(byte[] pubData)
        {
            string txtKey = "";
            int size = pubData.Length / 2;


            byte[] X = new byte[size];
            byte[] Y = new byte[size];

            Array.Copy(pubData, 0, X, 0, size);
            Array.Copy(pubData, size, Y, 0, size);

            SMKeysV1 keys = new SMKeysV1();
            keys.AddKey(X, Y);

            byte[] buffer;
            keys.SerializeKeys(out buffer);
           
            txtKey = "#x";
            for (int i = 0; i < buffer.Length; i++ )
                txtKey += buffer[i].ToString("X2");

            return txtKey;
        }
        /// <summary>
        /// Decodes the Base64 text between the header and the first footer after it;
        /// Convert.FromBase64String skips the line breaks. A missing header or footer returns null:
        /// IndexOf returns -1, which makes end negative.
        /// </summary>
        private byte[] GetBytesFromPEM(string pemString, string section)
        {
            var header = String.Format("-----BEGIN {0}-----", section);
            var footer = String.Format("-----END {0}-----", section);

            var start = pemString.IndexOf(header, StringComparison.Ordinal);
            if (start < 0)
            {
                Form1.BT_LogInfo("GetBytesFromPEM no header");
                return null;
            }

            start += header.Length;
            var end = pemString.IndexOf(footer, start, StringComparison.Ordinal) - start;

            if (end < 0)
            {
                Form1.BT_LogInfo("GetBytesFromPEM no footer");
                return null;
            }

            return Convert.FromBase64String(pemString.Substring(start, end));
        }

    }
}
