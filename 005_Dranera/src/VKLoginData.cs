/*
 * Login data extended with the VK id, access token and friend ids for VK login.
 */
using Dranera.Unity.Common.Core;

using System.Collections.Generic;

public class VKLoginData : LoginData
{
    public VKLoginData()
        :base()
    {

    }

    public long VkInternalId { get; set; }

    public string AccessToken { get; set; }

    public IEnumerable<long> Friends { get; set; }
}
