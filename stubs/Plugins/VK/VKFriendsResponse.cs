// Stand-in for the VK SDK: the answer to a friends request.
using System.Collections.Generic;

public class VKFriendsResponse
{
    public List<VKUser> VKUsers { get; set; }
}
