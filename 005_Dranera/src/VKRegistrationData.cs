/*
 * Registration data plus the VK access token and friend ids for VK registration.
 */
using System.Collections.Generic;

public class VKRegistrationData : RegistrationData
{
    public VKRegistrationData()
        :base()
    {

    }

    public string AccessToken { get; set; }

    public IEnumerable<long> Friends { get; set; }
}
