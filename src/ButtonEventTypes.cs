/*
 * Declares the callback signatures for BrandingTool's UI events; each one passes a new value along
 * with the name of the policy it applies to.
 */
namespace BrandingTool
{
    public delegate void ChkBoxClicked(bool chkedState, string policyName);
    public delegate void DisableCryptoChanged(string value, string policyName);
    public delegate void SingleLogonClicked(int value, string policyName);
    public delegate void setMANkeys(string value, string policyName);
}
