/// <summary>
/// The parameters of one avatar picture a player may choose (IAvatarImagesData lists them).
/// </summary>
public class AvatarImageParameters
{
}
