/// <summary>
/// How a dialog was closed. Ok and Confirmed are older names of Yes and share its value.
/// </summary>
public enum DialogResult
{
    Yes,
    No,
    Ok = Yes,
    Confirmed = Yes
}
