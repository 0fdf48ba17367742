/*
 * Ad mediation settings dictionary that starts with the given adVendor entry.
 */
using System.Collections.Generic;

public class MoPubMediationSetting : Dictionary<string, object>
{
    public MoPubMediationSetting(string adVendor)
    {
        base.Add("adVendor", adVendor);
    }
}
