using System.Collections;
using UnityEngine;

/// <summary>
/// Shows a social network user's picture, downloaded from its address; the default picture shows
/// until it arrives, or when there is no address.
/// </summary>
public class AvatarView : MonoBehaviour
{
    [SerializeField]
    private UITexture avatarTexture;

    [SerializeField]
    private Texture defaultAvatar;

    public void Initialize(string avatarUrl)
    {
        StopAllCoroutines();
        avatarTexture.mainTexture = defaultAvatar;

        if (!string.IsNullOrEmpty(avatarUrl))
        {
            StartCoroutine(LoadAvatar(avatarUrl));
        }
    }

    private IEnumerator LoadAvatar(string avatarUrl)
    {
        var www = new WWW(avatarUrl);
        yield return www;

        if (www.error == null)
        {
            avatarTexture.mainTexture = www.texture;
        }
    }
}
