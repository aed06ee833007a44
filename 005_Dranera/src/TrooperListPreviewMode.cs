/// <summary>
/// Preview modes starting at 1, so default(TrooperListPreviewMode), 0, matches no member.
/// </summary>
public enum TrooperListPreviewMode
{
    ShowOfForce = 1,
    SelectForTraining
}
