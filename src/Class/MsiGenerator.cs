using System;
using System.Data;

namespace BrandingTool.Class
{
    /// <summary>
    /// The rules by which the pages' settings become rows of the generated MSI.
    /// </summary>
    internal static class MsiGenerator
    {
        /// <summary>
        /// Empty, or a well-formed absolute http or https URL.
        /// </summary>
        public static bool IsValidUrl(string url)
        {
            Uri uri;
            return url == "" || (Uri.IsWellFormedUriString(url, UriKind.Absolute) && Uri.TryCreate(url, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps));
        }

        /// <summary>
        /// The Registry table's Value for a PART row: REG_DWORD "#n", REG_SZ the text, REG_BINARY
        /// as stored; a dropdown gives REGCURRENTVALUE, or the value-list entry at DEFAULT's place
        /// in RANGE.
        /// </summary>
        public static string RegistryValue(DataRow part)
        {
            string value = part["DEFAULT"].ToString();
            if (part["CONTROL"].ToString() == "DROPDOWNLIST")
            {
                string current = part["REGCURRENTVALUE"].ToString();
                int index = Array.IndexOf(part["RANGE"].ToString().Split(','), value);
                string[] values = part.ItemArray[5].ToString().Split(',');
                value = current != "" ? current : index >= 0 && index < values.Length ? values[index] : value;
            }
            return part["REGTYPE"].ToString() == "REG_DWORD" ? "#" + value : value;
        }

        /// <summary>
        /// One Registry row under HKLM for each PART whose DEFAULT is not empty, in a component of
        /// CoreFeature.
        /// </summary>
        public static void WriteRegistry(MsiDatabase db, DataSet dsAdm)
        {
            string component = db.Execute("SELECT `Component_` FROM `FeatureComponents` WHERE `Feature_` = ?", "CoreFeature");
            DataTable policies = dsAdm.Tables["POLICY"];
            int number = 0;
            foreach (DataRow part in dsAdm.Tables["PART"].Rows)
            {
                if (part["DEFAULT"].ToString() == "")
                    continue;
                string keyName = "";
                foreach (DataRow policy in policies.Rows)
                {
                    if (policy["policy_Id"].Equals(part["policy_Id"]))
                        keyName = policy["KEYNAME"].ToString();
                }
                db.Execute("INSERT INTO `Registry` (`Registry`, `Root`, `Key`, `Name`, `Value`, `Component_`) VALUES (?, ?, ?, ?, ?, ?)",
                    "BrandingToolPolicy" + ++number, 2, keyName, part["Name"].ToString(), RegistryValue(part), component);
            }
        }
    }
}
